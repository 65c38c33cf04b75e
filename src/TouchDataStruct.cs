/*
 * Carries one touch's finger id, position, delta, phase and consumed flag, plus the touched
 * GameObject and whether the touch started inside it and is inside it now.
 */
using UnityEngine;

public struct TouchDataStruct
{
	public int fingerId;

	public Vector2 position;

	public Vector2 deltaPosition;

	public TouchPhase phase;

	public bool wasConsumed;

	public GameObject touchedObject;

	public bool touchStartedInsideObject;

	public bool touchIsInsideObject;
}
