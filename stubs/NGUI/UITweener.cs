// Stand-in for NGUI's UITweener (no engine/SDK here): plays once over its duration, sampling animationCurve at the normalised time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float duration = 1f;

	private float elapsed;

	/// <summary>Starts again from the beginning and enables the tween.</summary>
	protected void restart() {
		elapsed = 0f;
		enabled = true;
	}

	protected void Update() {
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		OnUpdate(animationCurve.Evaluate(t));
		if (t >= 1f) {
			enabled = false;
		}
	}

	/// <summary>Applies the curve's value: 0 is the start, 1 the end (may overshoot).</summary>
	protected abstract void OnUpdate(float _factor);
}
