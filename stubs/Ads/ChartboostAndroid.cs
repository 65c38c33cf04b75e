// Stand-in for the Chartboost Android plugin (no engine/SDK here): a cached interstitial per category, used up when shown.
using System;
using System.Collections.Generic;

public static class ChartboostAndroid {
	private static HashSet<string> cached = new HashSet<string>();

	public static void init(string _appId, string _signature, bool _shouldRequestInterstitialsInFirstSession) {
	}

	public static void cacheInterstitial(string _category) {
		cached.Add(_category);
	}

	public static bool hasCachedInterstitial(string _category) {
		return cached.Contains(_category);
	}

	public static void showInterstitial(string _category) {
		if (cached.Remove(_category)) {
			Console.WriteLine("[Chartboost] shows interstitial " + _category);
		}
	}
}
