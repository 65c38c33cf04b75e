/*
 * Turns its whole game object on or off; subclasses may override either call.
 */
using UnityEngine;

public class ActivableObject : MonoBehaviour {

	public virtual void activate() {
		gameObject.SetActive(true);
	}

	public virtual void deactivate() {
		gameObject.SetActive(false);
	}
}
