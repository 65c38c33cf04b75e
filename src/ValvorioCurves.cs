using UnityEngine;

public static class ValvorioCurves {

	public enum ValvorioCurve {
		letterBounce,
		slamIn,
		punchCurve
	}

	/// <summary>
	/// Returns a new curve each call, so a caller may change it freely.
	/// </summary>
	public static AnimationCurve getCurve(ValvorioCurve _curve) {
		switch (_curve) {
		case ValvorioCurve.slamIn:
			// Overshoots to 1.1 and settles at 1.
			return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.7f, 1.1f), new Keyframe(1f, 1f));
		case ValvorioCurve.punchCurve:
			return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		case ValvorioCurve.letterBounce:
		default:
			// Up to the target and back again.
			return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		}
	}
}
