/*
 * Switches this component on or off through its enabled flag, which decides whether it receives
 * Update messages.
 */
using UnityEngine;

public class FrenzyWeaponCollideAttack : MonoBehaviour {
	public void enableWeapon(bool _isEnabled) {
		enabled = _isEnabled;
	}
}
