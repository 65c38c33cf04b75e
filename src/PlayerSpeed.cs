using System;
using UnityEngine;

public class PlayerSpeed : MonoBehaviour {
	public event Action<float> attackAnimationSpeedChange;

	public float baseAttackSpeed = 1f;

	private float weaponSpeed = 1f;

	/// <summary>
	/// Setting it tells the listeners the new attack speed (base speed times this).
	/// </summary>
	public float weaponSpeedModifier {
		get { return weaponSpeed; }
		set {
			weaponSpeed = value;
			if (attackAnimationSpeedChange != null) {
				attackAnimationSpeedChange(baseAttackSpeed * value);
			}
		}
	}

	public float weaponMoveSpeedModifier { get; set; } = 1f;
}
