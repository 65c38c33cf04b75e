/*
 * Records one collision: the id of the other entity, the impulse, and the contact normal and
 * position.
 */
using UnityEngine;

public struct FCollision
{
	public int collidedWithId;

	public float impulse;

	public Vector3 normal;

	public Vector3 position;
}
