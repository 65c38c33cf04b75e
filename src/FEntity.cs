/*
 * Packs one entity's state into a single value: whether it is alive, its transform, optional
 * logic, visual, physics, collision and touch parts, and a tween list with its count.
 */
using UnityEngine;

public struct FEntity
{
	public bool alive;

	public Vector3 position;

	public Vector3 rotation;

	public float scale;

	public float zValue;

	public IEntityLogic logicObject;

	public FVisualData visualData;

	public FPhysicsData simplePhysicsData;

	public FCollisionData collisionData;

	public TouchData touchData;

	/// <summary>
	/// Each has-flag marks whether the matching part above is in use.
	/// </summary>
	public bool hasLogicObject;

	public bool hasSimplePhysicsData;

	public bool hasSimpleCollisionData;

	public bool hasVisualData;

	public bool hasTouchData;

	public FEntityTween[] tweens;

	public int tweenAmount;
}
