/*
 * Handles a power-up pickup. collect first tells collectedEvent's listeners, then starts a
 * StarMode bonus of default length for the Size type only, and finally destroys the item.
 */
using System;
using UnityEngine;

public class PowerUpItem : MonoBehaviour {
	public static event Action<PowerUpItem> collectedEvent;

	public PowerupType powerupType;

	public void collect() {
		if (collectedEvent != null) {
			collectedEvent(this);
		}

		if (powerupType == PowerupType.Size) {
			StarMode.startBonus(StarMode.DEFAULT_DURATION);
		}

		Destroy(gameObject);
	}
}
