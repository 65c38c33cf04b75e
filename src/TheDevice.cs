public static class TheDevice {
	/// <summary>
	/// 2 is the highest tier; lower tiers make fewer pieces and effects.
	/// </summary>
	public static int performanceTier = 2;

	public static class PerformanceTier {
		public const int TIER_ZERO = 0;
	}
}
