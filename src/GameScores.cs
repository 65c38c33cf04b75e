public static class GameScores {

	/// <summary>
	/// Adds _points to the current score and shows _message as an effect text.
	/// </summary>
	public static void specialScoreBonus(int _points, string _message) {
		ScoreModule.addScore(_points);
		Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectText, _message));
	}
}
