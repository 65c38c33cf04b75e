using System;
using UnityEngine;

/// <summary>
/// A pooled coin that bounces: collecting it credits its value and returns it to the pool.
/// </summary>
public class CollectableBouncyCoin : MonoBehaviour {
	public static event Action<int> coinPickedUp;

	public int value = 1;

	public void collect() {
		CoinModule.addCoins(value);
		if (coinPickedUp != null) {
			coinPickedUp(value);
		}
		PropBreakPool.returnToPool(gameObject);
	}
}
