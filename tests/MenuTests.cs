/*
 * Covers the menu-side scripts: boot and loading screens, loading tips, navigation between scenes,
 * sound switches and scene music, help and settings panels, and outside links and mail. Scripts
 * are put on bare objects with Add, their fields are set by hand or with Fill, and they are driven
 * by SendMessage and frames. Scene changes are checked through Application.loadedLevelName, or
 * through Engine.BuildScene, which one test swaps for a list to record every scene that gets
 * built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Level;

public class MenuTests : Host {
	[Fact]
	public void BootLoadsTheMainMenu () {
		Add<PreInit>("PreInit");
		// PreInit hasn't loaded anything after two frames, and has loaded MainMenu by the fourth.
		Run(0.2f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		preload loader = Add<preload>("Loader");
		loader.gui = Add<GUIText>("Percent");
		loader.bars = new SpriteRenderer[5];
		for (int i = 0; i < 5; i++) {
			loader.bars[i] = Add<SpriteRenderer>("Bar");
			loader.bars[i].enabled = false;
		}
		// After 3.5 s the loader has shown 2 of its 5 bars while its label reads "0%"; 6 seconds
		// later its object has been destroyed.
		Run(3.5f);
		Assert.Equal(2, Array.FindAll(loader.bars, b => b.enabled).Length);
		Assert.Equal("0%", loader.gui.text);
		Run(6);
		Assert.True(loader == null);

		// With lvl1 taken out of the scene list, Streaming's label reads "0%" after one frame.
		Engine.Scenes.Remove("lvl1");
		Streaming stream = Add<GUIText>("Stream").gameObject.AddComponent<Streaming>();
		Run(0.1f);
		Assert.Equal("0%", stream.guiText.text);
	}

	/// <summary>
	/// Makes 200 tips, each on a fresh object with its own renderer and text meshes, runs a frame
	/// for each and records both texts as one pair; the count of distinct pairs is how many tip
	/// variants come up.
	/// </summary>
	HashSet<string> Tips () {
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 200; i++) {
			LoadingTip tip = Add<Renderer>("Tip").gameObject.AddComponent<LoadingTip>();
			tip.gameObject.AddComponent<TextMesh>();
			tip.loading2 = Add<TextMesh>("Tip2");
			tip.loading2.gameObject.AddComponent<Renderer>();
			Engine.Frame(0);
			seen.Add(tip.GetComponent<TextMesh>().text + "|" + tip.loading2.text);
		}
		return seen;
	}

	[Fact]
	public void LoadingTipPairsAndRange () {
		// Fresh progress gives 7 distinct pairs; once both cars are unlocked and 15 stars are
		// earned only 3 remain, so some tips depend on progress.
		Assert.Equal(7, Tips().Count);
		PlayerPrefs.SetInt("unlockedOmni", 1);
		PlayerPrefs.SetInt("unlockedSantro", 1);
		PlayerPrefs.SetInt("totalStars", 15);
		Assert.Equal(3, Tips().Count);
	}

	[Fact]
	public void MenuNavigation () {
		MatchManager won = Manager("lvl7");
		Fill(Add<Onoffsound>("Switch"));
		// With an Onoffsound present, winning lvl7 and then going back with fromfirst leaves
		// SoundController.isplayed true.
		Send(won, "gamewin");
		Engine.Frame(0);
		Send(won, "fromfirst");
		Engine.Frame(0);
		Assert.True(SoundController.isplayed);

		List<string> built = new List<string>();
		Engine.BuildScene = built.Add;
		MatchManager menu = Manager("MainMenu");
		// While LevelSelection is missing from the scene list, play stays on MainMenu for a
		// second; once it is added the load happens within 0.4 s.
		Engine.Scenes.Remove("LevelSelection");
		Send(menu, "play");
		Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Scenes.Add("LevelSelection");
		Run(0.4f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// Pairs of a message and the scene it must load, each sent from a freshly loaded Garage.
		string[] moves = { "backToIntro", "MainMenu", "playParking", "LevelSelection", "modeSelect", "LevelSelection", "fromfirst", "LevelSelection" };
		for (int i = 0; i < moves.Length; i += 2) {
			Send(Manager("Garage"), moves[i]);
			Engine.Frame(0);
			Assert.Equal(moves[i + 1], Application.loadedLevelName);
		}

		menu = Manager("MainMenu");
		built.Clear();
		// These four calls reach the recording BuildScene in this order but leave MainMenu as the
		// loaded level; they also destroy the settings screen and the new-car object, log the taxi
		// change and show the score.
		Send(menu, "OpenSettings");
		Send(menu, "OpenGarage");
		SettingsScript settings = Add<SettingsScript>("Settings");
		settings.settingsScreen = Obj("SettingsScreen", true);
		Send(settings, "OpenGarage");
		NewCarScript newCar = Add<NewCarScript>("NewCar");
		Send(newCar, "view");
		Engine.Frame(0);
		Assert.Equal(new[] { "Settings", "Garage", "Garage", "Garage" }, built);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Logged("GA ChangeTaxi"));
		Assert.True(settings.settingsScreen == null);
		Assert.True(newCar == null);
		Assert.True(menu.score.activeSelf);
	}

	[Fact]
	public void SoundSwitches () {
		// SoundOff mutes the listener and shows Off; after the volume is set back to 1, loading
		// MainMenu mutes it again, so the setting carries over to the next scene.
		SoundScript sound = Fill(Add<SoundScript>("Sound"));
		Engine.Frame(0);
		Assert.True(sound.On.activeSelf);
		Send(sound, "SoundOff");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(sound.Off.activeSelf);
		AudioListener.volume = 1;
		Manager("MainMenu");
		Assert.Equal(0, AudioListener.volume);

		SoundController music = Add<AudioSource>("Music").gameObject.AddComponent<SoundController>();
		Onoffsound button = Fill(Add<Onoffsound>("Button"));
		// With the button set to "ON" the music plays; a click stops it, shows the off state and
		// clears the static switching flag, and with "OFF" a click plays it again.
		button.button = "ON";
		Engine.Frame(0);
		Assert.True(music.audio.isPlaying);
		Send(button, "OnMouseDown");
		Engine.Frame(0);
		Assert.False(Onoffsound.switching);
		Assert.True(button.off.activeSelf);
		Assert.False(music.audio.isPlaying);
		button.button = "OFF";
		Send(button, "OnMouseDown");
		Engine.Frame(0);
		Assert.True(music.audio.isPlaying);
		// A win stops the music within two frames.
		MatchManager.wingame = true;
		Engine.Frame(0);
		Engine.Frame(0);
		Assert.False(music.audio.isPlaying);
	}

	[Fact]
	public void MusicSwapsWithTheScene () {
		SoundManager manager = Add<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
		manager.Menu = new AudioClip();
		manager.Ingame = new AudioClip();
		AudioSource source = manager.audio;
		// The menu clip starts at volume 0 and fades to about 0.2 by 1.5 s.
		Engine.Frame(0);
		Assert.Same(manager.Menu, source.clip);
		Assert.True(source.isPlaying);
		Assert.Equal(0, source.volume);
		Run(1.5f);
		Assert.InRange(source.volume, 0.15f, 0.25f);
		// A level switches to the in-game clip and LevelSelection goes back to the menu clip,
		// still playing.
		Manager("lvl3");
		Assert.Same(manager.Ingame, source.clip);
		Manager("LevelSelection");
		Assert.Same(manager.Menu, source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void HelpTutorialAndSharePanels () {
		OpenHelpScreen help = Fill(Add<OpenHelpScreen>("Help"));
		Send(help, "OpenHelp");
		Assert.True(help.HelpScreen.activeSelf);
		Send(help, "CloseHelp");
		Assert.False(help.HelpScreen.activeSelf);
		ModeSelectHelp modes = Fill(Add<ModeSelectHelp>("Modes"));
		modes.Modes.SetActive(true);
		Send(modes, "ToggleHelp");
		Assert.True(modes.Help.activeSelf);
		Assert.False(modes.Modes.activeSelf);
		OpenShare share = Fill(Add<OpenShare>("Share"));
		Send(share, "OpenSh");
		Assert.True(share.SocialPatch.activeSelf);

		// On LevelSelection settingon shows the settings and hides the object named BlackRight,
		// and close brings back the level panel and BlackRight.
		MatchManager select = Manager("LevelSelection");
		GameObject blackRight = Obj("BlackRight", true);
		Obj("BlackLeft", true);
		Send(select, "settingon");
		Assert.True(select.settin.activeSelf);
		Assert.False(blackRight.activeSelf);
		Send(select, "close");
		Assert.True(select.levels.activeSelf);
		Assert.True(blackRight.activeSelf);

		// In a level settingon shows the data panel over the score, and close hides it and shows
		// the pause panel.
		MatchManager level = Manager("lvl2");
		Send(level, "settingon");
		Assert.True(level.data.activeSelf);
		Assert.False(level.score.activeSelf);
		Send(level, "close");
		Assert.False(level.data.activeSelf);
		Assert.True(level.pausepressed.activeSelf);

		// The first lvl1 load shows the help screen at 0.5 s and hides it by 3.5 s; a second load
		// doesn't show it again.
		level = Manager("lvl1");
		Run(0.5f);
		Assert.True(level.helpscreen.activeSelf);
		Run(3);
		Assert.False(level.helpscreen.activeSelf);
		level = Manager("lvl1");
		Run(0.5f);
		Assert.False(level.helpscreen.activeSelf);
	}

	[Fact]
	public void LinksAndMail () {
		MatchManager menu = Manager("MainMenu");
		// Each link message adds a window.open ExternalEval as the very next log line.
		foreach (string link in new[] { "web1", "web2", "web3", "web4", "web5", "web6", "MoreGames", "mironix", "doggear", "doggeary8" }) {
			int before = Engine.Log.Count;
			Send(menu, link);
			Assert.StartsWith("ExternalEval window.open('http", Engine.Log[before]);
		}
		Send(menu, "DisplayAdd");
		Assert.True(Logged("ExternalCall showInterstitial"));
		menu.mail();
		Assert.True(Logged("OpenURL mailto:?body=Hey%21"));

		ExitPause exit = Fill(Add<ExitPause>("ExitPause"));
		Engine.Log.Clear();
		// With no network and an ExitPause present, mail shows the popup and opens no URL.
		Application.internetReachability = NetworkReachability.NotReachable;
		menu.mail();
		Assert.True(exit.popup.activeSelf);
		Assert.False(Logged("OpenURL"));
	}
}
