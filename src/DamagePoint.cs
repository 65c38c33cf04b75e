using System;
using UnityEngine;

/// <summary>
/// The area an attack hits: every live health within radius takes the damage, scaled from full at
/// the centre down to the falloff's percentage at the edge.
/// </summary>
public class DamagePoint : MonoBehaviour {
	public float radius = 4f;
	public float force = 500f;

	public event Action ApplyingDamage;

	private string attackAudioName;

	public void setAttackAudioWeaponName(string _name) {
		attackAudioName = _name;
	}

	public void ApplyForces(int _damage, FallofType _falloff) {
		if (ApplyingDamage != null) {
			ApplyingDamage();
		}

		Vector3 centre = transform.position;
		bool hitSomething = false;

		foreach (AbstractHealth health in FindObjectsOfType<AbstractHealth>()) {
			if (!health.isAlive) {
				continue;
			}
			float distance = Vector3.Distance(centre, health.transform.position);
			if (distance > radius) {
				continue;
			}

			float percent = 100f;
			if (_falloff != FallofType.Constant) {
				percent = Mathf.Lerp(100f, (int)_falloff, radius > 0f ? distance / radius : 0f);
			}
			health.changeHealthBy(-Mathf.RoundToInt(_damage * percent / 100f));

			Rigidbody body = health.rigidbody;
			if (body != null) {
				body.AddExplosionForce(force, centre, radius);
			}
			hitSomething = true;
		}

		if (hitSomething) {
			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, attackAudioName));
		}
	}
}
