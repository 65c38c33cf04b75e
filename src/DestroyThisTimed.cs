using System.Collections;
using UnityEngine;

/// <summary>
/// Destroys this object time seconds after Start.
/// </summary>
public class DestroyThisTimed : MonoBehaviour {
	public float time = 15f;

	void Start() {
		StartCoroutine(destroyLater());
	}

	private IEnumerator destroyLater() {
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
