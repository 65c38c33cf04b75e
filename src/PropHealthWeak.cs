/*
 * Health that, on a coin flip at Start, ignores the first change it receives.
 */
using UnityEngine;

public class PropHealthWeak : AbstractHealth
{
	private bool isTakingReducedDamage;

	private void Start()
	{
		// Random.Range with integers excludes 2, so this is 0 or 1, each with an even chance.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			isTakingReducedDamage = true;
		}
	}

	public override bool changeHealthBy(int _change, bool _damageTypeAllowsAddingToFrenzyBuildUpAtDeath = true)
	{
		if (isTakingReducedDamage)
		{
			// Only one change is swallowed, and that call returns false without touching health or
			// the frame gate.
			isTakingReducedDamage = false;
			return false;
		}
		return base.changeHealthBy(_change, _damageTypeAllowsAddingToFrenzyBuildUpAtDeath);
	}
}
