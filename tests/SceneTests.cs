/*
 * Checks scripts used inside scenes on hand-built objects: steering-wheel turning, HUD dragging
 * and layout, a camera preset, screen fitting and aspect detection, pedal ratios and timed scene
 * effects. Most tests need no scene list; one swaps BuildScene so a loaded level gets a
 * ResolutionCheck.
 */
using System;
using UnityEngine;
using Xunit;
using static Level;

public class SceneTests : Host {
	[Fact]
	public void SteeringWheelFollowsTheCar () {
		Add<Camera>("HUDCam");
		GameObject taxi = new GameObject("Taxi");
		taxi.AddComponent<CarSelection>();
		AxisCarController axis = taxi.AddComponent<AxisCarController>();
		// turnAngle is static and Host doesn't reset it, so it is cleared here.
		steer.turnAngle = 0;
		steer wheel = Add<steer>("Wheel");
		steering hud = Add<steering>("HudWheel");
		hud.myTransform = hud.transform;
		hud.steer = axis;
		// Full right input for 0.5 s turns the wheel to 310 (-50 degrees) and the HUD wheel to 319
		// (-41). After 2 s with no input the HUD is back at exactly 0 and the wheel within 0.1
		// degrees of 0, where the Math.Min with 360 minus the angle counts 359.95 as near 0 too.
		Input.axes["Horizontal"] = 1;
		Run(0.5f);
		Assert.Equal(310, wheel.transform.eulerAngles.z, 0.01);
		Assert.Equal(319, hud.transform.eulerAngles.z, 0.01);
		Input.axes["Horizontal"] = 0;
		Run(2);
		Assert.Equal(0, hud.transform.eulerAngles.z);
		Assert.InRange(Math.Min(wheel.transform.eulerAngles.z, 360 - wheel.transform.eulerAngles.z), 0, 0.1f);
	}

	[Fact]
	public void HudLayoutDragAndRevert () {
		UIController ui = Add<UIController>("UI");
		ui.SetColor = Add<TextMesh>("Label");
		ui.throttle = new GameObject("Throttle").transform;
		ui.brake = new GameObject("Brake").transform;
		ui.wheel = new GameObject("Wheel").transform;
		UIDragger drag = Add<UIDragger>("Dragger");
		drag.UIC = ui;
		drag.HUDCAM = Add<Camera>("HUDCAM");
		// SetUI turns editing on, shown by a red label; a drag far off screen is then clamped to
		// 95% of 1280 by 768/2.4, the point (1216, 320) in HUDCAM space.
		Send(ui, "SetUI");
		Assert.Equal(Color.red, ui.SetColor.color);
		Input.mousePosition = new Vector3(2000, 2000, 0);
		Send(drag, "OnMouseDrag");
		Vector3 corner = drag.HUDCAM.ScreenToWorldPoint(new Vector3(1280 * 0.95f, 768 / 2.4f, 1));
		Assert.Equal(corner, drag.transform.position);
		// A second SetUI turns editing off, shown by white, and a drag no longer moves the
		// control.
		Send(ui, "SetUI");
		Assert.Equal(Color.white, ui.SetColor.color);
		Input.mousePosition = new Vector3(100, 100, 0);
		Send(drag, "OnMouseDrag");
		Assert.Equal(corner, drag.transform.position);
		Send(ui, "RevertUI");
		Assert.Equal(new Vector3(-8.5f, -4, 1), ui.throttle.localPosition);
	}

	[Fact]
	public void CameraPresetSavesAndRestores () {
		// ResetCam applies 22, 9, 0 and -6; after ChangeDefault it restores the values saved at
		// that moment instead.
		SetCustomCam preset = Add<SetCustomCam>("Preset");
		CarCameras cam = preset.MainCamera = Add<CarCameras>("Camera");
		Send(preset, "ResetCam");
		Assert.Equal(new[] { 22f, 9, 0, -6 }, new[] { cam.distance, cam.height, cam.yawAngle, cam.pitchAngle });
		cam.distance = 30;
		cam.height = 12;
		cam.yawAngle = 45;
		cam.pitchAngle = 3;
		Send(preset, "ChangeDefault");
		cam.distance = cam.height = cam.yawAngle = cam.pitchAngle = 1;
		Send(preset, "ResetCam");
		Assert.Equal(new[] { 30f, 12, 45, 3 }, new[] { cam.distance, cam.height, cam.yawAngle, cam.pitchAngle });
	}

	[Fact]
	public void ScreenFitAndAspectChecks () {
		// At width 1024 the camera is letterboxed to 0.8 of the height at y 0.1.
		Screen.width = 1024;
		Resolution fit = Add<Camera>("Main").gameObject.AddComponent<Resolution>();
		Engine.Frame(0);
		Assert.Equal(0.8f, fit.camera.rect.height, 0.001);
		Assert.Equal(0.1f, fit.camera.rect.y, 0.001);
		Screen.width = 1280;
		Screen.height = 720;
		// At 1280 by 720 the rect is 0.9375 wide at x 0.03125, leaving 0.03125 on each side.
		fit.changeres();
		Assert.Equal(0.9375f, fit.camera.rect.width, 0.001);
		Assert.Equal(0.03125f, fit.camera.rect.x, 0.001);

		// A ResolutionCheck built into lvl2 scales the root on x by 16/9 divided by 1.25, about
		// 1.422.
		Engine.BuildScene = scene => new GameObject("MainResolutionObject").AddComponent<ResolutionCheck>();
		Application.LoadLevel("lvl2");
		Engine.Frame(0);
		Engine.Frame(0);
		Transform root = GameObject.Find("MainResolutionObject").transform;
		Assert.Equal(16 / 9f / 1.25f, root.localScale.x, 0.001);

		// Triples of name, width and height. Each must make its RunningX method true and set
		// RunningRes, and RunningTab is true only for the first four rows (i below 12); the root's
		// scale stays as it was.
		string[] checks = { "Tab", "1024", "600", "16x10", "1280", "800", "16x9", "1280", "720", "15x9", "1280", "768", "4x3", "1024", "768", "3x2", "960", "640" };
		for (int i = 0; i < checks.Length; i += 3) {
			Screen.width = int.Parse(checks[i + 1]);
			Screen.height = int.Parse(checks[i + 2]);
			ResolutionCheck check = Add<ResolutionCheck>("Check");
			Engine.Frame(0);
			Assert.True((bool)typeof(ResolutionCheck).GetMethod("Running" + checks[i]).Invoke(check, null));
			Assert.Equal(checks[i], check.RunningRes);
			Assert.Equal(i < 12, check.RunningTab());
		}
		Assert.Equal(16 / 9f / 1.25f, root.localScale.x, 0.001);

		// The ratios come out as width over 787, so 1574 gives 2, and the height gives 2 as well.
		Screen.width = 1574;
		Screen.height = 944;
		PadleControls pedals = Add<PadleControls>("Pedals");
		Engine.Frame(0);
		Assert.Equal(new[] { 2f, 2 }, new[] { pedals.Xratio, pedals.Yratio });
		Screen.width = 1280;
		pedals = Add<PadleControls>("Pedals");
		Engine.Frame(0);
		Assert.Equal(1280 / 787f, pedals.Xratio);
	}

	[Fact]
	public void SceneEffects () {
		LightsScript lights = Add<LightsScript>("Lights");
		GameObject blink = Obj("Blink", true), flicker = Obj("Flicker", true);
		lights.blinkList = new[] { blink };
		lights.flickerList = new[] { flicker };
		PointToEnd pointer = Add<PointToEnd>("Pointer");
		pointer.end = new GameObject("End").transform;
		pointer.end.position = new Vector3(10, 0, 0);
		dropdownlist drop = Add<dropdownlist>("Drop");
		drop.endPoint = pointer.end;
		Tempdisabledamage temp = Add<Tempdisabledamage>("Temp");
		// After a first 0.1 s frame both light lists are off and the pointer faces the end point
		// along +x, a yaw of 90.
		Engine.Frame(0.1f);
		Assert.False(blink.activeSelf);
		Assert.False(flicker.activeSelf);
		Assert.Equal(90, pointer.transform.eulerAngles.y, 0.01);
		// Times are cumulative: at 1.0 s blink is on and drop lies partway toward the end, at 1.5
		// s flicker is on, and at 1.8 s blink is off.
		Run(0.9f);
		Assert.True(blink.activeSelf);
		Assert.False(flicker.activeSelf);
		Assert.InRange(drop.transform.position.x, 1, 9);
		Run(0.5f);
		Assert.True(flicker.activeSelf);
		Run(0.3f);
		Assert.False(blink.activeSelf);
		// Turning the lights object off and on again resets flicker to off.
		lights.gameObject.SetActive(false);
		lights.gameObject.SetActive(true);
		Assert.False(flicker.activeSelf);
		Run(0.5f);
		// Temp is still active at 2.3 s and gone at 2.4 s; drop still exists at 5.0 s and is
		// destroyed by 5.1 s.
		Assert.True(temp.gameObject.activeSelf);
		Run(0.1f);
		Assert.False(temp.gameObject.activeSelf);
		Run(2.6f);
		Assert.True(drop != null);
		Run(0.1f);
		Assert.True(drop == null);
	}
}
