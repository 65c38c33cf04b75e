// Stand-in for NGUI's NGUITools (no engine/SDK here): only SetActive.
using UnityEngine;

public static class NGUITools {
	public static void SetActive(GameObject _go, bool _state) {
		_go.SetActive(_state);
	}
}
