/*
 * On death, spawns the configured effect at the object's position and rotation.
 */
using UnityEngine;

public class EffectObjectDeath : AbstractDeath
{
	[SerializeField]
	private string effectName;

	public override void die()
	{
		EffectLibrary.getObject(effectName, base.transform.position, base.transform.rotation, true);
	}
}
