// Stand-in for the AppLovin SDK (no engine/SDK here): a loaded rewarded ad is reported to the listener object by SendMessage.
using System;
using UnityEngine;

public static class AppLovin {
	private static string listenerName;
	private static bool rewardedReady;

	public static void InitializeSdk() {
	}

	public static void SetUnityAdListener(string _objectName) {
		listenerName = _objectName;
	}

	public static void LoadRewardedInterstitial() {
		rewardedReady = true;
		GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
		if (listener != null) {
			listener.SendMessage("onAppLovinEventReceived", "LOADEDREWARDEDINTER");
		}
	}

	public static void ShowRewardedInterstitial() {
		if (!rewardedReady) {
			return;
		}
		rewardedReady = false;
		Console.WriteLine("[AppLovin] shows rewarded interstitial");
	}
}
