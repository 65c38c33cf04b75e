using UnityEngine;

/// <summary>
/// Shakes the main camera around its resting local position for a short time.
/// </summary>
public class CameraShake : MonoBehaviour {
	private const float DURATION = 0.3f;
	private const float MAGNITUDE = 0.5f;

	private Vector3 restPosition;
	private float timeLeft;

	public static void shakeCamera() {
		Camera camera = Camera.main;
		if (camera == null) {
			return;
		}
		CameraShake shake = camera.GetComponent<CameraShake>();
		if (shake == null) {
			shake = camera.gameObject.AddComponent<CameraShake>();
		}
		shake.restart();
	}

	private void restart() {
		// A shake already running keeps the position it started from.
		if (timeLeft <= 0f) {
			restPosition = transform.localPosition;
		}
		timeLeft = DURATION;
	}

	private void Update() {
		if (timeLeft <= 0f) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft > 0f) {
			transform.localPosition = restPosition + Random.insideUnitSphere * MAGNITUDE;
		} else {
			transform.localPosition = restPosition;
		}
	}
}
