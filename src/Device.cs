public static class Device {
	/// <summary>
	/// Values of TheDevice.performanceTier.
	/// </summary>
	public static class ViveDevice {
		public const int OculusDesktop = TheDevice.PerformanceTier.TIER_ZERO;
		public const int Mobile = 1;
	}
}
