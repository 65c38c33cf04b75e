using UnityEngine;

/// <summary>
/// Indicates how points an prop is worth (to the player)
/// </summary>
public class PropEstimatedValue : MonoBehaviour
{
	/// <summary>
	/// Default worth is 50 points unless set on the prop.
	/// </summary>
	[SerializeField] private int scoreValue = 50;

	public int getValue()
	{
		return scoreValue;
	}
}
