/// <summary>
/// Shows Appington audio interstitials: readiness is read from the shared proxy's availability
/// flag, and showing sends the "show_interstitial" control command. init must run before
/// hasAdReady, because init fetches the proxy.
/// </summary>
public class AdServiceAppingtonInterstitial : IAdService {
	private const string SERVICE_NAME = "AppingtonAudioInterstitials";
	
	AppingtonAudioAdProxy proxy;
	
	public string getName() {
		return SERVICE_NAME;
	}

	public void init() {
		proxy = AppingtonAudioAdProxy.getSingleInstance();
	}

	public bool hasAdReady(AdPlacement _placement) {
		return proxy.isAdAvailable;
	}

	public void cacheAd(AdPlacement _placement) {
	}

	public void showAd(AdPlacement _placement) {
		Appington.control ("show_interstitial", null);
	}
}
