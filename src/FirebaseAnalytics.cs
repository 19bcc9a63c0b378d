/*
 * Relays analytics to a native Android plugin held by LanletraPlugin: initialization passes
 * Unity's current activity, and events go over as strings.
 */
using UnityEngine;
using System.Collections;

public class FirebaseAnalytics : MonoBehaviour {

	private static FirebaseAnalytics _instance;

	public static FirebaseAnalytics Instance(){
		// Created on first request and reused afterwards.
		if (_instance == null) {
			_instance = new FirebaseAnalytics ();
		}
		return _instance;
	}

	public void InitializeFirebaseAnalytics(){
		AndroidJavaClass androidJavaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject current_activity = androidJavaClass.GetStatic<AndroidJavaObject> ("currentActivity");
		LanletraPlugin.pluginObject.Call ("InitializeFirebaseAnalytics",current_activity);
	}

	public void logEvent(Hashtable parameter){
		foreach (DictionaryEntry entry in parameter) {
			// One call per entry, in Hashtable's unspecified order; skipped while pluginObject is
			// null.
			LanletraPlugin.pluginObject?.Call ("logEvent", entry.Key.ToString (), entry.Value.ToString ());
		}
	}

}
