// Stand-in for the Appington audio-ad SDK (no engine/SDK here): "show_interstitial" plays the ad and reports it used up.
using System;
using System.Collections.Generic;

public static class Appington {
	public static void control(string _name, Dictionary<string, object> _values) {
		if (_name != "show_interstitial") {
			return;
		}
		Console.WriteLine("[Appington] shows interstitial");
		Dictionary<string, object> values = new Dictionary<string, object>();
		values["available"] = false;
		AppingtonManager.raiseEvent("interstitial", values);
	}
}
