/*
 * Health that flashes a mesh to a damage colour and throws coins on each hit, then applies the
 * change through AbstractHealth.
 */
using UnityEngine;

public class PropHealthColorDamage : AbstractHealth
{
	[SerializeField]
	private MeshRenderer DamageMesh;

	[SerializeField]
	private Color DamageColor;

	private UITweener ColorDamageTween;

	public override bool changeHealthBy(int _change, bool _damageTypeAllowsAddingToFrenzyBuildUpAtDeath = true)
	{
		if (isInvulnerable)
		{
			return false;
		}
		// The coin and flash step runs before the base checks, so it also fires when the base then
		// rejects the change, for example at zero health.
		if (canHit())
		{
			DamageColorTween();
			// Integer division: -600 gives 2 coins, -100 gives 0, raised to 1. A heal of +500
			// gives -2, so no coins spawn.
			int coinCount = _change / -250;
			if (coinCount == 0)
			{
				coinCount = 1;
			}
			for (int i = 0; i < coinCount; i++)
			{
				GameObject coin = PropBreakPool.borrowCoin(base.transform.position + UnityEngine.Random.insideUnitSphere + Vector3.up * 3f, Quaternion.identity);
				// A null coin is skipped.
				if (coin != null)
				{
					coin.rigidbody.AddExplosionForce(UnityEngine.Random.Range(150f, 220f), base.transform.position, UnityEngine.Random.Range(10f, 20f), 1f);
					coin.rigidbody.angularVelocity = new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)) * UnityEngine.Random.Range(1000f, 1500f);
				}
			}
		}
		return base.changeHealthBy(_change, _damageTypeAllowsAddingToFrenzyBuildUpAtDeath);
	}

	private void DamageColorTween()
	{
		// The tween runs on the mesh's own object for 0.1 seconds with a punch curve.
		ColorDamageTween = TweenColor.Begin(DamageMesh.gameObject, 0.1f, DamageColor);
		ColorDamageTween.animationCurve = ValvorioCurves.getCurve(ValvorioCurves.ValvorioCurve.punchCurve);
	}
}
