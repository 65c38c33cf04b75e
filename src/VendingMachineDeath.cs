/*
 * Health for a vending machine that tips over when it dies instead of being destroyed. die frees
 * each listed joint's rigidbody under gravity, destroys the joints and the coin spawners, and then
 * removes only this component. Death components and the base's object destruction are not used
 * here.
 */
using UnityEngine;

public class VendingMachineDeath : AbstractHealth
{
	[SerializeField]
	private Joint[] myJoints;

	[SerializeField]
	private VendingMachineCoinSpawnr[] coinsSpanwers;

	public override void Awake()
	{
		base.Awake();

	}

	public override void die()
	{
		if (!isAlive)
		{
			return;
		}
		isAlive = false;
		for (int i = 0; i < myJoints.Length; i++)
		{
			Joint joint = myJoints[i];
			joint.rigidbody.constraints = RigidbodyConstraints.None;
			// Example: velocity (4, 0, 2) becomes (2, 0, 1).
			joint.rigidbody.velocity = myJoints[i].rigidbody.velocity / 2f;
			joint.rigidbody.mass = 60f;
			joint.rigidbody.drag = 1f;
			joint.rigidbody.angularDrag = 0.7f;
			joint.rigidbody.useGravity = true;
			UnityEngine.Object.Destroy(joint);
		}
		for (int j = 0; j < coinsSpanwers.Length; j++)
		{
			UnityEngine.Object.Destroy(coinsSpanwers[j]);
		}
		// Clearing the arrays and destroying this component stop any later die call from touching
		// the freed parts.
		myJoints = null;
		coinsSpanwers = null;
		UnityEngine.Object.Destroy(this);
	}

	public override bool changeHealthBy(int _change, bool _damageTypeAllowsAddingToFrenzyBuildUpAtDeath = true)
	{
		// This skips the base's per-frame, invulnerability and alive checks. A hit at zero health
		// calls die, which runs only once.
		currentHealth += _change;
		currentHealth = Mathf.Clamp(currentHealth, 0, maxHealth);
		if (currentHealth <= 0)
		{
			die();
			return false;
		}
		return true;
	}
}
