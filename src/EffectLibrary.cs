/*
 * Instantiates an effect prefab by name from Resources at a position and rotation, optionally
 * starting all of its particle systems. The explosion and smoke helpers are fixed names played at
 * once.
 */
using UnityEngine;

/// <summary>
/// Spawns effect prefabs from Resources "EffectLibrary/&lt;name&gt;".
/// </summary>
public static class EffectLibrary {
	private const string PATH = "EffectLibrary/";

	public static GameObject getObject(string _name, Vector3 _position, bool _playEffects) {
		return getObject(_name, _position, Quaternion.identity, _playEffects);
	}

	public static GameObject getObject(string _name, Vector3 _position, Quaternion _rotation, bool _playEffects) {
		// A name with no matching resource leaves Instantiate nothing to clone, so the call fails.
		GameObject effect = Object.Instantiate(Resources.Load(PATH + _name), _position, _rotation) as GameObject;
		if (_playEffects) {
			// GetComponentsInChildren includes the root, so every particle system in the effect
			// starts together.
			foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>()) {
				particles.Play();
			}
		}
		return effect;
	}

	public static GameObject CreateExplosion(Vector3 _position) {
		return getObject("Explosion", _position, true);
	}

	public static GameObject CreateSmoke(Vector3 _position) {
		return getObject("Smoke", _position, true);
	}
}
