/*
 * On death, throws a random number of pooled coins outward from a point above the object, each
 * with a random push and spin.
 */
using UnityEngine;

public class CoinDeath : AbstractDeath
{
	[SerializeField]
	private int minCoinsAmount;

	[SerializeField]
	private int maxCoinsAmount;

	public override void die()
	{
		spawnCoins();
	}

	private void spawnCoins()
	{
		// The integer Random.Range excludes its maximum, so min 3 and max 6 give 3 to 5 coins.
		int coinCount = UnityEngine.Random.Range(minCoinsAmount, maxCoinsAmount);
		Vector3 origin = base.transform.position + Vector3.up * 2.5f;
		for (int i = 0; i < coinCount; i++)
		{
			// Each coin starts within 2 units of the origin, so the explosion force pushes coins
			// away from the centre in different directions.
			Vector3 position = origin + UnityEngine.Random.insideUnitSphere * 2f;
			GameObject coin = PropBreakPool.borrowCoin(position, Quaternion.identity);
			coin.rigidbody.AddExplosionForce(100f, origin, UnityEngine.Random.Range(10f, 20f), 1f);
			coin.rigidbody.AddRelativeTorque(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)) * UnityEngine.Random.Range(5f, 100f), ForceMode.Acceleration);
		}
	}
}
