/*
 * Holds an entity's collision setup: a list of radius-based zones with its count, an overall
 * bbRad, the response and type, a mask, and a mesh collider slot.
 */
using UnityEngine;

public struct FCollisionData
{
	public int collisionZoneCount;

	public FCollisionZone[] collisionZones;

	public float bbRad;

	public CollisionResponse collisionResponse;

	public ColType collisionType;

	public int collisionMask;

	public MeshCollider meshCollider;
}
