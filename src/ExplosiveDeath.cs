/*
 * On death, creates an explosion under the object, just above ground height.
 */
using UnityEngine;

public class ExplosiveDeath : AbstractDeath
{
	public override void die()
	{
		Vector3 position = new Vector3(base.transform.position.x, 0.2f, base.transform.position.z);
		EffectLibrary.CreateExplosion(position);
	}
}
