/*
 * Forwards rewarded video setup, load and show requests to the Java object held in
 * LanletraPlugin.pluginObject, through one lazily created shared instance.
 */
using UnityEngine;
public class RewardVideoAds : MonoBehaviour {

	static RewardVideoAds _instance;
	public static RewardVideoAds Instance(){
		if(_instance == null){
			_instance = new RewardVideoAds();
		}
		return _instance;
	}

	public void InitializeFirebaseRewardAds(string adUnityId, string appID) {
		Debug.Log(" **** UNITY ****   InitializeFirebaseRewardAds ");
		LanletraPlugin.pluginObject.Call("InitializeFirebaseRewardedVideoAds", adUnityId, appID);
	}

	public void ShowRewardAd() {
		Debug.Log(" **** UNITY ****   ShowRewardAd() ");
		// Logs the bool returned by the Java show call. If pluginObject is null, the call is
		// skipped and the log shows no value.
		Debug.Log("**** UNITY ****  isRewardedAvailable" + LanletraPlugin.pluginObject?.Call<bool>("showRewardVideoAd"));


	}

	public bool isRewardedVideoAvailable() {
		Debug.Log(" **** UNITY ****   isRewardedVideoAvailable()");
		return false;
	}

	public void LoadRewardedVideoAd (string adID){
		Debug.Log(" **** UNITY ****   LoadRewardedVideoAd() " +  adID);
		LanletraPlugin.pluginObject?.Call("loadRewardedVideoAd", adID);
	}
}
