using System;
using System.Collections.Generic;
using UnityEngine;

public class AppingtonAudioAdProxy : MonoBehaviour {
	private static AppingtonAudioAdProxy instance;
	
	/// <summary>
	/// Lazily creates one host object; later calls return the same instance while it lives.
	/// </summary>
	public static AppingtonAudioAdProxy getSingleInstance() {
		if (instance == null) {
			GameObject selfProxyHost = new GameObject("AppingtonAudioAdProxy");
			instance = selfProxyHost.AddComponent<AppingtonAudioAdProxy>();
		}
		return instance;
	}

	public bool isAdAvailable {
		get;
		private set;
	}
	
	public event System.Action<bool> adAvailabilityChangeEvent;
	
	private void OnEnable() {
		// Removing first keeps the handler from being added twice after repeated enables.
		AppingtonManager.onEvent -= onEvent;
		AppingtonManager.onEvent += onEvent;
	}
	
	private void OnDisable() {
		AppingtonManager.onEvent -= onEvent;
	}
	
	private void OnDestroy() {
		isAdAvailable = false;
		AppingtonManager.onEvent -= onEvent;

		// Here we currently rather assume that the main object would never be destroyed
		// either because DontDestroyOnLoad or just persisting somewhere/floating round in scene hierarchy as a stand alone something.
	}
	
	private void onEvent(string _name, Dictionary<string, object> _values) {
		// Only "interstitial" events with an "available" key update availability; that value must
		// be a bool or the cast throws.
		if (_name.Equals("interstitial")) {
			foreach (KeyValuePair<string, object> pair in _values) {
				if (pair.Key == "available") {
					isAdAvailable = (bool)pair.Value;
					
					if (adAvailabilityChangeEvent != null) {
						adAvailabilityChangeEvent(isAdAvailable);
					}
				}
			}
		}
	}
}
