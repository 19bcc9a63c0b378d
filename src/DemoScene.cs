/*
 * Drives demo buttons for LanletraPlugin ads and analytics plus Chartboost interstitials. Start
 * subscribes to the plugin's rewarded-video events, whose handlers write the outcome into
 * dummy_text, and caches the HomeScreen interstitial that showCBInterstitial later shows.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.UI;

public class DemoScene : MonoBehaviour {

	public LanletraPlugin ozplugin;
	public Text toastLabel, dummy_text;

	void Start () {
		LanletraPlugin.onRewardedEvent += giveReward;
		LanletraPlugin.onRewardedVideoAdFailedToLoadEvent += failReward;
		Chartboost.cacheInterstitial (CBLocation.HomeScreen);
	}

	private void giveReward(){
		dummy_text.text = "Success";
	}

	private void failReward(){
		dummy_text.text = "Fail";
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void logEventBtnClick(){
		Hashtable parameter = new Hashtable ();
		parameter.Add ("demo_button", "clicked");
		ozplugin.logEvent (parameter);
	}

	public void showBanner(){
		ozplugin.ShowAdMobBanner ();
	}

	public void hideBanner(){
		ozplugin.HideAdMobBanner ();
	}

	/// <summary>
	/// With no rewarded video available, a toast appears and hideToasLabel clears it two seconds
	/// later.
	/// </summary>
	public void rewardedVideoButton(){
		if (ozplugin.isRewardedVideoAvailable ()) {
			ozplugin.ShowRewardedVideo ();
		} else {
			toastLabel.text = "Video not available";
			// Started by its name string, so renaming the coroutine breaks this call without a
			// compile error.
			StartCoroutine ("hideToasLabel");
		}
	}

	public void showInterstetial(){
		ozplugin.ShowAdMobInterstitial ();
	}

	public void showNative(){
		ozplugin.ShowNativeAd ();
	}

	public void hideNative(){
		ozplugin.HideNativeAd ();
	}

	public void showCBInterstitial(){
		Chartboost.showInterstitial (CBLocation.HomeScreen);
	}

	IEnumerator hideToasLabel(){
		yield return new WaitForSeconds (2);
		toastLabel.text = string.Empty;
	}

}
