/*
 * On death, creates smoke three units above the object's ground position.
 */
using UnityEngine;

public class SmokyDeath : AbstractDeath
{
	public override void die()
	{
		Vector3 position = new Vector3(base.transform.position.x, 3f, base.transform.position.z);
		EffectLibrary.CreateSmoke(position);
	}
}
