/*
 * On death, destroys every joint on this object and its children, letting the pieces separate.
 */
using UnityEngine;

public class BreakJointsDeath : AbstractDeath
{
	public override void die()
	{
		Joint[] joints = base.gameObject.GetComponentsInChildren<Joint>();
		for (int i = 0; i < joints.Length; i++)
		{
			UnityEngine.Object.Destroy(joints[i]);
		}
	}
}
