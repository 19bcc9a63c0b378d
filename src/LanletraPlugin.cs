/*
 * Bridges Unity to an Android Java plugin for Firebase Analytics and for AdMob banner,
 * interstitial, native and rewarded video ads. Awake fetches the Java singleton and gives it the
 * current activity and this GameObject's name. It then starts only the services whose HAS_ flags
 * are set, through helper singletons such as RewardVideoAds, which reads the static pluginObject.
 * Show and hide requests go out through those helpers. The Java side calls back into the public
 * on... handlers, which log and raise matching static events for other scripts. The rewarded
 * handlers also keep the only local ad state, a flag for whether a rewarded video is ready.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
    
public class LanletraPlugin : MonoBehaviour
{
    /// <summary>
    /// Set once in Awake and read by RewardVideoAds. It stays null on any platform other than
    /// Android, so calls through it need Awake to have run on Android first.
    /// </summary>
    public static AndroidJavaObject pluginObject;
    public static AndroidJavaClass pluginClass;
	/// <summary>
	/// The Android app and ad unit IDs are read only in Awake. Changing them after Awake has no
	/// effect until the component initializes again.
	/// </summary>
	public string AND_ADMOB_APP_ID = "YOUR_ADMOB_APP_ID";
	public string AND_ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
	public string AND_ADMOB_INTERSTITIAL_ID = "ca-app-pub-3940256099942544/1033173712";
	public string AND_ADMOB_NATIVE_AD_ID = "ca-app-pub-3940256099942544/2247696110";
	public string AND_ADMOB_REWARD_VIDEO_AD_ID = "YOUR_ADMOB_REWARD_VIDEO_AD_ID";
	
	public string IOS_ADMOB_APP_ID = "YOUR_ADMOB_APP_ID";
	public string IOS_ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
	public string IOS_ADMOB_INTERSTITIAL_ID = "ca-app-pub-3940256099942544/1033173712";
	public string IOS_ADMOB_NATIVE_AD_ID = "ca-app-pub-3940256099942544/2247696110";
	public string IOS_ADMOB_REWARD_VIDEO_AD_ID = "YOUR_ADMOB_REWARD_VIDEO_AD_ID";

	/// <summary>
	/// These pick where the banner and native ad go. Awake turns each one into a numeric string
	/// through gravityToStringValue before sending it to Java.
	/// </summary>
	public GRAVITY bannerGravity;
	public GRAVITY nativeGravity;
	/// <summary>
	/// Width and height are sent to Java as text built from the floats. For example, (320, 50)
	/// becomes "320" and "50", and (320.5, 50) becomes "320.5" and "50".
	/// </summary>
	public Vector2 nativeAdSize;
	/// <summary>
	/// The numbers are what reaches Java, through gravityToStringValue, so changing a value changes
	/// what the plugin receives.
	/// </summary>
	public enum GRAVITY {
        GRAVITY_BOTTOM = 80,
        GRAVITY_TOP = 48
    };

	/// <summary>
	/// Read only in Awake, where each flag gates one initialization call. Turning a flag on later
	/// does not start that service.
	/// </summary>
	public bool HAS_ADMOB_BANNER_AD, HAS_ADMOB_INTERSTITIAL_AD, HAS_ADMOB_NATIVE_AD, HAS_ADMOB_REWARD_VIDEO_AD, HAS_FIREBASE_ANALYTICS;
    /// <summary>
    /// Becomes true when a rewarded video finishes loading and false once the reward is granted. No
    /// other handler changes it.
    /// </summary>
    private bool isRewardedAvailable = false;

    /*
	* ---------------------------------------------------------------
    * BANNER AD LISTENER BEGINS
    * --------------------------------------------------------------- 
    */

    /// Occurs when an ad populates an in-app purchase on an AppInstallAdView
	public static event Action onPopulateAppInstallAdLoadedEvent;
	/// Occurs when an ad populates an in-app purchase on an AppContentAdView
    public static event Action onPopulateContentAdLoadedEvent;
    // Banner Ad Events
	/// Occurs when an ad is closed.
	public static event Action onBannerAdClosedEvent;
	/// occurs when an ad request failed.
    public static event Action onBannerAdFailedToLoadEvent;
	/// Occurs when an ad leaves the application (for example, to bring up the Play Store). 
    public static event Action onBannerAdLeftApplicationEvent;
    /// Occurs when an ad opens an overlay that covers the screen.
	public static event Action onBannerAdOpenedEvent;
    /// Occurs when an ad is received.
    public static event Action onBannerAdLoadedEvent;

	/*
	* ---------------------------------------------------------------
	* BANNER AD LISTENER END
	* ---------------------------------------------------------------
	*/

	/*
	* ---------------------------------------------------------------
    * INTERSTIAL AD LISTENER BEGINS
    * --------------------------------------------------------------- 
    */

    public static event Action onInterstitialAdClosedEvent;
    public static event Action onInterstitialAdFailedToLoadEvent;
    public static event Action onInterstitialAdLeftApplicationEvent;
    public static event Action onInterstitialAdOpenedEvent;
	public static event Action onInterstitialAdLoadedEvent;


	/*
	* ---------------------------------------------------------------
	* INTERSTITIAL AD LISTENER END
	* ---------------------------------------------------------------
	*/


	/*
	* ---------------------------------------------------------------
	* NATIVE AD LISTENER begin
	* ---------------------------------------------------------------
	*/
	public static event System.Action NativeonAdLoadedEvent;
    public static event System.Action NativeonAdFailedToLoadEvent;
    public static event System.Action NativeonAdOpenedEvent;
    public static event System.Action NativeonAdLeftApplicationEvent;
	public static event System.Action NativeonAdClosedEvent;
	
	/*
	* ---------------------------------------------------------------
	* NATIVE AD LISTENER END
	* ---------------------------------------------------------------
	*/

	/*
	* ---------------------------------------------------------------
	* AD PAUSE, RESUME AND DESTROY LISTENER BEGIN
	* ---------------------------------------------------------------
	*/

    public static event Action onAdPausedEvent;
    public static event Action onAdResumedEvent;
    public static event Action onAdDestroyedEvent;

	/*
	* ---------------------------------------------------------------
	* AD PAUSE, RESUME AND DESTROY LISTENER END
	* ---------------------------------------------------------------
	*/


	/*
	* ---------------------------------------------------------------
	* REWARD VIDEO LISTENER BEGIN
	* ---------------------------------------------------------------
	*/

	public static event Action onRewardedVideoStartedEvent;
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action onRewardedVideoAdLoadedEvent;
	public static event Action onRewardedVideoAdLeftApplicationEvent;
	public static event Action onRewardedVideoAdFailedToLoadEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action onRewardedEvent;

	/*
	* ---------------------------------------------------------------
	* REWARD VIDEO LISTENER END
	* ---------------------------------------------------------------
	*/
    void Awake()
    {
        if (Application.platform != RuntimePlatform.Android) return; //the Java plugin is on Android only
        // Creates the Java class handle and fetches its shared instance. Every call below depends
        // on pluginObject being set here first.
        pluginClass = new AndroidJavaClass("com.lanletra.ozianalyticsplugin.OZAnalytics");
        pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
        // The log lines in the handlers below call them UnitySendMessage targets. Such targets are
        // found by GameObject name plus method name, so renaming the GameObject or a handler stops
        // that callback from arriving.
        pluginObject.Call("SetUnityCallbackListener", transform.name); //gameobject that has this script
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject cUnityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The running Unity activity is passed to the Java object as its context before any ad or
        // analytics service starts.
        pluginObject.Call("setMainContext", cUnityActivity);
        pluginObject.Call("setIsUnityBuild", "true");

		// Services start in a fixed order: analytics, banner, interstitial, rewarded video, then
		// native.
		if (HAS_FIREBASE_ANALYTICS) {
			FirebaseAnalytics.Instance().InitializeFirebaseAnalytics();
		}

		//make a call for admob banner
		if (HAS_ADMOB_BANNER_AD) {
			AdMob.Instance().InitializeFirebaseBannerAd(AND_ADMOB_BANNER_ID, AND_ADMOB_APP_ID, gravityToStringValue(bannerGravity));
		}
		//make a call for admob interstitial
		if (HAS_ADMOB_INTERSTITIAL_AD) {
			AdMob.Instance().InitializeFirebaseInterstitialAd(AND_ADMOB_INTERSTITIAL_ID, AND_ADMOB_APP_ID);
		}

		//make a call for admob Reward Video
		if (HAS_ADMOB_REWARD_VIDEO_AD) {
			RewardVideoAds.Instance().InitializeFirebaseRewardAds(AND_ADMOB_REWARD_VIDEO_AD_ID, AND_ADMOB_APP_ID);
		}

		//make a call for admob Native Ad
		if (HAS_ADMOB_NATIVE_AD) {
			// The size floats become strings by concatenation, and the gravity goes through
			// gravityToStringValue. For example, a size of (300, 250) with GRAVITY_TOP sends
			// "300", "250" and "48".
			NativeAds.Instance().InitializeFirebaseNativeAds(AND_ADMOB_NATIVE_AD_ID, AND_ADMOB_APP_ID, "" + nativeAdSize.x, "" + nativeAdSize.y, gravityToStringValue(nativeGravity));
		}
    }

    /// <summary>
    /// Hands the key/value table to the FirebaseAnalytics helper without checking
    /// HAS_FIREBASE_ANALYTICS.
    /// </summary>
    public void logEvent(Hashtable parameter)
    {
		FirebaseAnalytics.Instance().logEvent(parameter);
    }

    /// <summary>
    ///         <---- Banner Ad ----> 
    /// </summary>
	public void ShowAdMobBanner() {
		// Showing and hiding the banner are delegated to the AdMob helper; this class keeps no
		// banner state of its own.
		AdMob.Instance().ShowBannerAd();
	}
	public void HideAdMobBanner() {
		AdMob.Instance().HideBannerAd();
	}

	//This function is called when Ad is closed
    public void onBannerAdClosed()
    {
        // Every handler checks for null before raising its event, so a callback with no
        // subscribers only logs.
        if (onBannerAdClosedEvent != null)
        {
            onBannerAdClosedEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onBannerAdClosed");
    }

    //This function is called when ad request failed to load with error message 
    public void onBannerAdFailedToLoad(string error)
    {
        // The error text from Java goes no further than this method. Subscribers learn only that
        // loading failed.
        if (onBannerAdFailedToLoadEvent != null)
        {
            onBannerAdFailedToLoadEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onBannerAdFailedToLoad");
    }

    //This function is called when ad leaves the application
    public void onBannerAdLeftApplication()
    {
        if (onBannerAdLeftApplicationEvent != null)
        {
            onBannerAdLeftApplicationEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onBannerAdLeftApplication");
    }

    //This function is called when ad opened
    public void onBannerAdOpened()
    {
        if (onBannerAdOpenedEvent != null)
        {
            onBannerAdOpenedEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onBannerAdOpened");
    }

    //This function is called when ad is loaded
    public void onBannerAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** onBannerAdLoaded");

        if (onBannerAdLoadedEvent != null)
        {
            onBannerAdLoadedEvent();
        }
    }

	/// <summary>
	///         <---- Interstitial Ad ----> 
	/// </summary>
	/// 
	public void ShowAdMobInterstitial() {
		// Only showing is exposed for the interstitial. Loading is started by Awake, and its
		// result comes back through the handlers below.
		AdMob.Instance().ShowInterstitialAd();
	}

    //Interstitial ad Listener
    public void onInterstitialAdClosed()
    {
        if (onInterstitialAdClosedEvent != null)
        {
            onInterstitialAdClosedEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onInterstitialAdClosed");
    }

    /// <summary>
    /// As with the banner, the error string is dropped and subscribers get a bare event.
    /// </summary>
    public void onInterstitialAdFailedToLoad(string error)
    {
        if (onInterstitialAdFailedToLoadEvent != null)
        {
            onInterstitialAdFailedToLoadEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onInterstitialAdFailedToLoad");
    }

    public void onInterstitialAdLeftApplication()
    {
        if (onInterstitialAdLeftApplicationEvent != null)
        {
            onInterstitialAdLeftApplicationEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onInterstitialAdLeftApplication");
    }

    public void onInterstitialAdOpened()
    {
        if (onInterstitialAdOpenedEvent != null)
        {
            onInterstitialAdOpenedEvent();
        }

        Debug.Log("***** UnitySendMessage ****** onInterstitialAdOpened");
    }

    public void onInterstitialAdLoaded()
    {
		if (onInterstitialAdLoadedEvent != null)
		{
			onInterstitialAdLoadedEvent();
		}

		Debug.Log("***** UnitySendMessage ****** onInterstitialAdLoaded");
    }


	/// <summary>
	/// These pause, resume and destroy callbacks are shared and are not tied to one ad type, so one
	/// event may fire for any of them.
	/// </summary>
	public void onAdPaused()
	{
		if (onAdPausedEvent != null)
		{
			onAdPausedEvent();
		}

		Debug.Log("***** UnitySendMessage ****** onAdPaused");
	}

	public void onAdResumed()
	{
		if (onAdResumedEvent != null)
		{
			onAdResumedEvent();
		}

		Debug.Log("***** UnitySendMessage ****** onAdResumed");
	}

	public void onAdDestroyed()
	{
		if (onAdDestroyedEvent != null)
		{
			onAdDestroyedEvent();
		}

		Debug.Log("***** UnitySendMessage ****** onAdDestroyed");
	}



	public void LoadRewardedVideoAd (string adID){
		// Loads with the ID the caller supplies, not AND_ADMOB_REWARD_VIDEO_AD_ID, which only
		// Awake uses.
		RewardVideoAds.Instance().LoadRewardedVideoAd(adID);
	}

    /// <summary>
	/// Is Rewarded Video Available?
    /// </summary>
    /// <returns><c>true</c>, if rewarded video availble, <c>false</c> otherwise.</returns>
    public bool isRewardedVideoAvailable()
    {
		// Reports the local flag instead of asking Java. It is only as current as the last load or
		// reward callback.
		return isRewardedAvailable;

    }

    public void ShowRewardedVideo()
    {
		// Whether the Java side actually showed a video is not returned here. Callers find out
		// through the opened, started and closed events.
		RewardVideoAds.Instance().ShowRewardAd();
    }






    #region Reward Video Ad Listener
    //Reward Video Ad Listener
    public void onRewardedVideoAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdLoaded");
		// The flag is set before subscribers run, so a handler of onRewardedVideoAdLoadedEvent
		// already sees isRewardedVideoAvailable() return true.
		isRewardedAvailable = true;
        if (onRewardedVideoAdLoadedEvent != null)
        {
            onRewardedVideoAdLoadedEvent();
        }
    }

    public void onRewardedVideoAdOpened()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdOpened");
        if (onRewardedVideoAdOpenedEvent != null)
        {
            onRewardedVideoAdOpenedEvent();
        }
    }

    public void onRewardedVideoStarted()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoStarted");
        if (onRewardedVideoStartedEvent != null)
        {
            onRewardedVideoStartedEvent();
        }
    }

    public void onRewardedVideoAdClosed()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdClosed");
        if (onRewardedVideoAdClosedEvent != null)
        {
            onRewardedVideoAdClosedEvent();
        }
    }

	/// <summary>
	/// The reward string from Java is neither parsed nor forwarded.
	/// </summary>
	public void onRewarded(string reward) {
        Debug.Log("***** UnitySendMessage ****** onRewarded");
		// The flag is cleared before subscribers run, so a handler sees no video available until
		// the next load callback.
		isRewardedAvailable = false;
        if (onRewardedEvent != null)
        {
            onRewardedEvent();
        }

	}

    public void onRewardedVideoAdLeftApplication()
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdLeftApplication");
        if (onRewardedVideoAdLeftApplicationEvent != null)
        {
            onRewardedVideoAdLeftApplicationEvent();
        }
    }

	/// <summary>
	/// A failed load leaves isRewardedAvailable as it was; only the loaded and rewarded callbacks
	/// change it.
	/// </summary>
	public void onRewardedVideoAdFailedToLoad(string errorCode)
    {
        Debug.Log("***** UnitySendMessage ****** onRewardedVideoAdFailedToLoad");
        if (onRewardedVideoAdFailedToLoadEvent != null)
        {
            onRewardedVideoAdFailedToLoadEvent();
        }
    }

    #endregion

    /// <summary>
    /// Covers the banner and native ad only; interstitial and rewarded ads are not hidden here.
    /// </summary>
    public void HideAllAds() {
		HideAdMobBanner();
		HideNativeAd();
	}

    // Native ADS Function
    public void ShowNativeAd()
    {
		// Showing and hiding go through the NativeAds helper, while the native callbacks below
		// arrive on this component.
		NativeAds.Instance().ShowNativeAd();

	}

	public void HideNativeAd ()
	{
		NativeAds.Instance ().HideNativeAd ();
	}

	public void NativeonAdLoaded()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdLoaded");

        if (NativeonAdLoadedEvent != null)
        {
            NativeonAdLoadedEvent();
        }
    }

    /// <summary>
    /// The error code is dropped here as in the other failure handlers.
    /// </summary>
    public void NativeonAdFailedToLoad(string errorCode)
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdFailedToLoad");

        if (NativeonAdFailedToLoadEvent != null)
        {
            NativeonAdFailedToLoadEvent();
        }
    }

    public void NativeonAdOpened()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdOpened");

        if (NativeonAdOpenedEvent != null)
        {
            NativeonAdOpenedEvent();
        }
    }

    public void NativeonAdLeftApplication()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdLeftApplication");
        if (NativeonAdLeftApplicationEvent != null)
        {
            NativeonAdLeftApplicationEvent();
        }
    }

    public void NativeonAdClosed()
    {
        Debug.Log("***** UnitySendMessage ****** NativeonAdClosed");
        if (NativeonAdClosedEvent != null)
        {
            NativeonAdClosedEvent();
        }
    }
	/// <summary>
	/// Maps each enum member to its numeric value as text, so GRAVITY_TOP gives "48" and
	/// GRAVITY_BOTTOM gives "80". Any other value, such as an integer cast to GRAVITY, returns
	/// null.
	/// </summary>
	private string gravityToStringValue(GRAVITY gravity){
		switch (gravity) {
		case GRAVITY.GRAVITY_TOP:
			return "" + 48;
        case GRAVITY.GRAVITY_BOTTOM:
            return "" + 80;
		default:
			return null;
		}
	}
}
