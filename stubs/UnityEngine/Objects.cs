// Stand-in for the Unity engine, not Unity itself: objects, components and behaviours. There is no hierarchy: a
// Transform's local values are its world values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		public string name;

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			if (obj != null)
				Engine.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject;
			(g ?? ((Component)target).gameObject).kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject g in Engine.objects)
				if (g.activeSelf)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals(other);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>Activating sends OnEnable to woken behaviours; deactivating sends OnDisable and stops coroutines.</summary>
		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!value)
				Engine.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, this));
			// Behaviours that have not woken get no call here; Unity would run their Awake as the
			// object turns active, but here they wait for the next Engine frame or scene load.
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && mb.enabled)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}

		/// <summary>
		/// Unity runs Awake and OnEnable inside AddComponent when the object is active, but this
		/// stub only queues the behaviour, and Engine wakes it at the next Frame or scene load.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.toAwake.Add(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public static GameObject Find (string name) {
			// Names are matched whole, unlike Unity, which walks a name containing a slash as a
			// path through parents.
			return Engine.objects.Find(g => g.activeSelf && g.name == name);
		}

		public void SendMessage (string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		public void SendMessage (string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>Calls the method on every MonoBehaviour of this object.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, value))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field, unlike Unity's enabled property, so setting it sends neither
		/// OnEnable nor OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (string methodName) {
			Engine.Call(this, methodName, null);
		}

		/// <summary>Runs the routine to its first yield now, then resumes it in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { owner = this, it = routine };
			Engine.routines.Add(r);
			r.Step();
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Call { owner = this, name = methodName, due = Engine.time + time, rate = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Call { owner = this, name = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll(c => ReferenceEquals(c.owner, this) && c.name == methodName);
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		/// <summary>Moves in local space, as Unity's default.</summary>
		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}

		/// <summary>Turns in local space, as Unity's default.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
