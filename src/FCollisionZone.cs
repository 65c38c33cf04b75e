/*
 * Describes one collision zone as a radius around a local offset, with a separate slot for that
 * offset after rotation.
 */
using UnityEngine;

public struct FCollisionZone
{
	public Vector3 localPos;

	public Vector3 rotatedLocalPos;

	public float radius;
}
