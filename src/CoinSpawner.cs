public static class CoinSpawner {
	/// <summary>
	/// Broken props drop coins only while this is set (during a game).
	/// </summary>
	public static bool areCoinsAllowed;
}
