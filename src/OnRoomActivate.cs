/*
 * Subscribes onRoomEnter to entry events of the Room on the hierarchy root, and unsubscribes on
 * destroy.
 */
using UnityEngine;

public class OnRoomActivate : MonoBehaviour{
  
	private Room myRoom;

	private void Start(){
		myRoom = transform.root.gameObject.GetComponent<Room>();
		myRoom.thisRoomEnteredEvent += onRoomEnter;
	}

	protected virtual void onRoomEnter(){
	}

	private void OnDestroy(){
		myRoom.thisRoomEnteredEvent -= onRoomEnter;
	}
}
