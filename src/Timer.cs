using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs one delayed action at a time on its own GameObject.
/// </summary>
public class Timer : MonoBehaviour {

	public static Timer create() {
		return new GameObject("Timer").AddComponent<Timer>();
	}

	/// <summary>
	/// Replaces any pending action. May be called from inside the action itself.
	/// </summary>
	public void setTimer(float _seconds, Action _action) {
		StopAllCoroutines();
		StartCoroutine(runAfter(_seconds, _action));
	}

	public void resetClear() {
		StopAllCoroutines();
	}

	public static void doThisAndSelfDestruct(float _seconds, Action _action) {
		Timer timer = create();
		timer.setTimer(_seconds, delegate() {
			_action();
			Destroy(timer.gameObject);
		});
	}

	private IEnumerator runAfter(float _seconds, Action _action) {
		yield return new WaitForSeconds(_seconds);
		_action();
	}
}
