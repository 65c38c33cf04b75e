using UnityEngine;

/// <summary>
/// One attack of a weapon: where and how hard it hits, and when in its animation.
/// </summary>
[System.Serializable]
public class Attack {
	public DamagePoint damagePoint;
	public int damage;
	public FallofType damagaFallofType;
	public bool canMove;
	public int animationFrame;
	public AnimationClip animation;
}
