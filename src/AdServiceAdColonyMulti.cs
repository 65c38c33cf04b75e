/// <summary>
/// Adapts the AdColony SDK to the IAdService interface that the ad manager drives. init hooks the
/// video start, finish and reward callbacks, then configures the SDK with a version string, the app
/// id and one zone. Every placement resolves to that zone: CoinGift goes through the rewarded
/// (V4VC) calls, and any other placement goes through plain video calls. Audio is switched off
/// while a video plays only if it was on when the video started. A successful reward's amount is
/// handed to the coin gift UI.
/// </summary>
public class AdServiceAdColonyMulti : IAdService { 
	private const string SERVICE_NAME = "AdColonyMulti";
	private const AdPlacement V4VC_PLACEMENT_TYPE = AdPlacement.CoinGift;
	private const string ARBITRARY_VERSION_PLATFORM_POSTFIX = ",store:google";

	private const string APP_ID = "YOUR_ADCOLONY_APP_ID";
	private const string ZONE_ID_BOOTUP = "";
	private const string ZONE_ID_PREROLL = "";
	private const string ZONE_ID_COINGUY = "";
	private const string ZONE_ID_COINGIFT = "YOUR_ADCOLONY_ZONE_ID";
	private const string V4VC_SECRET_KEY = "YOUR_V4VC_SECRET_KEY";
	
	/// <summary>
	/// Set at each video start and read at its finish, so the finish handler only restores audio
	/// that the start handler switched off.
	/// </summary>
	private bool wasAudioEnabledWhenVideoStarted = true;

	/// <summary>
	/// Builds "version:&lt;bundle version&gt;,store:google"; for example, a bundle version of 1.4
	/// gives "version:1.4,store:google".
	/// </summary>
	private static string getArbitraryVersion() {		
		string arbitraryVersion = string.Empty;
		
		VersionDataObject versionData = VersionDataObject.getInstance();
		arbitraryVersion += "version:" + versionData.buildBundleVersionInProjectSettings;
		versionData = null;
		
		arbitraryVersion += ARBITRARY_VERSION_PLATFORM_POSTFIX;
		return arbitraryVersion;
	}
	
	public string getName() {
		return SERVICE_NAME;
	}
	
	public void init() {
		// Handlers are assigned before Configure runs, and each assignment replaces whatever
		// handler was there before.
		AdColony.OnVideoStarted = OnVideoStarted;
		AdColony.OnVideoFinished = OnVideoFinished;
		
		AdColony.OnV4VCResult = OnV4VCResult;

		AdColony.Configure(getArbitraryVersion(), APP_ID, ZONE_ID_COINGIFT);
	}
	
	public bool hasAdReady(AdPlacement _placement) {
		string placementID = getZoneIDForPlacement(_placement);
		
		if (_placement == AdPlacement.CoinGift) {
			// Rewarded availability and plain video availability are asked of the same zone here,
			// because every placement maps to it.
			return AdColony.IsV4VCAvailable(placementID);
		}
		return AdColony.IsVideoAvailable(placementID);
	}

	public void cacheAd(AdPlacement _placement) {
		//Colony doesn't need caching
	}

	public void showAd(AdPlacement _placement) {
		string placementID = getZoneIDForPlacement(_placement);

		if (_placement == AdPlacement.CoinGift) {
			AdColony.ShowV4VC(false, placementID);
		} else {
			AdColony.ShowVideoAd(placementID);
		}
	}
	
	/// <summary>
	/// Every placement, including any new enum value, falls through to the coin gift zone.
	/// </summary>
	private string getZoneIDForPlacement(AdPlacement _placement) {
		switch (_placement) {
		case AdPlacement.CoinGift:
		default:
			return ZONE_ID_COINGIFT;
		}
	}
	
	private void OnVideoStarted() {
		// Audio counts as enabled when the saved "AudioMute" flag is false.
		wasAudioEnabledWhenVideoStarted = !SaveManager.loadValueBool("AudioMute");
		
		if (wasAudioEnabledWhenVideoStarted) {
			Lantalin.dispatchEvent(new PEventObject(PEvent.ToggleAudioOff));
		}
	}
	private void OnVideoFinished(bool _adShown) {
		
		// This runs whether or not the ad was actually shown, so a started video always restores
		// audio it had muted.
		if (wasAudioEnabledWhenVideoStarted) {
			Lantalin.dispatchEvent(new PEventObject(PEvent.ToggleAudioOn));
		}
	}
	
	private void OnV4VCResult(bool success, string name, int amount) {
		// A failed reward leaves the coin gift amount unchanged.
		if (success) {
            CoinGift_NGUI.setFixedRewardAmount(amount);
        }
	}
}
