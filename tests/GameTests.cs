// One short test a job of ../shared/JOBS.md, through the example host that joins the scripts, then
// the rules those jobs rest on. The engine stand-in's state is global, so the tests run one at a
// time and each starts from a fresh state.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const string StorePage = "https://play.google.com/store/apps/details?id=com.dratelin.deer.stag.hunting3d&hl=en";
	/// <summary>
	/// Takes all console output, so tests can check what the scripts and the engine's pieces print,
	/// and in what order.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerLoop.Reset();
		Console.SetOut(output);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Command(command);
	}

	/// <summary>
	/// Find returns null for a missing or inactive object, and the call then throws
	/// NullReferenceException.
	/// </summary>
	static T Script<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Matches by prefix over the last frame's drawn lines, so "button two " with its trailing
	/// space does not match "button twoLock".
	/// </summary>
	static bool Drawn(string text)
	{
		return PlayerLoop.drawn.Any(line => line.StartsWith(text));
	}

	/// <summary>
	/// Reads the model child that Host.Model adds, so it throws for an object with no children.
	/// </summary>
	static string Clip(string name)
	{
		return GameObject.Find(name).transform.GetChild(0).GetComponent<Animation>().playing;
	}

	/// <summary>
	/// The level pref is set before Start; Start's SplashScene load and this load run two frames
	/// each, so the mission's scripts have had Start by the time it returns.
	/// </summary>
	static MissionScript Mission(int level)
	{
		PlayerPrefs.SetInt("level", level);
		Host.Start();
		Run("load StagScene");
		return Script<MissionScript>("GeneralScripts");
	}

	// The fire button, the passed screen's Replay and Next, the failed screen's Menu and Replay.
	const string Fire = "click 1150 570", LeftResult = "click 500 570", RightResult = "click 750 570";

	[Fact]
	public void MainMenuStartShowsAnAdReadsSoundAndUnlocksLevelOne()
	{
		PlayerPrefs.SetInt("SoundsOn", 1);
		PlayerPrefs.SetInt("level3", 1);
		Host.Start();
		// Checks the order too: the ad is shown before the next one is loaded.
		Assert.Contains("StartApp: ad shown\nStartApp: ad loaded", output.ToString());
		Assert.True(Script<MainMenuScript>("MainMenu").soundOn);
		// level1 comes out 1 and the preset level3 stays 1, while level2 and level4 stay unset.
		Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { "level1", "level2", "level3", "level4" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void PlayShowsLoadingThenTheLevelMap()
	{
		Host.Start();
		Run("click 1000 400");
		Assert.True(Drawn("texture loading") && Drawn("texture dot"));
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("LevelSelection"));
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheStore()
	{
		Host.Start();
		Run("click 1000 500", "key Escape", "click 650 600");
		Assert.Contains("Application.OpenURL https://play.google.com/store/search?q=dratelin&hl=en", output.ToString());
		Assert.Contains("Application.OpenURL " + StorePage, output.ToString());
	}

	[Fact]
	public void ShareOpensTheSharePageForTheStorePage()
	{
		Host.Start();
		Run("click 950 600");
		Assert.Contains("Application.OpenURL https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(StorePage), output.ToString());
	}

	[Fact]
	public void SoundButtonAndCheckBoxFlipSoundsOn()
	{
		Host.Start();
		// Find sees only active, undestroyed objects, so null here means the host's Sound object
		// is inactive or destroyed, although it was made.
		Assert.Null(GameObject.Find("Sound"));
		Run("click 1100 600", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundsOn"));
		Assert.NotNull(GameObject.Find("Sound"));
		Run("load Options", "click 800 450");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundsOn"));
		Run("click 800 450");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundsOn"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogNoGoesBackYesQuits()
	{
		Host.Start();
		Run("key Escape");
		Assert.True(Drawn("texture textLabel"));
		Run("click 800 480", "wait 0.1");
		Assert.True(Drawn("texture logo"));
		Run("key Escape", "click 500 480");
		Assert.True(PlayerLoop.quit);
		Assert.EndsWith("StartApp: ad shown\nStartApp: ad loaded\nApplication.Quit\n", output.ToString());
	}

	[Fact]
	public void OptionsBackShowsAnAdAndLoadsTheMenu()
	{
		Host.Start();
		Run("load Options", "key Escape");
		Assert.Contains("StartApp: ad shown\nStartApp: ad loaded\nApplication.LoadLevel MainMenu", output.ToString());
		Assert.NotNull(GameObject.Find("MainMenu"));
	}

	[Fact]
	public void LevelMapStartsUnlockedLevelsOnlyAndEscapeGoesBack()
	{
		Host.Start();
		Run("load LevelSelection", "click 330 380");
		Assert.True(Drawn("button twoLock"));
		// LoadLevel prints "Application.LoadLevel" and the scene name, so no StagScene in the
		// output means no load was asked for.
		Assert.DoesNotContain("StagScene", output.ToString());
		Run("click 150 500");
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Contains("StartApp: ad shown\nStartApp: ad loaded\nApplication.LoadLevel StagScene", output.ToString());
		Run("load LevelSelection", "key Escape");
		Assert.NotNull(GameObject.Find("MainMenu"));
	}

	[Fact]
	public void MissionHudShowsKillsTargetLimitAndLevel()
	{
		Mission(10);
		// 08:20 is level 10's 500 seconds, and 30 its stag target, as in the level table below.
		Assert.True(Drawn("label 0\t\t\t30") && Drawn("label 08:20") && Drawn("label 10"));
	}

	[Fact]
	public void LevelTableSetsStagsAndSeconds()
	{
		int[] stags = { 1, 2, 3, 5, 7, 10, 15, 20, 25, 30 };
		float[] seconds = { 60, 80, 120, 150, 200, 230, 300, 350, 420, 500 };
		for (int level = 1; level <= 10; level++)
		{
			// Mission registers scenes and builds objects again, so each level starts from a
			// reset.
			PlayerLoop.Reset();
			MissionScript mission = Mission(level);
			Assert.Equal(stags[level - 1], mission.StagToBeHunt);
			Assert.Equal(seconds[level - 1], mission.timeToBeSpend);
		}
	}

	[Fact]
	public void ClockShowsMinutesAndSeconds()
	{
		MissionScript mission = Mission(1);
		Assert.True(Drawn("label 01:00"));
		while (mission.gameTimerOneMint < 9)
			PlayerLoop.Frame();
		Assert.True(Drawn("label 00:09"));
	}

	[Fact]
	public void KillingTheTargetPassesTheMissionAndOpensTheNextLevel()
	{
		Mission(1);
		// "wait 4" runs 200 frames; the fire click runs one.
		Run(Fire, "hit Stag3 Bullet", "wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		// A timeScale of 0 freezes the clock, yet later waits still run frames, so OnGUI still
		// takes the next clicks.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Drawn("texture levelpassed") && Drawn("label Bullets Fired:\t\t\t\t\t\t1") && Drawn("label Stags Killed:\t\t\t\t\t\t1"));
		Assert.True(Drawn("label Total Score:\t\t\t\t\t\t\t1137"));
		Run(RightResult, "wait 0.1");
		Assert.True(Drawn("button two "));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheMissionWithItsScoreAndMenuGoesBack()
	{
		Mission(2);
		// Level 2 allows 80 seconds, so 81 seconds (4050 frames) runs past the limit.
		Run(Fire, "hit Stag3 Bullet", "wait 81");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Drawn("texture Levelfailed") && Drawn("label Time Elapsed:\t\t\t\t\t01:20\tmins"));
		Assert.True(Drawn("label Total Score:\t\t\t\t\t\t\t2250"));
		Run(LeftResult, "wait 0.1");
		Assert.NotNull(GameObject.Find("MainMenu"));
	}

	[Fact]
	public void ReplayAfterAFailureRunsTheNewMissionsClock()
	{
		MissionScript failed = Mission(1);
		Run("wait 61");
		Assert.True(failed.gameOver);
		Run(RightResult, "wait 3");
		MissionScript mission = Script<MissionScript>("GeneralScripts");
		// Replay rebuilds the scene, so a new MissionScript is found.
		Assert.NotSame(failed, mission);
		Assert.True(mission.gameTimerOneMint >= 2);
	}

	[Fact]
	public void ResultScreenHidesTheControlsAndReplayRestartsInPlace()
	{
		MissionScript mission = Mission(1);
		Run(Fire, "hit Stag3 Bullet", "wait 4");
		// == null also holds for an inactive object here, since Find sees only active ones.
		Assert.True(GameObject.Find("Joystick") == null && GameObject.Find("Radar") == null && !Drawn("button Fire Button"));
		Run(LeftResult, "wait 2");
		Assert.True(GameObject.Find("Joystick") != null && GameObject.Find("Radar") != null && Drawn("button Fire Button"));
		Assert.Equal(new[] { 0, 0 }, new[] { mission.stagkilledGame, mission.bulletsFired });
		Assert.InRange(mission.gameTimerOneMint, 1, 3);
	}

	[Fact]
	public void FireButtonFiresTheGunAndCountsTheShot()
	{
		MissionScript mission = Mission(1);
		Run(Fire);
		Assert.True(Script<Gun>("M24_Gun").bulletFired);
		Assert.Equal(1, mission.bulletsFired);
	}

	[Fact]
	public void StagRunsFromThePlayer()
	{
		Mission(1);
		// Stag1 stands at (260, 0, 110), so the player ends 2 units from it, while Stag30 at (435,
		// 0, 270) stays far off.
		Run("move Player 262 0 110", "wait 2.1");
		Assert.Equal("run", Clip("Stag1"));
		Assert.NotEqual("run", Clip("Stag30"));
	}

	[Fact]
	public void ShotMakesEveryStagRunAndAHitKillsOne()
	{
		MissionScript mission = Mission(2);
		Run(Fire, "wait 0.2");
		Assert.All(Enumerable.Range(1, 30), i => Assert.Equal("run", Clip("Stag" + i)));
		Run("hit Stag3 Bullet", "wait 0.2", "hit Stag3 Bullet", "wait 0.2");
		Assert.Equal("death", Clip("Stag3"));
		Assert.Equal(1, mission.stagkilledGame);
		Run("wait 5");
		Assert.Null(GameObject.Find("Stag3"));
	}

	[Fact]
	public void StagPicksASurvivalPointOtherThanItsLast()
	{
		Mission(1);
		StagScript stag = Script<StagScript>("Stag1");
		for (int i = 0; i < 20; i++)
		{
			GameObject last = stag.pointToSurvive;
			stag.isApproached = true;
			// Setting isApproached and placing the stag on its current point makes one frame
			// choose a new point; 20 rounds check it never repeats the last.
			stag.transform.position = last.transform.position;
			PlayerLoop.Frame();
			Assert.NotEqual(last.name, stag.pointToSurvive.name);
		}
	}

	[Fact]
	public void LionChasesAZebraJumpsBitesAndStopsOnContact()
	{
		Mission(1);
		LionScript lion = Script<LionScript>("Lion");
		Vector3 zebra = GameObject.Find("Zebra").transform.position;
		// The zebra stands at (440, 0, 120), so the lion is put at (340, 0, 120), 100 away along
		// x, and one frame passes before the start is taken.
		Run("move Lion " + (zebra.x - 100) + " 0 " + zebra.z, "wait 0.02");
		Vector3 start = lion.transform.position;
		Run("wait 1");
		Assert.Equal("Zebra", lion.animalDetected.name);
		Assert.Equal("run", Clip("Lion"));
		// One second is 50 frames, in which the lion covers between 11.5 and 12.5 units.
		Assert.InRange(Vector3.Distance(start, lion.transform.position), 11.5f, 12.5f);
		// At most 1000 frames, 20 seconds of game time, for the jump to start.
		for (int i = 0; i < 1000 && Clip("Lion") != "jumpAttack"; i++)
			PlayerLoop.Frame();
		Assert.Equal(WrapMode.Once, lion.anims.animation["jumpAttack"].wrapMode);
		// 1.04 seconds is 52 frames.
		Run("wait 1.04");
		Assert.Equal("bite", Clip("Lion"));
		Run("hit Lion Zebra");
		Assert.Equal(0f, lion.Speed);
	}

	[Fact]
	public void ZebraFleesFromALionToTheSurvivalPointAndVanishes()
	{
		Mission(1);
		// The zebra is put 28.3 from the lion and 20 from SurvivalPointOne at (200, 50).
		Run("wait 2", "move Zebra 220 0 50", "move Lion 240 0 70", "wait 0.1");
		Assert.Equal("galop", Clip("Zebra"));
		Assert.Equal("SurvivalPointOne", Script<ZebraScript>("Zebra").pointToSurvive.name);
		Run("wait 4");
		Assert.Null(GameObject.Find("Zebra"));
	}

	[Fact]
	public void ZebraTouchedByALionDies()
	{
		Mission(1);
		Run("hit Zebra Lion", "wait 0.1");
		Assert.Equal("death", Clip("Zebra"));
		Assert.True(Script<GameController>("GeneralScripts").zebraAttacked);
	}

	[Fact]
	public void MouseTurnsAndTiltsThePlayerWithinSixtyDegrees()
	{
		Mission(1);
		// Mouse X is back to 0 before Mouse Y is set, so the second frame only tilts; an axis
		// keeps its value between commands.
		Run("axis Mouse X 1", "wait 0.02", "axis Mouse X 0", "axis Mouse Y 10", "wait 0.02");
		Vector3 angles = GameObject.Find("Player").transform.localEulerAngles;
		// The tilt is held to 60 degrees, read back as 300 because localEulerAngles wraps -60 into
		// 0..360: (-60 % 360 + 360) % 360 = 300.
		Assert.Equal(new[] { 300f, 15f }, new[] { (float)Math.Round(angles.x), (float)Math.Round(angles.y) });
		Assert.True(Script<Rigidbody>("Player").freezeRotation);
	}

	[Fact]
	public void BackgroundAnimalsMoveAndPlayByTheirName()
	{
		Host.Start();
		string[] names = { "LionParent1", "LionParent2", "LionParent3", "StagParent1", "StagParent2", "StagParent4" };
		float[] before = names.Select(n => GameObject.Find(n).transform.position.z).ToArray();
		Run("wait 1");
		Assert.Equal(new[] { "idle", "run", "walk", "walk", "idle1", "run" }, names.Select(Clip));
		// Distances moved along z in that second, rounded to one decimal.
		Assert.Equal(new[] { 0.0, 3.0, 1.0, 1.0, 0.0, 3.0 }, names.Select((n, i) => Math.Round(GameObject.Find(n).transform.position.z - before[i], 1)));
	}

	[Fact]
	public void ZoomButtonCyclesTheScopeBackToItsStartAndBreathIsHeld()
	{
		Mission(1);
		GunHanddle scope = Script<GunHanddle>("Player");
		FPSController controller = Script<FPSController>("Player");
		// One frame brings breath from 5 back to 0.
		controller.breath = 5;
		Run("wait 0.02");
		Assert.Equal(0f, controller.breath);
		string[] states = new string[3];
		for (int i = 0; i < 3; i++)
		{
			// Inside the zoom button's rect at 1100, 340, which takes x from 1100 up to 1250 and y
			// from 340 up to 490.
			Run("click 1150 400");
			states[i] = scope.zoomed + " " + scope.magnification;
		}
		Assert.Equal(new[] { "True 0", "True 1", "False 0" }, states);
		Assert.True(Script<ZoomButtonScript>("Zoom Button").firstZoom);
	}

	[Fact]
	public void BackKeyInTheHuntShowsAnAdAndExits()
	{
		Mission(1);
		// Nothing is printed after the StagScene load but the ad load, so the later EndsWith sees
		// only what Escape causes.
		Assert.EndsWith("Application.LoadLevel StagScene\nStartApp: ad loaded\n", output.ToString());
		Run("key Escape");
		Assert.True(PlayerLoop.quit);
		Assert.EndsWith("StartApp: ad shown\nApplication.Quit\n", output.ToString());
	}
}
