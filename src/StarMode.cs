using System;

/// <summary>
/// The size bonus period: BonusSizeStarted now, BonusSizeEnded when the period is over.
/// </summary>
public static class StarMode {
	public const float DEFAULT_DURATION = 10f;

	public static event Action BonusSizeStarted;
	public static event Action BonusSizeEnded;

	public static void startBonus(float _seconds) {
		if (BonusSizeStarted != null) {
			BonusSizeStarted();
		}

		Timer.doThisAndSelfDestruct(_seconds, endBonus);
	}

	private static void endBonus() {
		if (BonusSizeEnded != null) {
			BonusSizeEnded();
		}
	}
}
