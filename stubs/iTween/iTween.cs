// Stand-in for the iTween tweening library (no engine/SDK here): only RotateTo on the local z angle, with linear and easeInOutBack.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeInOutBack
	}

	public enum LoopType {
		none,
		loop,
		pingPong
	}

	private float fromZ;
	private float toZ;
	private float time;
	private EaseType easeType;
	private LoopType loopType;
	private float elapsed;
	private bool reverse;

	/// <summary>
	/// Turns the target's local z angle from its current value to args["z"] (shortest way) over args["time"]
	/// seconds (default 1) with args["easeType"] (default linear); args["looptype"] defaults to none.
	/// </summary>
	public static void RotateTo(GameObject _target, Hashtable _args) {
		iTween tween = _target.AddComponent<iTween>();
		tween.fromZ = _target.transform.localEulerAngles.z;
		tween.toZ = tween.fromZ + Mathf.DeltaAngle(tween.fromZ, Convert.ToSingle(_args["z"]));
		tween.time = _args.ContainsKey("time") ? Convert.ToSingle(_args["time"]) : 1f;
		tween.easeType = _args.ContainsKey("easeType") ? (EaseType)_args["easeType"] : EaseType.linear;
		tween.loopType = _args.ContainsKey("looptype") ? (LoopType)_args["looptype"] : LoopType.none;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		float eased = ease(reverse ? 1f - t : t);
		Vector3 angles = transform.localEulerAngles;
		angles.z = fromZ + (toZ - fromZ) * eased;
		transform.localEulerAngles = angles;
		if (t < 1f) {
			return;
		}
		switch (loopType) {
		case LoopType.none:
			Destroy(this);
			break;
		case LoopType.loop:
			elapsed = 0f;
			break;
		case LoopType.pingPong:
			elapsed = 0f;
			reverse = !reverse;
			break;
		}
	}

	private float ease(float _t) {
		if (easeType == EaseType.easeInOutBack) {
			const float s = 1.70158f * 1.525f;
			_t *= 2f;
			if (_t < 1f) {
				return 0.5f * (_t * _t * ((s + 1f) * _t - s));
			}
			_t -= 2f;
			return 0.5f * (_t * _t * ((s + 1f) * _t + s) + 2f);
		}
		return _t;
	}
}
