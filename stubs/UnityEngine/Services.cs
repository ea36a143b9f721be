// Stand-in for the Unity engine, not Unity itself: application, scenes, preferences, input, time, logging and WWW.
// The page or browser is the host: what would be opened or called is logged (Engine.Log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string loadedLevelName = "";
		public static int loadedLevel;
		/// <summary>Host-set; reachable by default.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		static void Queue (string name, bool additive) {
			if (Engine.Scenes.Contains(name))
				Engine.loads.Add(new KeyValuePair<string, bool>(name, additive));
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Loads at the end of the frame, destroying every object not kept by DontDestroyOnLoad.</summary>
		public static void LoadLevel (string name) {
			Queue(name, false);
		}

		public static void LoadLevel (int index) {
			Queue(index >= 0 && index < Engine.Scenes.Count ? Engine.Scenes[index] : "#" + index, false);
		}

		public static void LoadLevelAdditive (string name) {
			Queue(name, true);
		}

		public static bool CanStreamedLevelBeLoaded (string levelName) {
			return Engine.Scenes.Contains(levelName);
		}

		/// <summary>Everything is local: 1 for a scene in the build list.</summary>
		public static float GetStreamProgressForLevel (string levelName) {
			return Engine.Scenes.Contains(levelName) ? 1 : 0;
		}

		public static void OpenURL (string url) {
			Debug.Log("OpenURL " + url);
		}

		/// <summary>
		/// Only the function name is logged and args are ignored, unlike Unity, which calls that
		/// function in the web page with the given arguments.
		/// </summary>
		public static void ExternalCall (string functionName, params object[] args) {
			Debug.Log("ExternalCall " + functionName);
		}

		public static void ExternalEval (string script) {
			Debug.Log("ExternalEval " + script);
		}
	}

	/// <summary>In memory.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) {
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0) {
			object v;
			return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll () { prefs.Clear(); }
		/// <summary>
		/// Save does nothing in this stub, unlike Unity, which writes the preferences to disk; here
		/// they last only for the run, and Engine.Reset clears them through DeleteAll.
		/// </summary>
		public static void Save () { }
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Host-set. anyKeyDown and keysUp hold for one frame.</summary>
	public static class Input {
		public static bool anyKey, anyKeyDown, multiTouchEnabled;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }

		public static float GetAxisRaw (string axisName) {
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>The frame's seconds, scaled by timeScale.</summary>
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1280, height = 768;
	}

	public static class QualitySettings {
		public static int masterTextureLimit;
	}

	public static class Resources {
		/// <summary>
		/// Nothing is unloaded and nothing is returned in this stub, unlike Unity, which frees
		/// unreferenced assets and returns an operation that can be waited on.
		/// </summary>
		public static void UnloadUnusedAssets () { }
	}

	public static class Debug {
		public static void Log (object message) {
			string text = message == null ? "Null" : message.ToString();
			Engine.Log.Add(text);
			Console.WriteLine(text);
		}

		public static void LogError (object message) {
			Log("Error: " + message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}
	}

	/// <summary>Fetches at once: http(s) with a short timeout, file:// from disk. The environment variable
	/// WWW_BASE_URL (an http address or a file:// folder) replaces the scheme and host of every requested URL.</summary>
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string url, text, error;
		public byte[] bytes;
		public bool isDone = true;

		public WWW (string url) : this(url, null) { }

		/// <summary>With postData, a POST.</summary>
		public WWW (string url, byte[] postData) {
			this.url = url;
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			try {
				string target = string.IsNullOrEmpty(baseUrl) ? url : baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
				if (target.StartsWith("file://")) {
					bytes = File.ReadAllBytes(new Uri(target.Split('?')[0]).LocalPath);
				} else {
					HttpResponseMessage response = postData == null ? client.GetAsync(target).Result : client.PostAsync(target, new ByteArrayContent(postData)).Result;
					if (response.IsSuccessStatusCode)
						bytes = response.Content.ReadAsByteArrayAsync().Result;
					else
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				text = Encoding.UTF8.GetString(bytes ?? new byte[0]);
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		public Texture texture { get { return bytes == null ? null : new Texture { name = url }; } }

		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode(s);
		}
	}
}
