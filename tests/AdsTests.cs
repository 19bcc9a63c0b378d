using System;
using UnityEngine;
using Xunit;

public class AdsTests {
	const string plugin = "[java] com.lanletra.ozianalyticsplugin.OZAnalytics.";

	[Fact]
	public void PluginSetUpPerFlag () {
		string output = Game.Load ("Demo");
		Assert.Contains (plugin + "SetUnityCallbackListener(LanletraPlugin)", output);
		Assert.Contains (plugin + "setIsUnityBuild(true)", output);
		Assert.Contains (plugin + "InitializeFirebaseAnalytics(com.unity3d.player.UnityPlayer)", output);
		Assert.Contains (plugin + "InitializeFirebaseBannerAd(YOUR_ADMOB_BANNER_ID, YOUR_ADMOB_APP_ID, 80)", output);
		Assert.Contains (plugin + "InitializeFirebaseInterstitialAd(ca-app-pub-3940256099942544/1033173712, YOUR_ADMOB_APP_ID)", output);
		Assert.Contains (plugin + "InitializeFirebaseRewardedVideoAds(YOUR_ADMOB_REWARD_VIDEO_AD_ID, YOUR_ADMOB_APP_ID)", output);
		Assert.Contains (plugin + "InitializeFirebaseNativeAds(ca-app-pub-3940256099942544/2247696110, YOUR_ADMOB_APP_ID, 320, 250, 80)", output);

		new GameObject ("FlagsOff").AddComponent<LanletraPlugin> ();
		output = Game.Run ("wait 0.02");
		Assert.Contains (plugin + "setIsUnityBuild(true)", output);
		Assert.DoesNotContain ("Initialize", output);

		// a fresh player off Android: no Java plugin to set up, and the ads calls do nothing
		Application.platform = RuntimePlatform.IPhonePlayer;
		LanletraPlugin.pluginObject = null;
		try {
			output = Game.Load ("Demo") + Game.Run ("DemoScene.showBanner", "LanletraPlugin.HideAllAds", "DemoScene.showInterstetial", "DemoScene.logEventBtnClick", "LanletraPlugin.LoadRewardedVideoAd video-id");
		} finally {
			Application.platform = RuntimePlatform.Android;
		}
		Assert.DoesNotContain ("Exception", output);
		Assert.DoesNotContain ("error", output);
		Assert.Contains ("[chartboost] cacheInterstitial(Home Screen)", output);
	}

	[Fact]
	public void BannerInterstitialNativeAndHideAllReachThePlugin () {
		Game.Load ("Demo");
		Assert.Contains (plugin + "showBannerAd()", Game.Run ("DemoScene.showBanner"));
		Assert.Contains (plugin + "hideBannerAd()", Game.Run ("DemoScene.hideBanner"));
		Assert.Contains (plugin + "showInterstitialAd()", Game.Run ("DemoScene.showInterstetial"));
		Assert.Contains (plugin + "showNativeAd()", Game.Run ("DemoScene.showNative"));
		Assert.Contains (plugin + "hideNativeAd()", Game.Run ("DemoScene.hideNative"));
		string output = Game.Run ("LanletraPlugin.HideAllAds");
		Assert.Contains (plugin + "hideBannerAd()", output);
		Assert.Contains (plugin + "hideNativeAd()", output);
	}

	[Fact]
	public void RewardedVideo () {
		Game.Load ("Demo");
		DemoScene demo = Game.Find<DemoScene> ();
		Assert.DoesNotContain ("showRewardVideoAd", Game.Run ("DemoScene.rewardedVideoButton"));
		Assert.Equal ("Video not available", demo.toastLabel.text);
		Game.Run ("wait 2");
		Assert.Equal ("", demo.toastLabel.text);
		Assert.Contains (plugin + "showRewardVideoAd()", Game.Run ("LanletraPlugin.onRewardedVideoAdLoaded", "DemoScene.rewardedVideoButton"));
		Game.Run ("LanletraPlugin.onRewarded 1");
		Assert.Equal ("Success", demo.dummy_text.text);
		Assert.DoesNotContain ("showRewardVideoAd", Game.Run ("DemoScene.rewardedVideoButton"));
		Game.Run ("LanletraPlugin.onRewardedVideoAdFailedToLoad 3");
		Assert.Equal ("Fail", demo.dummy_text.text);
		Assert.Contains (plugin + "loadRewardedVideoAd(video-id)", Game.Run ("LanletraPlugin.LoadRewardedVideoAd video-id"));
	}

	[Fact]
	public void AdCallbacksRaiseTheirEvents () {
		Game.Load ("Demo");
		string raised = "";
		Action banner = () => raised += "banner ", interstitial = () => raised += "interstitial ", native = () => raised += "native";
		LanletraPlugin.onBannerAdLoadedEvent += banner;
		LanletraPlugin.onInterstitialAdClosedEvent += interstitial;
		LanletraPlugin.NativeonAdOpenedEvent += native;
		Game.Run ("LanletraPlugin.onBannerAdLoaded", "LanletraPlugin.onInterstitialAdClosed", "LanletraPlugin.NativeonAdOpened");
		LanletraPlugin.onBannerAdLoadedEvent -= banner;
		LanletraPlugin.onInterstitialAdClosedEvent -= interstitial;
		LanletraPlugin.NativeonAdOpenedEvent -= native;
		Assert.Equal ("banner interstitial native", raised);
	}

	[Fact]
	public void LogEventButtonReachesThePlugin () {
		Game.Load ("Demo");
		Assert.Contains (plugin + "logEvent(demo_button, clicked)", Game.Run ("DemoScene.logEventBtnClick"));
	}

	[Fact]
	public void ChartboostInterstitial () {
		Assert.Contains ("[chartboost] cacheInterstitial(Home Screen)", Game.Load ("Demo"));
		Assert.Contains ("[chartboost] showInterstitial(Home Screen)", Game.Run ("DemoScene.showCBInterstitial"));
	}
}
