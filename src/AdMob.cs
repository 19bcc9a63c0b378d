/*
 * Logs each call, then passes banner and interstitial setup and the show and hide requests to the
 * Java object in LanletraPlugin.pluginObject. The setup calls need that object to be set, while
 * show and hide use ?. and do nothing when it is null.
 */
using UnityEngine;
public class AdMob : MonoBehaviour {

	static AdMob _instance;
	/// <summary>
	/// Created on the first call and kept in a static field, so all callers share one instance.
	/// </summary>
	public static AdMob Instance(){
		if(_instance == null){
			_instance = new AdMob();
		}
		return _instance;
	}

	public void InitializeFirebaseBannerAd(string adUnitId, string appID, string gravity) {
		Debug.Log(" **** UNITY ****   InitializeFirebaseBannerAd ");
		LanletraPlugin.pluginObject.Call("InitializeFirebaseBannerAd", adUnitId, appID, gravity);
	}

	public void InitializeFirebaseInterstitialAd(string adUnitId, string appID) {
		Debug.Log(" **** UNITY ****   InitializeFirebaseInterstitialAd ");
		LanletraPlugin.pluginObject.Call("InitializeFirebaseInterstitialAd", adUnitId, appID);
	}

	public void ShowBannerAd() {
		Debug.Log(" **** UNITY ****   ShowBannerAd() ");
		LanletraPlugin.pluginObject?.Call("showBannerAd");
	}

	public void HideBannerAd() {
		Debug.Log(" **** UNITY ****   HideBannerAd() ");
		LanletraPlugin.pluginObject?.Call("hideBannerAd");
	}

	public void ShowInterstitialAd() {
		Debug.Log(" **** UNITY ****   ShowInterstitialAd() ");
		LanletraPlugin.pluginObject?.Call("showInterstitialAd");
	}
}
