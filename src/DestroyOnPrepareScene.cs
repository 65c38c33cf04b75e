using UnityEngine;

/// <summary>
/// Destroys this object when the scene is prepared (the OnPrepareScene message).
/// </summary>
public class DestroyOnPrepareScene : MonoBehaviour {

	void OnPrepareScene() {
		Destroy(gameObject);
	}
}
