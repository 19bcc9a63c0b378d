// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): only what the
// game's scripts use. Not Unity.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;

		// clamped to 0..1, as in Unity
		public float fillAmount {
			get { return fill; }
			set { fill = System.Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems {

	public class EventSystem : MonoBehaviour {
	}
}
