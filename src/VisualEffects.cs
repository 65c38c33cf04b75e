using UnityEngine;

public static class VisualEffects {

	public enum OneShotEffectType {
		xploTransition
	}

	/// <summary>
	/// The effect prefab is the EffectLibrary one named like the type.
	/// </summary>
	public static GameObject CreateEffect(OneShotEffectType _type, Vector3 _position) {
		return EffectLibrary.getObject(_type.ToString(), _position, true);
	}
}
