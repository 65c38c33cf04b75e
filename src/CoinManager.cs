using UnityEngine;

public static class CoinManager {

	/// <summary>
	/// Borrows a pooled coin 2.5 above the prop and pushes it up and away from the prop; nothing
	/// happens when the coin pool is empty.
	/// </summary>
	public static void requestCoinSpawn(GameObject _prop) {
		Vector3 origin = _prop.transform.position;
		GameObject coin = PropBreakPool.borrowCoin(origin + Vector3.up * 2.5f, Quaternion.identity);
		if (coin == null) {
			return;
		}
		coin.rigidbody.AddExplosionForce(100f, origin, Random.Range(10f, 20f), 1f);
	}
}
