/*
 * Holds simple physics data for an entity: weight, damping, velocity, whether gravity applies, and
 * a sort value.
 */
using UnityEngine;

public struct FPhysicsData
{
	public float weight;

	public float dampValue;

	public Vector3 velocity;

	public bool affectedByGravity;

	public float sortVal;
}
