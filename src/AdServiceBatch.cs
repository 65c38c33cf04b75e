/*
 * Wraps the Batch plugin's ads. The plugin is handed in statically through setPluginReference,
 * which also runs the ads setup, so init does nothing. Until that call, hasAdReady reports false.
 * Every placement uses the default ad moment.
 */
using UnityEngine;

public class AdServiceBatch : IAdService {
	private const string SERVICE_NAME = "Batch";
	
	private static Batch.BatchPlugin pluginReference;
	
	public static void setPluginReference(Batch.BatchPlugin _reference) {
		pluginReference = _reference;
		pluginReference.Ads.Setup();
	}
	
	public string getName() {
		return SERVICE_NAME;
	}

	public void init() {
	}

	public bool hasAdReady(AdPlacement _placement) {
		if (pluginReference == null) {
			return false;
		}
		return pluginReference.Ads.HasAdReadyForMoment(Batch.AdMoment.Default);
	}

	public void cacheAd(AdPlacement _placement) {
	}

	public void showAd(AdPlacement _placement) {
		pluginReference.Ads.Display(Batch.AdMoment.Default);
	}
}
