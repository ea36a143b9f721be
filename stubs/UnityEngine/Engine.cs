// Stand-in for the Unity engine, not Unity itself: Engine is the host's side of it. A host builds objects, then calls
// Frame, which does the engine's part: Awake, OnEnable and Start for new components, Update, Invoke, coroutines,
// and at the end of the frame pending Destroys and scene loads. No rendering, no physics simulation, no audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Scene names in build order (host-set).</summary>
		public static List<string> Scenes = new List<string>();
		/// <summary>Builds a scene's objects when it loads; scenes are not files here.</summary>
		public static Action<string> BuildScene;
		/// <summary>All that was logged, opened or called, in order.</summary>
		public static List<string> Log = new List<string>();
		internal static int frame;
		internal static double time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> toAwake = new List<MonoBehaviour>(), toStart = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
		public static void Frame (float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			Wake();
			foreach (MonoBehaviour mb in toStart.ToArray())
				if (mb.enabled && mb.gameObject.activeSelf) {
					toStart.Remove(mb);
					mb.started = true;
					Call(mb, "Start", null);
				}
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.started && mb.enabled && g.activeSelf && !mb.destroyed)
						Call(mb, "Update", null);
				}
			foreach (Call c in invokes.ToArray())
				if (invokes.Contains(c) && c.due <= time + 1e-4) {
					if (c.rate < 0)
						invokes.Remove(c);
					else
						c.due += c.rate;
					Call(c.owner, c.name, null);
				}
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && r.Ready())
					r.Step();
			foreach (Object o in toDestroy.ToArray())
				Kill(o);
			toDestroy.Clear();
			while (loads.Count > 0) {
				KeyValuePair<string, bool> load = loads[0];
				loads.RemoveAt(0);
				Load(load.Key, load.Value);
			}
			Input.anyKeyDown = false;
			Input.keysUp.Clear();
		}

		/// <summary>Clears every object, PlayerPrefs, Time, Input, Screen and the scene state, as a new run.</summary>
		public static void Reset () {
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			toDestroy.Clear();
			loads.Clear();
			Log.Clear();
			Scenes.Clear();
			BuildScene = null;
			frame = 0;
			time = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.anyKey = Input.anyKeyDown = false;
			Input.keysUp.Clear();
			Input.axes.Clear();
			Input.touches = new Touch[0];
			Screen.width = 1280;
			Screen.height = 768;
			AudioListener.volume = 1;
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		static void Wake () {
			foreach (MonoBehaviour mb in toAwake.ToArray())
				if (mb.gameObject.activeSelf && toAwake.Remove(mb)) {
					mb.awoken = true;
					Call(mb, "Awake", null);
					if (mb.enabled && mb.gameObject.activeSelf)
						Call(mb, "OnEnable", null);
					toStart.Add(mb);
				}
		}

		static void Load (string name, bool additive) {
			int index = Scenes.IndexOf(name);
			if (!additive) {
				foreach (GameObject g in objects.ToArray())
					if (!g.kept)
						Kill(g);
				Application.loadedLevelName = name;
				Application.loadedLevel = index;
			}
			if (BuildScene != null)
				BuildScene(name);
			Wake();
			if (!additive)
				foreach (GameObject g in objects.ToArray())
					if (g.activeSelf)
						g.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Kill (Object o) {
			GameObject g = o as GameObject;
			if (g != null) {
				objects.Remove(g);
				foreach (Component c in g.components.ToArray())
					Kill(c);
			} else {
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => ReferenceEquals(r.owner, c));
				invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
				toAwake.Remove(c as MonoBehaviour);
				toStart.Remove(c as MonoBehaviour);
			}
			o.destroyed = true;
		}

		/// <summary>Calls the named method, public or private, with arg when it takes one; an IEnumerator it returns
		/// runs as a coroutine. Returns false when the behaviour has no such method.</summary>
		internal static bool Call (MonoBehaviour mb, string name, object arg) {
			string key = mb.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name);
				methods[key] = m;
			}
			if (m == null)
				return false;
			object result = null;
			try {
				result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null)
				mb.StartCoroutine(routine);
			return true;
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator it;
		public int frame;
		object wait;
		double until;

		public bool Ready () {
			if (wait is WaitForSeconds)
				return Engine.time >= until - 1e-4;
			return !(wait is WWW) || ((WWW)wait).isDone;
		}

		public void Step () {
			frame = Engine.frame;
			if (!it.MoveNext()) {
				Engine.routines.Remove(this);
				return;
			}
			wait = it.Current;
			if (wait is WaitForSeconds)
				until = Engine.time + ((WaitForSeconds)wait).seconds;
		}
	}

	class Call {
		public MonoBehaviour owner;
		public string name;
		public double due;
		public float rate;
	}
}
