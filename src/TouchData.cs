/*
 * Holds an entity's touch tracking: finger id, inside flags, whether touches are consumed, the
 * current and previous radius, and dimensions.
 */
using UnityEngine;

public struct TouchData
{
	public int fingerId;

	public bool contactStartedInside;

	public bool wasInside;

	public bool consumeTouches;

	public float radius;

	public float oldRadius;

	public Vector2 dimensions;
}
