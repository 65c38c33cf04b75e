/*
 * Wraps AppLovin rewarded interstitials for the ad manager and ignores the placement throughout.
 * init starts the SDK and creates a GameObject that hosts a proxy component. The SDK's listener
 * messages reach that proxy by its object name, and the proxy's reward-loaded event sets a local
 * ready flag. showAd clears the flag, so another cacheAd load must finish before this service
 * reports ready again.
 */
using UnityEngine;

public class AdServiceAppLovinMulti : IAdService {
	private const string SERVICE_NAME = "AppLovinMulti";
	private const string SDK_KEY = "YOUR_APPLOVIN_SDK_KEY";
	private const string PROXY_OBJECT_NAME = "ValvorioAppLovinProxy";

	private bool hasRewardAd = false;
	private ValvorioAppLovinProxy proxy;
	
	public string getName() {
		return SERVICE_NAME;
	}
	
	public void init() {
		AppLovin.InitializeSdk();
		
		GameObject proxyObject = new GameObject(PROXY_OBJECT_NAME);
		proxy = proxyObject.AddComponent<ValvorioAppLovinProxy>();
		proxy.rewardLoadedEvent += onRewardAdLoaded;
		
		// The listener is looked up by GameObject name, so this string must match the name given
		// to the proxy object above.
		AppLovin.SetUnityAdListener(PROXY_OBJECT_NAME);
	}

	public bool hasAdReady(AdPlacement _placement) {

		return hasRewardAd;
	}

	public void cacheAd(AdPlacement _placement) {
		AppLovin.LoadRewardedInterstitial();
	}

	public void showAd(AdPlacement _placement) {
		hasRewardAd = false;
		AppLovin.ShowRewardedInterstitial();
	}
	
	private void onRewardAdLoaded() {
		hasRewardAd = true;
	}
}
