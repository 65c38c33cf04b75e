/// <summary>
/// Serves AdMob interstitials on Android through one interstitial slot: cacheAd requests the unit
/// for the placement, and showAd displays whatever has loaded, whatever placement is passed.
/// </summary>
public class AdServiceP31AdMobAndroid : IAdService {
	private const string SERVICE_NAME = "P31AdMobAndroid";
	
	private const string INTERSTITIAL_EARN_COINS_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ID";
	
	public string getName() {
		return SERVICE_NAME;
	}

	public void init() {
	}

	public bool hasAdReady(AdPlacement _placement) {
		return AdMobAndroid.isInterstitalReady();
	}

	public void cacheAd(AdPlacement _placement) {
		AdMobAndroid.requestInterstital(getInterstitialForAndroid(_placement));
	}

	public void showAd(AdPlacement _placement) {
		AdMobAndroid.displayInterstital();
	}
	
	/// <summary>
	/// Only CoinGift has an ad unit; any other placement yields an empty string, and cacheAd
	/// requests that.
	/// </summary>
	private string getInterstitialForAndroid(AdPlacement _placement) {
		string interstitialID = string.Empty;
		switch (_placement) {
		case AdPlacement.CoinGift:
			interstitialID = INTERSTITIAL_EARN_COINS_ANDROID;
			break;
		}
		return interstitialID;
	}
}
