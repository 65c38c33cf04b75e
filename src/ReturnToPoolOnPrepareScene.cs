using UnityEngine;

/// <summary>
/// Returns this object to the pool if the scene is destroyed. Requires that the scene transition uses
/// the prepareScene function.
/// </summary>
public class ReturnToPoolOnPrepareScene : MonoBehaviour {

	void OnPrepareScene(){
		// Fires on every prepared scene change, whether the piece is in use or parked.
		PropBreakPool.returnToPool(gameObject);
	}

}
