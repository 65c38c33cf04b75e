/*
 * On death, plays the shared hit burst tinted with this component's colour.
 */
using UnityEngine;

public class DebrisDeath : AbstractDeath
{
	public Color32 color;

	public override void die()
	{
		DamageParticles.getNext(base.transform.position, base.transform.rotation, color);
	}
}
