/*
 * Destroys its game object once the renderer is no longer seen, on the OnBecameInvisible message.
 */
using UnityEngine;

public class DestroyOnBecameHidden : MonoBehaviour {

	void OnBecameInvisible() {
		Destroy(gameObject);
	}
}
