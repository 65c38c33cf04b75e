using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AdTests : GameTest {
	private const string ZONE = "YOUR_ADCOLONY_ZONE_ID";

	/// <summary>What the SDK stand-ins print while the action runs: the ads shown.</summary>
	private static string shown(Action _action) {
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			_action();
		} finally {
			Console.SetOut(old);
		}
		return log.ToString();
	}

	private static void appington(object _available) {
		AppingtonManager.raiseEvent("interstitial", new Dictionary<string, object> { { "available", _available } });
	}

	/// <summary>Uses up the four ads ready after the start (Startup shows cache nothing again).</summary>
	private static string showAllStartupAds() {
		return shown(delegate() {
			for (int i = 0; i < 4; i++) {
				Assert.Equal(AdDisplayResult.NormalShown, ValvorioAdManager.show(AdPlacement.Startup));
			}
		});
	}

	[Fact]
	public void startedManagerShowsAnAd() {
		startScene();
		AdDisplayResult result = AdDisplayResult.Fail;
		string log = shown(delegate() { result = ValvorioAdManager.show(AdPlacement.CoinGift, AdDisplayResult.IncentivizedShown); });
		Assert.Equal(AdDisplayResult.NormalShown, result);
		Assert.Single(log.Split('\n'), l => l.Contains(" shows "));
		Assert.Empty(Debug.messages.FindAll(m => m.StartsWith("Exception")));
	}

	[Fact]
	public void showsCacheAgainExceptStartupAndReshuffleTheOrder() {
		Host.Seed(3);
		startScene();
		string log = shown(delegate() {
			for (int i = 0; i < 10; i++) {
				Assert.Equal(AdDisplayResult.NormalShown, ValvorioAdManager.show(AdPlacement.CoinGift));
			}
		});
		// Batch and AdColony cache nothing, so they show once; AppLovin and AdMob come back and take turns.
		Assert.Single(log.Split('\n'), l => l.StartsWith("[Batch]"));
		Assert.Single(log.Split('\n'), l => l.StartsWith("[AdColony] shows rewarded video"));
		Assert.Contains("[AppLovin] shows", log);
		Assert.Contains("[AdMob] shows interstitial YOUR_ADMOB_INTERSTITIAL_ID", log);
		// Startup shows leave the two used up.
		log = shown(delegate() {
			Assert.Equal(AdDisplayResult.NormalShown, ValvorioAdManager.show(AdPlacement.Startup));
			Assert.Equal(AdDisplayResult.NormalShown, ValvorioAdManager.show(AdPlacement.Startup));
		});
		Assert.Contains("[AppLovin] shows", log);
		Assert.Contains("[AdMob] shows", log);
		Assert.False(ValvorioAdManager.hasAnyInterstitialsReady(AdPlacement.Startup));
		ValvorioAdManager.cacheInterstitials(AdPlacement.CoinGift);
		Assert.True(ValvorioAdManager.hasAnyInterstitialsReady(AdPlacement.CoinGift));
	}

	[Fact]
	public void failedShowRetriesEverySecondUntilShownOrAborted() {
		startScene();
		showAllStartupAds();
		Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.Startup));
		Assert.Equal("", shown(delegate() { Host.RunFor(15f); }));
		// Chartboost's cached ad from the start becomes askable 16 s after init.
		Assert.Equal("[Chartboost] shows interstitial coingift", shown(delegate() { Host.RunFor(2f); }).Trim());
		appington(true);
		Assert.Equal("", shown(delegate() { Host.RunFor(2f); }));

		shown(delegate() { ValvorioAdManager.show(AdPlacement.Startup); });
		Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.Startup));
		ValvorioAdManager.abortIncomingAdDisplay();
		appington(true);
		Assert.Equal("", shown(delegate() { Host.RunFor(3f); }));
		Assert.True(ValvorioAdManager.hasAnyInterstitialsReady(AdPlacement.Startup));
	}

	[Fact]
	public void cachingSkipsReadyAdsAndMoreAppsShowsOnlyAReadyCoinGiftAd() {
		startScene();
		ValvorioAdManager.cacheInterstitials(AdPlacement.CoinGift);
		// AdMob, ready since the start with the CoinGuy request, is not asked again for the CoinGift unit.
		Assert.DoesNotContain("YOUR_ADMOB_INTERSTITIAL_ID", showAllStartupAds());
		Assert.Equal("", shown(delegate() {
			ValvorioAdManager.showMoreApps();
			appington(true);
			Host.RunFor(2f);
		}));
		Assert.Equal("[Appington] shows interstitial", shown(ValvorioAdManager.showMoreApps).Trim());
	}

	[Fact]
	public void disablingAdsStopsThemAndIsRemembered() {
		int removed = 0;
		Lantalin.addEventListener(PEvent.AdsRemoved, delegate(PEventObject _e) { removed++; });
		startScene();
		showAllStartupAds();
		Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.Startup));
		ValvorioAdManager.disableAds();
		ValvorioAdManager.disableAds();
		Assert.Equal(1, removed);
		Assert.True(SaveManager.loadValueBool("adsRemoved"));
		appington(true);
		Assert.Equal("", shown(delegate() {
			Host.RunFor(2f);
			Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.CoinGift));
		}));
		Assert.False(ValvorioAdManager.hasAnyInterstitialsReady(AdPlacement.CoinGift));
	}

	[Fact]
	public void managerWakingWithAdsRemovedSetsNothingUp() {
		SaveManager.saveValue("adsRemoved", true);
		startScene();
		Assert.Null(GameObject.Find("Timer"));
		Assert.Null(GameObject.Find("ValvorioAppLovinProxy"));
		Assert.Null(GameObject.Find("AppingtonAudioAdProxy"));
		Assert.Equal(AdDisplayResult.Fail, ValvorioAdManager.show(AdPlacement.CoinGift));
	}

	[Fact]
	public void adColonyUsesTheCoinGiftZoneMutesAroundVideosAndPaysRewards() {
		List<PEvent> audio = new List<PEvent>();
		Action<PEventObject> record = delegate(PEventObject _e) { audio.Add(_e.type); };
		Lantalin.addEventListener(PEvent.ToggleAudioOff, record);
		Lantalin.addEventListener(PEvent.ToggleAudioOn, record);
		AdServiceAdColonyMulti colony = new AdServiceAdColonyMulti();
		colony.init();
		AdColony.setReward(ZONE, 25);
		Assert.True(colony.hasAdReady(AdPlacement.Startup));
		Assert.Contains("shows video in zone " + ZONE, shown(delegate() { colony.showAd(AdPlacement.Startup); }));
		Assert.Equal(new[] { PEvent.ToggleAudioOff, PEvent.ToggleAudioOn }, audio);

		colony.init();
		SaveManager.saveValue("AudioMute", true);
		Assert.Contains("shows rewarded video in zone " + ZONE, shown(delegate() { colony.showAd(AdPlacement.CoinGift); }));
		Assert.Equal(2, audio.Count);
		Assert.Equal(25, CoinModule.getBalance());
		AdColony.OnV4VCResult(false, ZONE, 25);
		Assert.Equal(25, CoinModule.getBalance());
		Lantalin.removeEventListener(PEvent.ToggleAudioOff, record);
		Lantalin.removeEventListener(PEvent.ToggleAudioOn, record);
	}

	[Fact]
	public void servicesAreReadyAsTheirStandInsSay() {
		AdServiceAppLovinMulti appLovin = new AdServiceAppLovinMulti();
		appLovin.init();
		Assert.False(appLovin.hasAdReady(AdPlacement.CoinGift));
		appLovin.cacheAd(AdPlacement.CoinGift);
		Assert.True(appLovin.hasAdReady(AdPlacement.CoinGift));
		Assert.Contains("[AppLovin] shows", shown(delegate() { appLovin.showAd(AdPlacement.CoinGift); }));
		Assert.False(appLovin.hasAdReady(AdPlacement.CoinGift));

		AdServiceP31AdMobAndroid adMob = new AdServiceP31AdMobAndroid();
		adMob.cacheAd(AdPlacement.CoinGuy);
		Assert.Equal("[AdMob] shows interstitial", shown(delegate() { adMob.showAd(AdPlacement.CoinGuy); }).Trim());
		Assert.False(adMob.hasAdReady(AdPlacement.CoinGift));
		adMob.cacheAd(AdPlacement.CoinGift);
		Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_ID", shown(delegate() { adMob.showAd(AdPlacement.CoinGift); }));

		AdServicePlayHavenAndroid playHaven = new AdServicePlayHavenAndroid();
		playHaven.cacheAd(AdPlacement.CoinGift);
		Assert.False(playHaven.hasAdReady(AdPlacement.CoinGift));

		AdServiceP31ChartboostAndroid chartboost = new AdServiceP31ChartboostAndroid();
		chartboost.init();
		chartboost.cacheAd(AdPlacement.CoinGuy);
		Host.RunFor(15.9f);
		Assert.False(chartboost.hasAdReady(AdPlacement.Default));
		Host.RunFor(0.2f);
		Assert.True(chartboost.hasAdReady(AdPlacement.Default));
		Assert.Contains("interstitial coingift", shown(delegate() { chartboost.showAd(AdPlacement.Startup); }));
		Assert.False(chartboost.hasAdReady(AdPlacement.CoinGift));

		AdServiceBatch batch = new AdServiceBatch();
		Assert.False(batch.hasAdReady(AdPlacement.CoinGift));
		startScene();
		Assert.True(batch.hasAdReady(AdPlacement.CoinGift));
		Assert.Contains("[Batch] shows", shown(delegate() { batch.showAd(AdPlacement.CoinGift); }));
		Assert.False(batch.hasAdReady(AdPlacement.CoinGift));
	}

	[Fact]
	public void appingtonProxyIsOneListenerWhileEnabled() {
		AppingtonAudioAdProxy proxy = AppingtonAudioAdProxy.getSingleInstance();
		Assert.Same(proxy, AppingtonAudioAdProxy.getSingleInstance());
		AdServiceAppingtonInterstitial service = new AdServiceAppingtonInterstitial();
		service.init();
		Assert.False(service.hasAdReady(AdPlacement.CoinGift));
		appington(true);
		AppingtonManager.raiseEvent("video", new Dictionary<string, object> { { "available", false } });
		Assert.True(service.hasAdReady(AdPlacement.CoinGift));
		proxy.enabled = false;
		appington(false);
		Assert.True(service.hasAdReady(AdPlacement.CoinGift));
		proxy.enabled = true;
		Assert.Contains("[Appington] shows", shown(delegate() { service.showAd(AdPlacement.CoinGift); }));
		Assert.False(service.hasAdReady(AdPlacement.CoinGift));
		Assert.Throws<InvalidCastException>(delegate() { appington("yes"); });
	}
}
