using System;
using UnityEngine;
using System.Collections.Generic;

public class ValvorioAdManager : MonoBehaviour {
	/// <summary>
	/// Static and persisted under the save key "adsRemoved", so once set it holds for every later
	/// session.
	/// </summary>
	public static bool adsDisabled { get; private set; }

	/// <summary>
	/// Decides which ad service shows an ad. Unless ads were removed earlier, Awake builds a normal
	/// list and an incentivized list of services, shuffles the normal list, inits each service and
	/// publishes the instance. show tries the incentivized list first when asked, then the normal
	/// list. The first service with a ready ad shows it and re-caches. If none is ready, a
	/// one-second timer retries until one shows or the attempt is aborted. The normal list is
	/// reshuffled after every show call.
	/// </summary>
	public const AdPlacement DEFAULT_AD_PLACEMENT = AdPlacement.CoinGift;
	
	private static ValvorioAdManager Instance;
	
	private List<IAdService> adServices;
	private List<IAdService> adServicesIncentivized;
	private Timer retryTimer;
	
	private void Awake() {
		// Returning here leaves Instance, the lists and retryTimer null, so every static entry
		// point returns early or reports failure.
		if (SaveManager.loadValueBool("adsRemoved")) {
			disableAds();
			return;
		}
		
		retryTimer = Timer.create();
		adServices = new List<IAdService>();
		adServicesIncentivized = new List<IAdService>();

		// Every load here uses false, so the incentivized list stays empty and incentivized
		// attempts always fall through to the normal list.
		loadService<AdServiceBatch>(false);
		loadService<AdServiceAppLovinMulti>();
		loadService<AdServiceP31ChartboostAndroid>();
		loadService<AdServiceAdColonyMulti>();
		loadService<AdServiceAppingtonInterstitial>();
		loadService<AdServiceP31AdMobAndroid>();
		// Only the normal list is shuffled; the incentivized list keeps its load order.
		shufflePriorityList();

		foreach(IAdService service in adServices) {
			service.init();
		}
		
		// Instance is set last, so static calls made while services initialise still see null.
		Instance = this;
	}
	
	private void shufflePriorityList() {
		IAdService[] shuffledServices = ArrayTools.shuffleArray(adServices.ToArray());
		adServices = new List<IAdService>(shuffledServices);
	}

	void Start() {
		// Start runs even when Awake returned early, which is why adsDisabled is checked before
		// the lists are touched.
		cacheMoreApps();
		
		if (adsDisabled) {
			return;
		}
		cacheOneInterstitial(AdPlacement.CoinGuy);
	}
	
	void OnDestroy() {
		Instance = null;
	}
	
	/// <summary>
	/// Returns at once if already disabled. Otherwise it aborts any pending retry, announces the
	/// removal, then sets and saves the flag.
	/// </summary>
	public static void disableAds() {
		if (adsDisabled) {
			return;
		}
		abortIncomingAdDisplay();
		Lantalin.dispatchEvent(new PEventObject(PEvent.AdsRemoved));
		adsDisabled = true;
		SaveManager.saveValue("adsRemoved", true);
	}
	
	public static void showMoreApps() {
		if (Instance == null) {
			return;
		}
		Instance.openMoreGamesView();
	}
	
	public static void cacheInterstitials(AdPlacement _placement = AdPlacement.Default) {
		if (adsDisabled) {
			return;
		}
		if (Instance == null) {
			return;
		}
		Instance.cacheOneInterstitial(_placement);
	}
	
	/// <summary>
	/// A Fail result can still have scheduled retries that later show an ad, unless
	/// abortIncomingAdDisplay is called.
	/// </summary>
	public static AdDisplayResult show(AdPlacement _placement = AdPlacement.Default, AdDisplayResult _preferredResult = AdDisplayResult.NormalShown) {
		if (adsDisabled) {
			return AdDisplayResult.Fail;
		}
		if (Instance == null) {
			return AdDisplayResult.Fail;
		}
		AdDisplayResult result = Instance.displayAndReload(_placement, _preferredResult);
		Instance.shufflePriorityList();
		return result;
	}

	public static void abortIncomingAdDisplay() {
		if (Instance == null) {
			return;
		}
		Instance.cancelAttemptingToShowAd();
	}
		
	public static bool hasMoreAppsCacheReady() {
		return false;
	}
	
	public static bool hasAnyInterstitialsReady(AdPlacement _placement) {
		if (adsDisabled) {
			return false;
		}
		if (Instance == null) {
			return false;
		}
		return Instance.hasAnyInterstitialReady(_placement);
	}
	
	private AdDisplayResult displayAndReload(AdPlacement _placement, AdDisplayResult _preferredResult = AdDisplayResult.NormalShown) {
		// The incentivized list is tried only when that result is preferred; a failure there falls
		// back to normal ads.
		if (_preferredResult == AdDisplayResult.IncentivizedShown) {
			AdDisplayResult incentivizedResult = showAdOnFirstAvailableServiceAndReCache(_placement, ref adServicesIncentivized, AdDisplayResult.IncentivizedShown);
			if (incentivizedResult != AdDisplayResult.Fail) {
				return incentivizedResult;
			}
		}
		AdDisplayResult standardResult = showAdOnFirstAvailableServiceAndReCache(_placement, ref adServices, AdDisplayResult.NormalShown);
		if (standardResult != AdDisplayResult.Fail) {
			return standardResult;
		}
		
		// Nothing was ready, so another attempt is scheduled one second later with the same
		// arguments.
		retryTimer.setTimer(1f, 
			delegate() { repeatedTryToShow(_placement, _preferredResult); }
		);
		return AdDisplayResult.Fail;
	}
	
	/// <summary>
	/// Services are asked in list order, so the shuffled order decides priority. After showing, a
	/// service is asked to load its next ad, except for the Startup placement.
	/// </summary>
	private AdDisplayResult showAdOnFirstAvailableServiceAndReCache(AdPlacement _placement, ref List<IAdService> _serviceList, AdDisplayResult _successCode) {
		foreach(IAdService service in _serviceList) {
			if (service.hasAdReady(_placement)) {
				service.showAd(_placement);
				if (_placement != AdPlacement.Startup) {
					service.cacheAd(_placement);
				}
				return _successCode;
			}
		}
		return AdDisplayResult.Fail;
	}
	
	/// <summary>
	/// The retry repeats once a second with no limit; it ends only when an ad shows or
	/// cancelAttemptingToShowAd clears the timer.
	/// </summary>
	private void repeatedTryToShow(AdPlacement _placement, AdDisplayResult _desiredResult) {
		// 0k. The concept: Try to show an ad while few seconds have passed unless shown or aborted
		
		AdDisplayResult displayResult = AdDisplayResult.Fail;
		if (_desiredResult == AdDisplayResult.IncentivizedShown) {
			displayResult = showAdOnFirstAvailableServiceAndReCache(_placement, ref adServicesIncentivized, _desiredResult);
		}
		if (displayResult == AdDisplayResult.Fail) {
			displayResult = showAdOnFirstAvailableServiceAndReCache(_placement, ref adServices, AdDisplayResult.NormalShown);
		}
		if (displayResult != AdDisplayResult.Fail) {
			// The timer is cleared after a success so that no further retry is left pending.
			retryTimer.resetClear();
			return;
		}
		// Ok, no answer yet. Let's try again a sec or so later.
		retryTimer.setTimer(1f, 
			delegate() { repeatedTryToShow(_placement, _desiredResult); }
		);
	}
	
	private void cancelAttemptingToShowAd() {
		// retryTimer is null when Awake returned early because ads were removed.
		if (retryTimer == null) {
			return;
		}
		retryTimer.resetClear();
	}
	
	/// <summary>
	/// Activator needs T to have a public parameterless constructor. An incentivized-capable
	/// service is the same object in both lists, so it shares state between them.
	/// </summary>
	private void loadService<T>(bool _isIncentivizedAdSupported = false) where T : IAdService{
		IAdService serviceRaw = (IAdService)Activator.CreateInstance(typeof(T));
		adServices.Add(serviceRaw);
		
		if (_isIncentivizedAdSupported) {
			adServicesIncentivized.Add(serviceRaw);
		}
	}

	private bool hasAnyInterstitialReady(AdPlacement _placement) {
		if (adsDisabled) {
			return false;
		}
		
		foreach(IAdService service in adServices) {
			if (service.hasAdReady(_placement)) {
				return true;
			}
		}
		return false;
	}
	
	private void cacheOneInterstitial(AdPlacement _placement) {
		if (adsDisabled) {
			return;
		}
		
		// Only services without a ready ad are asked to load, which avoids asking for a second
		// load of one already cached.
		foreach(IAdService service in adServices) {
			if (service.hasAdReady(_placement)) {
				continue;
			}
			service.cacheAd(_placement);
		}
	}
	
	private void cacheMoreApps() {
	}
	
	private void openMoreGamesView() {
		// Showing only when an ad is already ready means this path normally succeeds at once
		// instead of starting timed retries.
		if (hasAnyInterstitialReady(AdPlacement.CoinGift)) {
			displayAndReload(AdPlacement.CoinGift, AdDisplayResult.NormalShown);
		}
	}
}
