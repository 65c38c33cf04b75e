/*
 * An ad service that never reports an ad ready, so the manager's loops always pass over it; its
 * cache and show methods do nothing.
 */
using UnityEngine;

public class AdServicePlayHavenAndroid : IAdService {
	private const string SERVICE_NAME = "PlayHavenAndroid";
	
	public string getName() {
		return SERVICE_NAME;
	}
	
	public void init() {
	}
	
	public bool hasAdReady(AdPlacement _placement) {
		return false;
	}
	
	public void cacheAd(AdPlacement _placement) {
		
	}
	
	public void showAd(AdPlacement _placement) {
		
	}
}
