// Stand-in for the AdColony SDK (no engine/SDK here): configured zones hold one video each; showing uses it up and raises the callbacks.
using System;
using System.Collections.Generic;

public static class AdColony {
	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;

	private static HashSet<string> readyZones = new HashSet<string>();
	private static Dictionary<string, int> rewards = new Dictionary<string, int>();

	public static void Configure(string _version, string _appId, params string[] _zoneIds) {
		readyZones = new HashSet<string>(_zoneIds);
	}

	public static bool IsVideoAvailable(string _zone) {
		return readyZones.Contains(_zone);
	}

	public static bool IsV4VCAvailable(string _zone) {
		return readyZones.Contains(_zone);
	}

	public static void ShowVideoAd(string _zone) {
		if (!play(_zone, "video")) {
			return;
		}
		if (OnVideoFinished != null) {
			OnVideoFinished(true);
		}
	}

	public static void ShowV4VC(bool _popup, string _zone) {
		if (!play(_zone, "rewarded video")) {
			return;
		}
		if (OnVideoFinished != null) {
			OnVideoFinished(true);
		}
		int amount;
		rewards.TryGetValue(_zone, out amount);
		if (OnV4VCResult != null) {
			OnV4VCResult(true, _zone, amount);
		}
	}

	/// <summary>host only: the reward a rewarded video of this zone pays (0 unless set).</summary>
	public static void setReward(string _zone, int _amount) {
		rewards[_zone] = _amount;
	}

	private static bool play(string _zone, string _kind) {
		if (!readyZones.Remove(_zone)) {
			return false;
		}
		Console.WriteLine("[AdColony] shows " + _kind + " in zone " + _zone);
		if (OnVideoStarted != null) {
			OnVideoStarted();
		}
		return true;
	}
}
