using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Level;

// The scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine stand-in with the game's build list, the example's level scenes and
/// the WWW setting pointed at stubs/server.</summary>
public abstract class Host {
	protected Host () {
		Engine.Reset();
		Engine.Scenes.AddRange(Level.Scenes);
		Engine.BuildScene = Level.Build;
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "stubs", "server")))
			dir = Path.GetDirectoryName(dir);
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "file://" + Path.Combine(dir, "stubs", "server"));
		MatchManager.wingame = MatchManager.lostgame = MatchManager.paused = MatchManager.inside = false;
		SoundController.isplayed = Onoffsound.switching = true;
		MopubAds.interstitialCounter = 0;
	}

	protected static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Run (float seconds) {
		for (int f = 0; f < Math.Round(seconds * 10); f++)
			Engine.Frame(0.1f);
	}

	protected static void Send (Component c, string message, object value = null) {
		c.gameObject.SendMessage(message, value);
	}

	protected static bool Logged (string text) {
		return Engine.Log.Exists(line => line.Contains(text));
	}

	/// <summary>Loads the scene; a level comes with the example's objects, other scenes get a filled MatchManager.</summary>
	protected static MatchManager Manager (string scene) {
		Application.LoadLevel(scene);
		Engine.Frame(0);
		if (!scene.StartsWith("lvl"))
			Fill(Add<MatchManager>("Gamemanager"));
		Engine.Frame(0);
		return GameObject.Find("Gamemanager").GetComponent<MatchManager>();
	}

	protected static carparkcontrol Car () {
		return GameObject.Find("Taxi").GetComponent<carparkcontrol>();
	}
}
