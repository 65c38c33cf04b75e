using UnityEngine;

public class CoinGift_NGUI : MonoBehaviour {

	/// <summary>
	/// Pays a rewarded gift of _amount coins into the balance.
	/// </summary>
	public static void setFixedRewardAmount(int _amount) {
		CoinModule.addCoins(_amount);
	}
}
