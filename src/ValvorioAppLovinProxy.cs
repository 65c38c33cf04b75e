using System;
using UnityEngine;

/// <summary>
/// The object AppLovin reports to by name; passes on that a rewarded ad has loaded.
/// </summary>
public class ValvorioAppLovinProxy : MonoBehaviour {
	private const string REWARD_LOADED = "LOADEDREWARDEDINTER";

	public event Action rewardLoadedEvent;

	public void onAppLovinEventReceived(string _event) {
		if (_event == REWARD_LOADED && rewardLoadedEvent != null) {
			rewardLoadedEvent();
		}
	}
}
