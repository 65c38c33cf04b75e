/*
 * Gives a tutorial a single event, taskCompletedEvent, for listeners to subscribe to.
 */
using System;
using UnityEngine;

public interface ITutorial
{
	event Action taskCompletedEvent;
}
