// Stand-in for NGUI's UITweener (no engine/SDK here): plays once over its duration, sampling animationCurve at the normalised time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float duration = 1f;

	private float elapsed;

	/// <summary>The object's tween of this kind (added when missing), restarted over the duration.</summary>
	protected static T begin<T>(GameObject _go, float _duration) where T : UITweener {
		T tween = _go.GetComponent<T>();
		if (tween == null) {
			tween = _go.AddComponent<T>();
		}
		tween.duration = _duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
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
