// Stand-in for NGUI's TweenScale (no engine/SDK here): tweens the local scale from -> to.
using UnityEngine;

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public static TweenScale Begin(GameObject _go, float _duration, Vector3 _scale) {
		TweenScale tween = begin<TweenScale>(_go, _duration);
		tween.from = _go.transform.localScale;
		tween.to = _scale;
		return tween;
	}

	protected override void OnUpdate(float _factor) {
		transform.localScale = from + (to - from) * _factor;
	}
}
