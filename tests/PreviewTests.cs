/*
 * Drives the preview through Program's clicks and checks the clips, the field of view, the
 * renderer flags and the texture offset. xUnit makes a new instance for each test, and the
 * constructor calls Build, which clears the scene and resets the clock, so every test starts from
 * a fresh scene at time 0. The second argument of Click counts the frames run after the click
 * frame, so each wait is timed in steps of 1/60 s.
 */
using UnityEngine;
using Xunit;

public class PreviewTests {
	/// <summary>
	/// The Animation of the weapon object and of the camera object; their playing field holds the
	/// last clip passed to Play or CrossFade.
	/// </summary>
	Animation weapon, view;

	public PreviewTests() {
		Program.Build();
		weapon = Program.preview.target.animation;
		view = Program.preview.animation;
	}

	[Fact]
	public void FireResetsTheZoomAndAlternatesThePumpClips() {
		// Runs the click frame plus 35 more, about 0.6 s, before the first shot.
		Program.Click("Aim in & out", 35);
		Program.Click("random fire (3)", 25);
		Assert.Equal(50, Program.preview.camera.fieldOfView);
		Assert.True(Program.preview.zoomIn);
		Assert.Equal("pump1", weapon.playing);
		Program.Click("random fire (3)", 25);
		Assert.Equal("pump2", weapon.playing);
		Program.Click("random fire (3)", 25);
		Assert.Equal("pump1", weapon.playing);
		Program.Click("");
		Assert.Equal("idle", weapon.playing);
	}

	[Fact]
	public void ReloadAndRunFadeIntoTheirCycles() {
		Program.Click("reload");
		Assert.Equal("reloadCycle", weapon.playing);
		Program.Click("Aim in & out", 35);
		Program.Click("run");
		Assert.Equal(("running", 50f), (weapon.playing, Program.preview.camera.fieldOfView));
	}

	[Fact]
	public void DrawHolsterHolstersThenDrawsAndIdles() {
		Program.Click("draw/holster");
		Assert.Equal("holster", weapon.playing);
		// The second press comes 61 frames after the first one.
		Program.Click("draw/holster", 60);
		Assert.Equal("draw", weapon.playing);
		Program.Click("", 30);
		Assert.Equal("idle", weapon.playing);
		// With 0 frames only the click frame runs, so the holster clip has to start in that same
		// frame.
		Program.Click("draw/holster", 0);
		Assert.Equal("holster", weapon.playing);
	}

	[Fact]
	public void AimZoomsInToThirtyAndBackToFifty() {
		Program.Click("Aim in & out");
		Assert.Equal(("aimIn", "camAimIn", 30f), (weapon.playing, view.playing, Program.preview.camera.fieldOfView));
		Program.Click("Aim in & out");
		Assert.Equal(("aimOut", "camAimOut", 50f), (weapon.playing, view.playing, Program.preview.camera.fieldOfView));
	}

	[Fact]
	public void SecondAimPressDuringTheAimInTakesTheAimOutBranch() {
		// The second press comes 11 frames after the first one.
		Program.Click("Aim in & out", 10);
		Program.Click("Aim in & out", 30);
		Assert.Equal(("aimOut", "camAimOut"), (weapon.playing, view.playing));
		Assert.True(Program.preview.zoomIn);
	}

	[Fact]
	public void AimShotFromTheHipAimsFirstAndWhenAimedFiresAtOnce() {
		Program.Click("Aim in & out");
		Program.Click("Aim shot", 0);
		Assert.Equal("aimPump", weapon.playing);
		Program.Click("reload", 0);
		// The reload click ran no extra frames.
		Program.Click("Aim shot", 60);
		Assert.Equal("aimIn", weapon.playing);
		Program.Click("", 30);
		Assert.Equal(("aimPump", 30f), (weapon.playing, Program.preview.camera.fieldOfView));
	}

	[Fact]
	public void WorldViewShowsTheWorldModelAndIgnoresAiming() {
		Program.Click("player/world model");
		Assert.Equal(new[] { true, false, false, false }, Shown());
		Program.Click("Aim in & out");
		Program.Click("Aim shot");
		// Still null because the weapon's Animation was made by this test's Build and nothing has
		// played on it.
		Assert.Null(weapon.playing);
		Assert.Equal(50, Program.preview.camera.fieldOfView);
		Program.Click("player/world model");
		Assert.Equal(new[] { false, true, true, true }, Shown());
	}

	static bool[] Shown() {
		// Same order as the names in Build's loop.
		return System.Array.ConvertAll(new[] { "SG_HP", "hands", "shell", "SGmesh" }, name => GameObject.Find(name).renderer.enabled);
	}

	[Fact]
	public void ScrollUVOffsetsTheTextureByTimeTimesSpeed() {
		Program.scroll.scrollSpeed_Y = 1;
		// Runs 61 frames, so the last ScrollUV.Update sees a time of about 60/60 = 1 s: offset y
		// is 1 × 1 = 1, and the expected x of 0.5 is the X speed the test relies on; three decimal
		// places absorb the float error of summing 1/60.
		Program.Click("", 60);
		var offset = Program.scroll.renderer.material.mainTextureOffset;
		Assert.Equal(0.5, offset.x, 3);
		Assert.Equal(1, offset.y, 3);
	}
}
