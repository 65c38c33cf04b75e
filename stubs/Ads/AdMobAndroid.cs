// Stand-in for the AdMob Android plugin (no engine/SDK here): one requested interstitial, used up when displayed.
using System;

public static class AdMobAndroid {
	private static string requestedId;

	public static void requestInterstital(string _adUnitId) {
		requestedId = _adUnitId;
	}

	public static bool isInterstitalReady() {
		return requestedId != null;
	}

	public static void displayInterstital() {
		if (requestedId == null) {
			return;
		}
		Console.WriteLine("[AdMob] shows interstitial " + requestedId);
		requestedId = null;
	}
}
