using UnityEngine;

public class ParticleSweep : MonoBehaviour {
	[SerializeField] private ParticleSystem sweep;
	[SerializeField] private ParticleSystem unlockEffect;

	/// <summary>
	/// The sweep plays only while the card is selected.
	/// </summary>
	public void setState(WeaponState _state) {
		if (_state == WeaponState.Selected) {
			sweep.Play();
		} else {
			sweep.Stop();
		}
	}

	public void playUnlockEffect() {
		unlockEffect.gameObject.SetActive(true);
		unlockEffect.Play();
	}

	public void killUnlockEffect() {
		unlockEffect.Stop();
		unlockEffect.gameObject.SetActive(false);
	}
}
