/*
 * Unity component exposing one static flag that starts false.
 */
using UnityEngine;
using LitJson;
using SimpleFacebookUnity;
using ExitGames.Client.Photon;

public class DatabaseCalls : MonoBehaviour
{
	
	/// <summary>
	/// Static, so one value is shared by every instance.
	/// </summary>
	public static bool TwitterMessagesLoaded_BOOL = false;
}
