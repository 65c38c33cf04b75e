/*
 * Serves Chartboost interstitials on Android. Every placement maps to the "coingift" category for
 * checking, caching and showing. Readiness is held back for a fixed delay after init, and during
 * that delay the ad manager treats this service as having nothing to show.
 */
using UnityEngine;

public class AdServiceP31ChartboostAndroid : IAdService {
	private const string SERVICE_NAME = "P31ChartboostAndroid";
	
	private const string CHARTBOOST_APPID = "YOUR_CHARTBOOST_APP_ID";
	private const string CHARTBOOST_SIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";
	
	private const string AD_CATEGORY_COINGIFT = "coingift";
	
	/// <summary>
	/// Game time before which hasAdReady always answers false; it stays 0 until init runs.
	/// </summary>
	private float readyToAskTime = 0f;
	
	public string getName() {
		return SERVICE_NAME;
	}
	
	public void init() {
		// For example, if init runs at Time.time 2, readiness is first reported at 18 or later.
		readyToAskTime = Time.time + 16f;
		ChartboostAndroid.init(CHARTBOOST_APPID, CHARTBOOST_SIGNATURE, true);
	}
	
	public bool hasAdReady(AdPlacement _placement) {
		if (Time.time < readyToAskTime) {
			return false;
		}
		string categoryID = getCategoryForPlacement(_placement);
		return ChartboostAndroid.hasCachedInterstitial(categoryID);
	}
	
	public void cacheAd(AdPlacement _placement) {
		string categoryID = getCategoryForPlacement(_placement);
		ChartboostAndroid.cacheInterstitial(categoryID);
	}
	
	public void showAd(AdPlacement _placement) {
		string categoryID = getCategoryForPlacement(_placement);
		ChartboostAndroid.showInterstitial(categoryID);
	}
	
	/// <summary>
	/// The switch gives the same category as the initial value, so every placement, including
	/// unknown ones, resolves to "coingift".
	/// </summary>
	private string getCategoryForPlacement(AdPlacement _placement) {
		string categoryID = AD_CATEGORY_COINGIFT;
		switch (_placement) {
		case AdPlacement.CoinGift:
		default:
			categoryID = AD_CATEGORY_COINGIFT;
			break;
		}
		return categoryID;
	}
}
