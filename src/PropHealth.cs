/*
 * Health for props; changeHealthBy passes straight through to AbstractHealth.
 */
using UnityEngine;

public class PropHealth : AbstractHealth
{

	public override bool changeHealthBy(int _change, bool _damageTypeAllowsAddingToFrenzyBuildUpAtDeath = true)
	{
		return base.changeHealthBy(_change, _damageTypeAllowsAddingToFrenzyBuildUpAtDeath);
	}
}
