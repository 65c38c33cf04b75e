// Stand-in for NGUI's TweenColor (no engine/SDK here): tweens the object's renderer.material.color from -> to.
using UnityEngine;

public class TweenColor : UITweener {
	public Color from = Color.white;
	public Color to = Color.white;

	public static TweenColor Begin(GameObject _go, float _duration, Color _color) {
		TweenColor tween = begin<TweenColor>(_go, _duration);
		tween.from = _go.renderer.material.color;
		tween.to = _color;
		return tween;
	}

	protected override void OnUpdate(float _factor) {
		// Unclamped here, while NGUI's TweenColor uses the clamping Color.Lerp.
		renderer.material.color = new Color(Mathf.LerpUnclamped(from.r, to.r, _factor), Mathf.LerpUnclamped(from.g, to.g, _factor),
			Mathf.LerpUnclamped(from.b, to.b, _factor), Mathf.LerpUnclamped(from.a, to.a, _factor));
	}
}
