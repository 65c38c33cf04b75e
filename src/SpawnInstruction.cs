/*
 * Defines an object that returns a GameObject for a given position and rotation.
 */
using UnityEngine;

public interface SpawnInstruction
{
	GameObject getObject(Vector3 position, Quaternion _rotation);
}
