using UnityEngine;

/// <summary>
/// Holds one touch's finger id, position, movement delta, phase and whether it was already
/// consumed.
/// </summary>
public struct TouchStruct
{
	public int fingerId;

	public Vector2 position;

	public Vector2 deltaPosition;

	public TouchPhase phase;

	public bool wasConsumed;
}
