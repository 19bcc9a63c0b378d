// Stand-in for the Chartboost ads SDK (ChartboostSDK): caching and showing an interstitial print one line.
namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation HomeScreen = new CBLocation ("Home Screen");
		string location;

		CBLocation (string location) {
			this.location = location;
		}

		public override string ToString () {
			return location;
		}
	}

	public static class Chartboost {

		public static void cacheInterstitial (CBLocation location) {
			UnityEngine.Debug.Log ("[chartboost] cacheInterstitial(" + location + ")");
		}

		public static void showInterstitial (CBLocation location) {
			UnityEngine.Debug.Log ("[chartboost] showInterstitial(" + location + ")");
		}
	}
}
