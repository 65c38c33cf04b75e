/*
 * Exposes movement and rotation control through adjustable speeds, start and stop calls that take
 * a vector, and direct setters for position and rotation.
 */
using UnityEngine;

public interface IControllable
{
	float movingSpeed
	{
		get;
		set;
	}

	float rotatingSpeed
	{
		get;
		set;
	}

	void startMoving(Vector3 _direction);

	void stopMoving();

	void startRotating(Vector3 _rotation);

	void stopRotating();

	void setPosition(Vector3 _position);

	void setRotation(Vector3 _rotation);
}
