using System;

/// <summary>
/// The score of the current game: reset when a game starts, grows by each broken prop's PropValue.
/// </summary>
public static class ScoreModule {
	public static event Action scoreUpdated;

	private static int score;

	public static int getCurrentScore() {
		return score;
	}

	public static void addScore(int _points) {
		score += _points;
		if (scoreUpdated != null) {
			scoreUpdated();
		}
	}

	public static void reset() {
		score = 0;
		BaseProp.PropDestroyed -= onPropDestroyed;
		BaseProp.PropDestroyed += onPropDestroyed;
		if (scoreUpdated != null) {
			scoreUpdated();
		}
	}

	private static void onPropDestroyed(BaseProp _prop) {
		PropValue value = _prop.GetComponent<PropValue>();
		if (value != null) {
			addScore(value.getValue());
		}
	}
}
