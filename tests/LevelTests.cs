using System.Reflection;
using UnityEngine;
using Xunit;
using static Level;

public class LevelTests : Host {
	/// <summary>
	/// Raises the key flags for one zero-time frame; in these tests this is what starts the level
	/// clock, since it stays at 90 without a press and drops after one.
	/// </summary>
	static void Press () {
		Input.anyKey = Input.anyKeyDown = true;
		Engine.Frame(0);
		Input.anyKey = false;
	}

	/// <summary>
	/// Delivers the collision directly to the car, without physics, so each call is one hit against
	/// a fresh object tagged Obstacles.
	/// </summary>
	static void Hit (carparkcontrol car) {
		car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Wall") { tag = "Obstacles" } });
	}

	/// <summary>
	/// Sets the static clock and renders a zero-time frame, so the label can be checked at an exact
	/// second without running the countdown.
	/// </summary>
	static void Clock (carparkcontrol car, int time, string text, Color color) {
		carparkcontrol.time = time;
		Engine.Frame(0);
		Assert.Equal(text, car.timed.text);
		Assert.Equal(color, car.timed.color);
	}

	[Fact]
	public void LevelClockCountsDownShowsMinutesAndTimesOut () {
		Manager("lvl2");
		carparkcontrol car = Car();
		// Two seconds is 20 frames; with no key pressed the clock holds at 90, and loading lvl2
		// has already stored 2 as LastPlayed.
		Run(2);
		Assert.Equal(90, carparkcontrol.time);
		Assert.Equal(2, PlayerPrefs.GetInt("LastPlayed"));
		Press();
		Run(3);
		Assert.Equal(87, carparkcontrol.time);
		// Pins the format as minutes, a colon and two-digit seconds (65 gives "1:05"), white down
		// to 11 and red from 10 down.
		Clock(car, 65, "1:05", Color.white);
		Clock(car, 11, "0:11", Color.white);
		Clock(car, 10, "0:10", Color.red);
		Clock(car, 1, "0:01", Color.red);
		// From 1 second, two more seconds must end the level as "Time Out" and show the lost
		// panel.
		Run(2);
		Assert.True(MatchManager.lostgame);
		Assert.Equal("Time Out", car.res);
		Assert.True(GameObject.Find("Gamemanager").GetComponent<MatchManager>().lost.activeSelf);

		// The same press and 3 seconds on lvl1 end at 45, not 87, so the starting time depends on
		// the level.
		Manager("lvl1");
		Press();
		Run(3);
		Assert.Equal(45, carparkcontrol.time);
	}

	[Fact]
	public void DamageStepsWithGraceAndLosesOnTheThirdHit () {
		Manager("lvl2");
		carparkcontrol car = Car();
		// The first hit swaps health bar 1 for bar 2.
		Hit(car);
		Assert.False(car.healthbar1.enabled);
		Assert.True(car.healthbar2.enabled);
		// A second hit straight after the first leaves healthCount at 1, so there is a grace
		// period after each counted hit.
		Hit(car);
		Assert.Equal(1, carparkcontrol.healthCount);
		// 3.1 s is 31 frames, enough to outlast the grace period so the next hit counts.
		Run(3.1f);
		Hit(car);
		Assert.True(car.healthbar3.enabled);
		Run(3.1f);
		Hit(car);
		Assert.False(car.healthbar3.enabled);
		// The third counted hit clears bar 3, and the level is lost about a second later with the
		// reason "Damage".
		Run(1.1f);
		Assert.True(MatchManager.lostgame);
		Assert.Equal("Damage", car.res);

		// On lvl1 and lvl21 a hit leaves healthCount at 0.
		foreach (string level in new[] { "lvl1", "lvl21" }) {
			Manager(level);
			Hit(Car());
			Assert.Equal(0, carparkcontrol.healthCount);
		}
	}

	[Fact]
	public void ParkingWinsAndStoresScoreStarsAndUnlock () {
		Manager("lvl2");
		carparkcontrol car = Car();
		GameObject reached = new GameObject("Reached") { tag = "reached" };
		reached.transform.position = new Vector3(50, 0, 50);
		Collider gate = reached.AddComponent<Collider>();
		// Staying in a trigger tagged reached shows the parking-area marker, and leaving it hides
		// the marker again.
		car.gameObject.SendMessage("OnTriggerStay", gate);
		Assert.True(car.area.activeSelf);
		car.gameObject.SendMessage("OnTriggerExit", gate);
		Assert.False(car.area.activeSelf);

		// With dragForce at 6 no win comes even after 8 seconds; once it is set to 0 the win
		// arrives within a second.
		car.force.dragForce = 6;
		Level.Place(Vector3.up);
		Run(8);
		Assert.False(MatchManager.wingame);
		car.force.dragForce = 0;
		Run(1);
		Assert.True(MatchManager.wingame);
		// The win stores the best score, 3 stars for lvl2, a star total of 3, the lvl3 unlock and
		// the ratecounter key.
		Assert.Equal(12000, PlayerPrefs.GetInt("lvl2BestScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl2"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvl3Unlocked"));
		Assert.True(PlayerPrefs.HasKey("ratecounter"));
	}

	[Fact]
	public void StarThresholdsKeepTheBest () {
		Manager("lvl2");
		ScoreManager score = GameObject.Find("Gamemanager").GetComponent<ScoreManager>();
		carparkcontrol.totalTime = 600;
		// lvl2: 3 stars from 11780 and 2 from 5890; the score halves per hit taken.
		int[,] cases = { { 11, 0, 3 }, { 12, 0, 2 }, { 11, 1, 2 }, { 12, 1, 1 } };
		for (int i = 0; i < 4; i++) {
			carparkcontrol.time = 600 - cases[i, 0];
			carparkcontrol.healthCount = cases[i, 1];
			score.Scoremanager(2);
			Assert.Equal(cases[i, 2], ScoreManager.stars);
		}
		// The later, worse rows don't lower the stored best score or star count, so both values
		// only rise.
		Assert.Equal(11780, PlayerPrefs.GetInt("lvl2BestScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl2"));
	}

	[Fact]
	public void WinScreenUnlocksCarsInOrder () {
		SoundManager music = Add<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
		MatchManager level = Manager("lvl5");
		PlayerPrefs.SetInt("totalStars", 20);
		Send(level, "gamewin");
		Assert.True(MatchManager.wingame);
		Assert.True(level.win.activeSelf);
		Assert.False(level.hudcam.activeSelf);
		Assert.True(level.newCar.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedOmni"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedSantro"));
		Assert.Equal(1, PlayerPrefs.GetInt("nextpage"));
		Assert.False(music.audio.isPlaying);
		Send(level, "gamewin");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedSantro"));
	}

	[Fact]
	public void LoseScreenCountsAnInterstitial () {
		PlayerPrefs.SetInt("InterstitFreq", 3);
		MatchManager level = Manager("lvl2");
		Send(level, "gamelost");
		Assert.True(MatchManager.lostgame);
		Assert.True(level.lost.activeSelf);
		Assert.False(level.hudcam.activeSelf);
		Assert.Equal(1, MopubAds.interstitialCounter);
		Assert.True(MatchManager.inside);
		Assert.False(SoundController.isplayed);
	}

	[Fact]
	public void PauseAndEndOfLevelButtons () {
		SoundManager music = Add<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
		MatchManager level = Manager("lvl2");
		// Pause stops time and lowers the music to 0.4; resume restores both and hides the
		// pausepressed panel.
		Send(level, "pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.4f, music.audio.volume);
		Send(level, "resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, music.audio.volume);
		Assert.False(level.pausepressed.activeSelf);
		// Only losing focus pauses; regaining focus doesn't.
		level.gameObject.SendMessage("OnApplicationFocus", true);
		Assert.False(MatchManager.paused);
		level.gameObject.SendMessage("OnApplicationFocus", false);
		Assert.True(MatchManager.paused);
		Send(level, "close");
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.hudcam.activeSelf);

		// After retry and one frame lvl2 has been reloaded: the old manager compares equal to null
		// and the music pitch is 1.
		Send(level, "retry");
		Engine.Frame(0);
		Assert.True(level == null);
		Assert.Equal(1, music.audio.pitch);
		Assert.Equal("lvl2", Application.loadedLevelName);
		// nextlevel works from levelIndex, so it is set to the loaded index first; from lvl2 it
		// loads lvl3.
		carparkcontrol.levelIndex = Application.loadedLevel;
		Send(Manager("lvl2"), "nextlevel");
		Engine.Frame(0);
		Assert.Equal("lvl3", Application.loadedLevelName);
		Send(Manager("lvl2"), "levelselect");
		Engine.Frame(0);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// On lvl10 nextlevel shows the game-completed panel instead of loading, and releasing P
		// then leads to LevelSelection; two frames are run before the scene is checked.
		level = Manager("lvl10");
		Send(level, "nextlevel");
		Assert.True(level.gamecompleted.activeSelf);
		Input.keysUp.Add(KeyCode.P);
		Engine.Frame(0);
		Engine.Frame(0);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// On the lost screen T reloads the level and L goes to LevelSelection.
		foreach (KeyCode key in new[] { KeyCode.T, KeyCode.L }) {
			Send(Manager("lvl2"), "gamelost");
			Input.keysUp.Add(key);
			Engine.Frame(0);
			Engine.Frame(0);
			Assert.Equal(key == KeyCode.T ? "lvl2" : "LevelSelection", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TimeTrialSpotsInOrder () {
		Manager("lvl21");
		carparkcontrol car = Car();
		// Builds 11 spots and 11 arrows with only index 0 active, plus 10 timers, all in place of
		// the scene's own.
		car.timeTrialParkingSpots = new GameObject[11];
		for (int i = 0; i < 11; i++)
			car.timeTrialParkingSpots[i] = Obj("Spot" + i, i == 0);
		car.ds = Add<DirectionScript>("Arrows");
		car.ds.arrows = new GameObject[11];
		for (int i = 0; i < 11; i++)
			car.ds.arrows[i] = Obj("Arrow" + i, i == 0);
		car.timers = Add<TimerScript>("Timers");
		car.timers.timers = new GameObject[10];
		for (int i = 0; i < 10; i++)
			car.timers.timers[i] = Obj("Timer" + i);
		Level.Place(Vector3.up);
		// Once placed, after 6.5 s the car has moved to spot 1: arrow and spot 1 are active, arrow
		// 0 is hidden and timer 0 is shown.
		Run(6.5f);
		Assert.Equal(1, car.timeTrialSpotNo);
		Assert.True(car.ds.arrows[1].activeSelf);
		Assert.False(car.ds.arrows[0].activeSelf);
		Assert.True(car.timers.timers[0].activeSelf);
		Assert.True(car.timeTrialParkingSpots[1].activeSelf);
		Run(1);
		Assert.Equal(1, car.timeTrialSpotNo);
		// At the starting heading a further second doesn't advance the spot; turning to 270, the
		// heading wanted for spot 1 in TimeTrialHeadings, does.
		car.transform.eulerAngles = new Vector3(0, 270, 0);
		Run(1);
		Assert.Equal(2, car.timeTrialSpotNo);

		TimeCollider pickup = Add<TimeCollider>("Pickup");
		// A pickup with n of 2 spins and bobs, so after 0.5 s its yaw and height fall in these
		// bands; entering it sets time to 80, turns timemode on and hides the pickup.
		pickup.n = 2;
		Run(0.5f);
		Assert.InRange(pickup.transform.eulerAngles.y, 100, 190);
		Assert.InRange(pickup.transform.position.y, 0.3f, 0.5f);
		pickup.gameObject.SendMessage("OnTriggerEnter");
		Assert.Equal(80, carparkcontrol.time);
		Assert.True(carparkcontrol.timemode);
		Assert.False(pickup.gameObject.activeSelf);

		// resetter steps back one spot, from 8 to 7, activates spot 7, clears the earlier active
		// spot 2 and moves the car to x of -523.
		car.timeTrialSpotNo = 8;
		Send(car, "resetter");
		Assert.Equal(7, car.timeTrialSpotNo);
		Assert.True(car.timeTrialParkingSpots[7].activeSelf);
		Assert.False(car.timeTrialParkingSpots[2].activeSelf);
		Assert.Equal(-523, car.transform.position.x);

		Level.Place(Vector3.up);
		// Spot 10 is the last one, and its wanted heading is 90; parking there wins, and no
		// "lvl21Win" line is expected in the log even 1.5 s later.
		car.timeTrialSpotNo = 10;
		car.transform.eulerAngles = new Vector3(0, 90, 0);
		Run(1);
		Assert.True(MatchManager.wingame);
		Run(1.5f);
		Assert.False(Logged("lvl21Win"));
	}

	[Fact]
	public void TimeTrialHeadings () {
		Manager("lvl21");
		carparkcontrol car = Car();
		MethodInfo check = typeof(carparkcontrol).GetMethod("isReverseParked", BindingFlags.Instance | BindingFlags.NonPublic);
		int[] wanted = { -1, 270, 90, 270, 180, 270, 180, 180, 270, 90, 90 };
		for (int spot = 0; spot < 11; spot++)
			foreach (int heading in new[] { 90, 180, 270, 251, 249 }) {
				car.timeTrialSpotNo = spot;
				car.transform.eulerAngles = new Vector3(0, heading, 0);
				bool near = heading > wanted[spot] - 20 && heading < wanted[spot] + 20;
				Assert.Equal(spot == 0 || near, (bool)check.Invoke(car, null));
			}
	}
}
