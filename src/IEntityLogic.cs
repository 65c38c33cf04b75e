/*
 * Connects a logic object to its entity id and engine, and receives touch events along with
 * whether the touch began inside and the touch id.
 */
using UnityEngine;

public interface IEntityLogic
{
	int entityId
	{
		get;
		set;
	}

	FEntityEngine entityEngine
	{
		get;
		set;
	}

	void handleTouch(TouchEventType eventType, bool touchStartedFromInside, int touchId);
}
