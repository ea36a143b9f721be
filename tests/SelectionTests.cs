/*
 * Covers the level-selection scripts: level buttons with their stars and unlock keys, page arrows
 * and swiping, the star total and the time-trial gate.
 */
using System;
using UnityEngine;
using Xunit;
using static Level;

public class SelectionTests : Host {
	/// <summary>
	/// Sets up a selectlevel on a renderer object with its level name and unlock key, turns
	/// currentlevel on and runs one frame, so the button reads prefs set before the call.
	/// </summary>
	selectlevel Button (string level) {
		selectlevel button = Fill(Add<Renderer>("Button").gameObject.AddComponent<selectlevel>());
		button.levelname = level;
		button.nextlevel = level + "Unlocked";
		button.currentlevel.SetActive(true);
		Engine.Frame(0);
		return button;
	}

	[Fact]
	public void LevelButtonsShowStarsUnlockAndLoad () {
		// BuildScene is cleared, so loading a scene doesn't create the example's objects.
		Engine.BuildScene = null;
		Manager("LevelSelection");
		// With 2 stars and lvl2 unlocked, the lvl2 button shows star 2 but not star 3, shows
		// nextlvl and hides currentlevel; the lvl10 button shows no nextlvl.
		PlayerPrefs.SetInt("lvl2", 2);
		PlayerPrefs.SetInt("lvl2Unlocked", 1);
		PlayerPrefs.SetInt("lvl10Unlocked", 1);
		Assert.False(Button("lvl10").nextlvl.activeSelf);
		selectlevel button = Button("lvl2");
		Assert.True(button.starno2.activeSelf);
		Assert.False(button.starno3.activeSelf);
		Assert.True(button.nextlvl.activeSelf);
		Assert.False(button.currentlevel.activeSelf);
		// Pressing tints the button and releasing restores white, shows loading, logs a start
		// event and loads lvl2 within 0.2 s.
		Send(button, "OnMouseDown");
		Assert.NotEqual(Color.white, button.renderer.material.color);
		Send(button, "OnMouseUp");
		Assert.Equal(Color.white, button.renderer.material.color);
		Assert.True(button.loading.activeSelf);
		Assert.True(Logged("GA Startlvl2"));
		Run(0.2f);
		Assert.Equal("lvl2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPagesArrowsAndSwipe () {
		// nextpage of 1 opens on the later page: after 6 s the panel sits near -19.3 with only the
		// left arrow; onPrevArrow slides it back to -3.65 and shows the right arrow.
		PlayerPrefs.SetInt("nextpage", 1);
		ShowUnlockedlevels pages = Fill(Add<ShowUnlockedlevels>("Pages"));
		Transform panel = pages.levelPanel.transform;
		Run(6);
		Assert.True(pages.leftBtn.activeSelf);
		Assert.False(pages.rightBtn.activeSelf);
		Assert.Equal(-19.3, panel.localPosition.x, 0.1);
		Send(pages, "onPrevArrow");
		Run(6);
		Assert.True(pages.rightBtn.activeSelf);
		Assert.Equal(-3.65, panel.localPosition.x, 0.1);

		// A direction of -1 moves the panel by a fixed step to a world x of -21.65.
		ClickRight click = Add<ClickRight>("Right");
		click.levels = panel;
		click.direction = -1;
		Send(click, "OnMouseDown");
		Assert.Equal(-21.65, panel.position.x, 0.1);

		PanelSwipe swipe = Add<PanelSwipe>("Swipe");
		// One 50-pixel swipe over a single 0.1 s frame moves the object to x of 5.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(50, 0) } };
		Engine.Frame(0.1f);
		Assert.Equal(5, swipe.transform.position.x, 0.001);
	}

	[Fact]
	public void StarTotalAndTimeTrialGate () {
		foreach (int total in new[] { 7, 34, 35 }) {
			for (int i = 1; i <= 20; i++)
				PlayerPrefs.SetInt("lvl" + i, Math.Clamp(total - 3 * (i - 1), 0, 3));
			MatchManager select = Manager("LevelSelection");
			StarDisplay stars = Add<TextMesh>("TotalStars").gameObject.AddComponent<StarDisplay>();
			TimeTrialButton trial = Add<TimeTrialButton>("TimeTrial");
			Engine.Frame(0);
			// The total is shown in two digits ("07"), and the trial button is hidden and
			// playTrial loads lvl21 only from 35 stars.
			Assert.Equal(total.ToString("00"), stars.GetComponent<TextMesh>().text);
			Assert.Equal(total < 35, trial.gameObject.activeSelf);
			Send(select, "playTrial");
			Engine.Frame(0);
			Assert.Equal(total < 35 ? "LevelSelection" : "lvl21", Application.loadedLevelName);
		}
	}
}
