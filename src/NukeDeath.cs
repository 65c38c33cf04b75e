/*
 * On death, spawns the nuke effect near the ground with the object's rotation.
 */
using UnityEngine;

public class NukeDeath : AbstractDeath
{
	public override void die()
	{
		EffectLibrary.getObject("Nuke2", new Vector3(base.transform.position.x, 0.5f, base.transform.position.z), base.transform.rotation, true);
	}
}
