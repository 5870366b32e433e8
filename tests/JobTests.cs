// One test a job of jobs.md, through the host's scenes, its typed input and the stand-in's frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests
{
	/// <summary>
	/// The output of every run and feed in one test builds up here, so a returned string also holds
	/// earlier lines.
	/// </summary>
	StringWriter output = new StringWriter();

	string run(params string[] lines)
	{
		Console.SetOut(output);
		// Screen size and the scenes are static, so each run resets them to 800 by 600 and the
		// title scene.
		Screen.width = 800;
		Screen.height = 600;
		Host.Start();
		return feed(lines);
	}

	string feed(params string[] lines)
	{
		foreach (string line in lines) Host.Feed(line);
		return output.ToString();
	}

	static T find<T>() where T : Component { return Object.FindObjectsOfType<T>().Single(); }

	/// <summary>
	/// x picks a title button on the row at y 548. The expected count is that level's servbots, all
	/// 40 for the fourth, and the time limit is 60 per servbot, e.g. 12 gives 720.
	/// </summary>
	[Theory]
	[InlineData(220, 1, 10)]
	[InlineData(340, 2, 12)]
	[InlineData(460, 3, 15)]
	[InlineData(580, 4, 40)]
	public void TitleSpinsTheModelAndEachButtonSetsItsLevel(int x, int level, int servbots)
	{
		SG.firstHit = 0;
		run("2", "1 click:10,10");
		Assert.Equal(1, SG.firstHit);
		// Three frames have run (two, then the click frame), and the heading has reached 3.
		Assert.Equal(3, find<scrTitle>().barrett.eulerAngles.y);
		Assert.Equal(0, Application.loadedLevel);
		feed("1 click:" + x + ",548");
		Assert.Equal((level, servbots, 60 * servbots, 1), (SG.level, SG.allServbots, SG.maxTime, Application.loadedLevel));
		run("1 Escape");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void LetterboxBarsTheCameraTo16By9AndMakesTheBackgroundAgain()
	{
		run("1");
		scrCameraAspectRatio fit = find<scrCameraAspectRatio>();
		// 800 by 600 is 4:3. A 16:9 picture at width 800 is 450 high, so the rect is 450/600 =
		// 0.75 high at y = 0.125, leaving 75-pixel bars above and below.
		Assert.Equal(new Rect(0, 0.125f, 1, 0.75f), fit.GetComponent<Camera>().rect);
		Assert.Equal((0f, 75f), (fit.gapWidth, fit.gapHeight));
		// At 1600 by 600, the 16:9 picture is 1066.67 wide. That leaves (1600 − 1066.67) / 2 =
		// 266.67 pixels on each side, and x = 266.67 / 1600 = 1/6.
		Screen.width = 1600;
		feed("1 click:600,548", "1");
		fit = find<scrCameraAspectRatio>();
		Assert.Equal(1 / 6f, fit.GetComponent<Camera>().rect.x, 4);
		Assert.Equal(266.67f, fit.gapWidth, 2);
		Camera background = Object.FindObjectsOfType<Camera>().Single(c => c.name == "BackgroundCam");
		Assert.Equal((int.MinValue, CameraClearFlags.Color), (background.depth, background.clearFlags));
	}

	[Fact]
	public void RideAndSteerMoveTurnAndAnimateThePlayer()
	{
		run("1 click:220,548", "30", "10 UpArrow");
		scrPlayer p = find<scrPlayer>();
		Assert.Equal(11.67f, p.transform.position.z, 2);
		// Five frames of 1/30 s should cover what ten of 1/60 s did, 11.67 more, reaching 23.33.
		// The finally restores the shared deltaTime for later tests.
		Time.deltaTime = 1 / 30f;
		try { feed("5 UpArrow"); }
		finally { Time.deltaTime = 1 / 60f; }
		Assert.Equal(23.33f, p.transform.position.z, 2);
		Assert.True(p.fx[0].gameObject.active && p.fx[1].gameObject.active);
		Assert.Equal((scrPlayer.State.Walk, "brtRide", "sIdle"), (p.myState, p.animation.playing, p.servbotAnim.playing));
		feed("6 LeftArrow");
		Assert.False(p.fx[0].gameObject.active || p.fx[1].gameObject.active);
		Assert.Equal(340, p.transform.eulerAngles.y, 2);
		Assert.Equal((scrPlayer.State.TurnL, "brtTurnL", "sTurnL"), (p.myState, p.animation.playing, p.servbotAnim.playing));
		feed("6 RightArrow UpArrow");
		Assert.Equal(359, p.transform.eulerAngles.y, 2);
		Assert.Equal((scrPlayer.State.TurnR, "brtTurnR", "sTurnR"), (p.myState, p.animation.playing, p.servbotAnim.playing));
	}

	[Fact]
	public void OffTheGroundThePlayerFallsCappedAndLandsThroughTransition()
	{
		run("1 click:220,548", "2");
		scrPlayer p = find<scrPlayer>();
		Assert.Equal((scrPlayer.State.Jump, "brtRide"), (p.myState, p.animation.playing));
		feed("2 LeftArrow");
		// Two frames at 100 degrees a second turn left by 3.33, and Transform wraps −3.33 to
		// 356.67.
		Assert.Equal(360 - 2 * 100 / 60f, p.transform.eulerAngles.y, 3);
		Assert.Equal("brtTurnL", p.animation.playing);
		// Lifted 100 units, the player falls for 60 frames, and its downward speed stops at −50.
		p.transform.position = new Vector3(0, 100, 0);
		feed("60");
		Assert.Equal(-50, p.mDirection.y);
		while (p.myState == scrPlayer.State.Jump) feed("1");
		Assert.Equal((scrPlayer.State.Land, 0f), (p.myState, p.transform.position.y));
		feed("6");
		Assert.Equal(scrPlayer.State.Transition, p.myState);
		feed("1");
		Assert.Equal(scrPlayer.State.Walk, p.myState);
	}

	[Fact]
	public void ClockHoldsUnderTheBannerThenCountsAndStopsAtMaxTime()
	{
		run("1 click:220,548", "60");
		// The banner's y, 268, is (600 − 64) / 2, and the clock reads 00:00:000 while the banner
		// is up.
		Assert.Equal(new[] { "texture servbot icon (10, 566, 32, 28)", "label \"x00/10\" (44, 574, 64, 32)", "label \"x00/10\" (42, 570, 64, 32)",
			"texture clock (670, 558, 120, 32)", "label \"00:00:000\" (675, 560, 100, 20)", "texture start banner (0, 268, 800, 64)" }, GUI.items);
		feed("90");
		Assert.Contains("label \"00:00:983\" (675, 560, 100, 20)", GUI.items);
		Assert.DoesNotContain(GUI.items, i => i.Contains("banner"));
		SG.maxTime = 2;
		feed("120");
		Assert.Contains("label \"00:02:000\" (675, 560, 100, 20)", GUI.items);
	}

	[Fact]
	public void ServbotsOfTheLevelStayAndEachTouchCountsUntilTheEndScene()
	{
		string log = run("1 click:220,548", "1");
		// One frame after scene 1 starts, only level One servbots are left active, each with its
		// own Blob shadow as a child.
		Assert.Equal(new[] { scrServbot.Level.One }, Object.FindObjectsOfType<scrServbot>().Select(s => s.myLevel).Distinct());
		Assert.Equal(10, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Blob shadow" && t.parent != null && t.parent.GetComponent<scrServbot>()));
		log = feed("100", "18 UpArrow");
		scrPlayer p = find<scrPlayer>();
		// The sound is reported at the first servbot's spot, z = 20. One figure lights up and nine
		// servbots remain.
		Assert.Contains("sound servbot clip at (0.00, 0.00, 20.00)", log);
		Assert.Equal((1, true, false, 9), (p.servbots, p.myServbots[0].active, p.myServbots[1].active, Object.FindObjectsOfType<scrServbot>().Length));
		feed("155 UpArrow");
		Assert.Equal((2, "00:03:016"), (Application.loadedLevel, SG.finalTime));
	}

	[Fact]
	public void LevelFourKeepsAllFortyAndCountsPastTheFifteenFigures()
	{
		run("1 click:580,548", "1");
		Assert.Equal(40, Object.FindObjectsOfType<scrServbot>().Length);
		feed("720 UpArrow");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(220, "(255,255,255)", "(128,128,128)", "(42,62,97)", true)]
	[InlineData(580, "(255,112,0)", "(255,144,0)", "(0,0,0)", false)]
	public void SkyAndLightFollowTheLevelAndTheSkyboxFollowsThePlayer(int x, string light, string fog, string horizon, bool normal)
	{
		run("1 click:" + x + ",548", "100", "30 UpArrow RightArrow");
		scrSunset sunset = find<scrSunset>();
		Assert.Equal((light, fog, horizon), (sunset.dirLight.color.ToString(), RenderSettings.fogColor.ToString(), sunset.water.GetColor("_horizonColor").ToString()));
		Assert.Equal((normal, !normal), (sunset.skyNormal.active, sunset.skySunset.active));
		Transform sky = find<scrSkybox>().transform, player = find<scrPlayer>().transform;
		Assert.Equal((player.position.x, 0f, player.position.z), (sky.position.x, sky.position.y, sky.position.z));
		// The skybox turns about z by 0.5 a second. 130 frames after the load is 130/60 s, about
		// 1.083.
		Assert.Equal(0.5f * 130 / 60, sky.eulerAngles.z, 3);
	}

	[Fact]
	public void AeroShowsReturnToTitleWhileThePlayerIsInside()
	{
		run("1");
		// LoadLevel only marks scene 2, and the next frame's end loads it. Aero stands at z = 30
		// with radius 3, so 24 frames of riding end inside, while 36 go past and out, hiding the
		// button.
		Application.LoadLevel(2);
		feed("1", "30", "24 UpArrow");
		Assert.Contains("button \"Return to Title\" (305, 528, 170, 40)", GUI.items);
		feed("1 click:390,548");
		Assert.Equal(0, Application.loadedLevel);
		run("1");
		Application.LoadLevel(2);
		feed("1", "30", "36 UpArrow", "1 click:390,548");
		Assert.DoesNotContain(GUI.items, i => i.Contains("Return"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void InputGivesKeysButtonsAndPositiveAxesAndLogsWhatIsPressed()
	{
		// A held key is logged only on the frame it goes down, while JoystickUp is logged on both
		// frames it is held.
		string log = run("1 A JoystickUp=1 JoystickDown=0.5 JoystickButton3", "1 A JoystickUp=1 JoystickButton3");
		Assert.Equal(new[] { "log: A", "log: JoystickUp", "log: JoystickButton3", "log: JoystickUp" }, log.Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => l.StartsWith("log")));
		feed("1 UpArrow JoystickLeft=0.5 JoystickRight=-1 JoystickButton5");
		// A negative axis reads 0, as does JoystickDown, which is not on this line. Rebinding
		// entry 1 to the held JoystickButton5 makes it read 1, and the finally restores the shared
		// binding.
		Assert.Equal((1f, 0f, 0.5f, 0f), (scrInput.getInput(0), scrInput.getInput(1), scrInput.getInput(2), scrInput.getInput(3)));
		scrInput.ctrlJoy[1] = "JoystickButton5";
		try { Assert.Equal(1, scrInput.getInput(1)); }
		finally { scrInput.ctrlJoy[1] = "JoystickDown"; }
	}
}
