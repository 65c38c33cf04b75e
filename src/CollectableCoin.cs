using System;
using UnityEngine;

/// <summary>
/// A pooled coin: collecting it credits its value and returns it to the pool.
/// </summary>
public class CollectableCoin : MonoBehaviour {
	public static event Action<int> coinPickedUp;

	public int value = 1;

	public void collect() {
		CoinModule.addCoins(value);
		tellPickedUp();
		PropBreakPool.returnToPool(gameObject);
	}

	protected virtual void tellPickedUp() {
		if (coinPickedUp != null) {
			coinPickedUp(value);
		}
	}
}
