/*
 * On death, spawns a glasses particle effect near the ground, facing upward.
 */
using UnityEngine;

public class GlassesDeath : AbstractDeath
{
	public override void die()
	{
		EffectLibrary.getObject("GlassesParticles", new Vector3(base.transform.position.x, 0.5f, base.transform.position.z), Quaternion.LookRotation(Vector3.up), true);
	}
}
