/*
 * Overrides the rigidbody's centre of mass with the serialized offset on Awake.
 */
using UnityEngine;

public class PropCenterOfMass : MonoBehaviour {

	[SerializeField]
	public Vector3 centerOfMass;

	void Awake(){
		rigidbody.centerOfMass = centerOfMass;
	}

}
