// The start: does the host's part that Unity does for one level scene (lvl1 to lvl20): the build list, the scene's
// objects with their fields set, frames, a key press and the taxi's moves (there is no physics); then prints the
// outcome that the scripts recorded.
using System;
using System.Reflection;
using UnityEngine;

public static class Level {
	public static readonly string[] Scenes = { "Init", "MainMenu", "LevelSelection", "lvl1", "lvl2", "lvl3", "lvl4", "lvl5", "lvl6", "lvl7", "lvl8", "lvl9", "lvl10",
		"lvl11", "lvl12", "lvl13", "lvl14", "lvl15", "lvl16", "lvl17", "lvl18", "lvl19", "lvl20", "lvl21", "Garage", "Settings" };

	public static GameObject Obj (string name, bool active = false) {
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	/// <summary>Sets each GameObject field of the script to a new inactive object named after it, as a scene would.</summary>
	public static T Fill<T> (T script) {
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GameObject))
				f.SetValue(script, Obj(f.Name));
		return script;
	}

	static SpriteRenderer Bar (string name, bool shown) {
		SpriteRenderer bar = new GameObject(name).AddComponent<SpriteRenderer>();
		bar.enabled = shown;
		return bar;
	}

	/// <summary>Builds a level scene's objects, as its scene file would; other scenes get none.</summary>
	public static void Build (string scene) {
		if (!scene.StartsWith("lvl"))
			return;
		GameObject manager = new GameObject("Gamemanager");
		MatchManager match = manager.AddComponent<MatchManager>();
		ScoreManager score = manager.AddComponent<ScoreManager>();
		match.level = scene;
		match.mobile = score;
		Fill(match);
		match.hudcam.SetActive(true);
		match.score.SetActive(true);
		match.SetON.SetActive(true);
		score.levelname = scene + "BestScore";
		score.levelstar = scene;
		score.levellock = "lvl" + (int.Parse(scene.Substring(3)) + 1) + "Unlocked";
		Fill(score);

		GameObject spot = new GameObject("ParkingSpot");
		spot.tag = "park";
		spot.AddComponent<Collider>().size = new Vector3(4, 0.2f, 6);

		GameObject taxi = new GameObject("Taxi");
		taxi.AddComponent<CarSelection>();
		carparkcontrol control = taxi.AddComponent<carparkcontrol>();
		taxi.AddComponent<AxisCarController>();
		control.mcc = taxi.AddComponent<MobileCarController>();
		control.force = taxi.AddComponent<AerodynamicResistance>();
		control.wheel1 = new GameObject("Wheel1").AddComponent<busstopcntrl>();
		control.wheel2 = new GameObject("Wheel2").AddComponent<busstopcntrl1>();
		control.wheel3 = new GameObject("Wheel3").AddComponent<busstopcntrl2>();
		control.wheel4 = new GameObject("Wheel4").AddComponent<busstopcntrl3>();
		control.score = score;
		control.timed = new GameObject("Clock").AddComponent<GUIText>();
		control.healthbar1 = Bar("Health1", true);
		control.healthbar2 = Bar("Health2", false);
		control.healthbar3 = Bar("Health3", false);
		control.area = Obj("Area");
		Place(new Vector3(0, 1, -30));
	}

	/// <summary>Moves the taxi and its four wheel probes, which have no parent here.</summary>
	public static void Place (Vector3 position) {
		GameObject.Find("Taxi").transform.position = position;
		for (int i = 0; i < 4; i++)
			GameObject.Find("Wheel" + (i + 1)).transform.position = position + new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2);
	}

	static void Main (string[] args) {
		string scene = args.Length > 0 ? args[0] : "lvl1";
		Screen.width = 1280;
		Screen.height = 768;
		Engine.Scenes.AddRange(Scenes);
		Engine.BuildScene = Build;
		Application.LoadLevel(scene);
		Engine.Frame(0);
		Input.anyKey = Input.anyKeyDown = true;
		Engine.Frame(0.1f);
		Input.anyKey = false;
		for (int f = 1; f <= 40; f++) {
			Place(new Vector3(0, 1, -30 + f * 0.5f));
			Engine.Frame(0.1f);
		}
		Place(Vector3.up);
		for (int f = 0; f < 3000 && !MatchManager.wingame && !MatchManager.lostgame; f++)
			Engine.Frame(0.1f);

		carparkcontrol control = GameObject.Find("Taxi").GetComponent<carparkcontrol>();
		ScoreManager score = GameObject.Find("Gamemanager").GetComponent<ScoreManager>();
		Console.WriteLine();
		Console.WriteLine(scene + (MatchManager.wingame ? " won" : MatchManager.lostgame ? " lost: " + control.res : " not finished"));
		Console.WriteLine("score " + ScoreManager.finalscore + ", stars " + ScoreManager.stars + ", time left " + carparkcontrol.time / 60 + ":" + (carparkcontrol.time % 60).ToString("00"));
		foreach (string key in new[] { score.levelname, score.levelstar, "totalStars", score.levellock })
			Console.WriteLine("PlayerPrefs " + key + " = " + PlayerPrefs.GetInt(key));
	}
}
