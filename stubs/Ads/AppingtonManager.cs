// Stand-in for the Appington SDK's event manager (no engine/SDK here): one static event the SDK raises.
using System;
using System.Collections.Generic;

public static class AppingtonManager {
	public static event Action<string, Dictionary<string, object>> onEvent;

	/// <summary>host only (Appington.control raises through it too).</summary>
	public static void raiseEvent(string _name, Dictionary<string, object> _values) {
		if (onEvent != null) {
			onEvent(_name, _values);
		}
	}
}
