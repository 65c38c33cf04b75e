/*
 * On death, plays either the pooled particles for the chosen UV frame or the single-colour
 * particles tinted with m_color.
 */
using UnityEngine;

public class ParticleDeath : AbstractDeath
{
	[SerializeField]
	private UvFrame.frameType particlesType;

	[SerializeField]
	private bool singleColor;

	[SerializeField]
	private Color32 m_color = Color.white;

	public override void die()
	{
		// When singleColor is set, particlesType is ignored, and when it is clear, m_color is
		// ignored.
		if (!singleColor)
		{
			DeathParticlePool.Execute(particlesType, base.transform.position, base.transform.rotation);
		}
		else
		{
			DeathParticlesSingleColor.execute(base.transform.position, base.transform.rotation, m_color);
		}
	}
}
