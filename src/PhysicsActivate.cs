/*
 * On activation, moves the object under the latest room, enables it and activates its
 * PropLayeringObject.
 */
using UnityEngine;

public class PhysicsActivate : ActivableObject {

	public override void activate(){
		transform.parent = Room.getLatestRoom().gameObject.transform;
		gameObject.SetActive(true);
		gameObject.GetComponent<PropLayeringObject>().activate();
	}

	public override void deactivate(){
    	base.deactivate();
	}

}
