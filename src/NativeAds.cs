/*
 * Logs each call, then passes native ad setup (size and gravity given as strings) and show and
 * hide to LanletraPlugin.pluginObject; setup needs that object set, while show and hide skip a
 * null one.
 */
using UnityEngine;
public class NativeAds : MonoBehaviour {

	static NativeAds _instance;
	public static NativeAds Instance(){
		if(_instance == null){
			_instance = new NativeAds();
		}
		return _instance;
	}

	public void InitializeFirebaseNativeAds(string adUnitId, string appID, string width, string height, string gravity) {
		Debug.Log(" **** UNITY ****   InitializeFirebaseNativeAds ");
		LanletraPlugin.pluginObject.Call("InitializeFirebaseNativeAds", adUnitId, appID, width, height, gravity);
	}

	public void ShowNativeAd() {
		Debug.Log(" **** UNITY ****   ShowNativeAd() ");
		LanletraPlugin.pluginObject?.Call("showNativeAd");
	}

	public void HideNativeAd() {
		Debug.Log(" **** UNITY ****   HideNativeAd() ");
		LanletraPlugin.pluginObject?.Call("hideNativeAd");
	}
}
