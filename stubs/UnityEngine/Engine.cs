// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, coroutines and the
// small value types that the game's scripts use. Not Unity: only the members that src/, the example
// and the tests call. The frame loop that drives them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static Object[] FindObjectsOfType (Type type, bool includeInactive) {
			List<Object> found = new List<Object> ();
			foreach (GameObject gameObject in Player.objects)
				foreach (Component component in gameObject.components)
					if (type.IsInstanceOfType (component) && (includeInactive || gameObject.activeInHierarchy))
						found.Add (component);
			return found.ToArray ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			// Every object gets a RectTransform here, whereas in Unity a new GameObject gets a
			// plain Transform.
			transform = AddComponent<RectTransform> ();
			Player.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes here; Unity would also run OnEnable or OnDisable on the
			// object's scripts.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default (T);
		}

		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ())
				Player.Send (component, methodName, value);
		}

		public static GameObject FindWithTag (string tag) {
			return Player.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// Only the parents' offsets add up here; Unity also applies the parents' rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		// throws when out of range, as Unity does
		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>
		/// The local position is kept as is, whereas Unity's SetParent keeps the world position by
		/// default.
		/// </summary>
		public void SetParent (Transform newParent) {
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public void Rotate (float x, float y, float z) {
			Vector3 angles = rotation.eulerAngles;
			rotation = Quaternion.Euler (angles.x + x, angles.y + y, angles.z + z);
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// runs the routine to its first yield at once; the frame loop resumes it
		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine (routine);
			Player.coroutines.Add (coroutine);
			Player.Step (coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine ((IEnumerator)Player.Find (GetType (), methodName).Invoke (this, null));
		}

		public void StopCoroutine (IEnumerator routine) {
			Player.coroutines.RemoveAll (c => c.routine == routine);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Invoked (methodName, time));
		}

		IEnumerator Invoked (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Player.Send (this, methodName, null);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal int frame;
		internal double due;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Camera : Behaviour {
	}

	public class Animation : Behaviour {
	}

	// no animation runs here: playing a state changes nothing the game reads
	public class Animator : Behaviour {
		public void Play (string stateName) {
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			// isPlaying stays true until Stop is called; in Unity it turns false when the clip
			// ends.
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// keeps the Euler angles it was made from
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}

		public override string ToString () {
			return eulerAngles.ToString ();
		}
	}
}
