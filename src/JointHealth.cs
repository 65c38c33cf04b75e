/*
 * Health whose death breaks the object apart: it destroys all joints below it and moves the object
 * to layer 14.
 */
using UnityEngine;

public class JointHealth : AbstractHealth
{
	/// <summary>
	/// Unlike the base, this keeps the object alive, runs no death components and leaves isAlive
	/// set; the base's zero-health check keeps later hits from calling die again.
	/// </summary>
	public override void die()
	{
		Joint[] joints = base.gameObject.GetComponentsInChildren<Joint>();
		for (int i = 0; i < joints.Length; i++)
		{
			UnityEngine.Object.Destroy(joints[i]);
		}
		base.gameObject.layer = 14;
	}
}
