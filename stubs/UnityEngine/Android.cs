// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject) and so for the Java ads
// plugin behind it: each call prints one line with class, method and arguments. A call that returns a
// value returns a new AndroidJavaObject where one is asked for, else the type's default. No callbacks:
// the ads plugin's UnitySendMessage callbacks come from the host (the example's console). Off Android
// (Application.platform) there is no Java to reach, and making an object throws, as in Unity.
namespace UnityEngine {

	public class AndroidJavaObject {
		string className;

		public AndroidJavaObject (string className) {
			if (Application.platform != RuntimePlatform.Android)
				throw new System.PlatformNotSupportedException ("no Java on " + Application.platform);
			this.className = className;
		}

		public void Call (string methodName, params object[] args) {
			Call<object> (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			Debug.Log ("[java] " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className) : default (T);
		}

		public override string ToString () {
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) : base (className) {
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Call<T> (methodName, args);
		}

		public T GetStatic<T> (string fieldName) {
			return Call<T> (fieldName);
		}
	}
}
