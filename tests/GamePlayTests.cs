/*
 * Plays the game end to end through text commands and checks the printed scene tree, the prefs and
 * the time scale. Each test calls Start, some with key and value pairs that later checks read back
 * through Pref. It then plays into a level, sends button messages, waits and touches, and asserts
 * on the lines that show prints. The positions, counts and texts asserted follow from the objects
 * built in Scenes and from the scripts' speeds and timers.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Player
{
	/// <summary>
	/// Returns null for a missing or inactive object, unlike Host's Find, which throws, so tests
	/// can assert that an object is absent.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Level 2 with car 1, a cargo vehicle, bought with the coins.</summary>
	static void CargoLevel()
	{
		Type(VehicleMenu);
		// Car 1 costs 500 coins in Scenes, so the tests that call this seed 500 coins to unlock
		// it.
		Type("CarMovingScript MoveRight", "CarMovingScript unlockCar", "LevelLockManager startLevel 1", "wait 1");
	}

	[Fact]
	public void LevelStartKeepsTheChosenLevelAndVehicleAtItsStart()
	{
		Start(("SelectedEnv", 1), ("LockEnv1", 1));
		var shown = Lines(Level(2, "show"));
		// Level index 2 starts at (30, 0, 5). The camera, offset by (0, 5, -10), therefore shows
		// at (30, 5, -5).
		Assert.Contains("RickShaw0 at (30, 0, 5)", shown);
		Assert.DoesNotContain("RickShaw1", shown);
		Assert.Contains("Level3", shown);
		Assert.DoesNotContain("Level1", shown);
		Assert.Contains("ObjectiveText \"Level 3: Reach the checkpoints\"", shown);
		Assert.Contains("CheckPointTarget", shown);
		Assert.DoesNotContain("ObjectTarget", shown);
		Assert.Contains("MainCamera at (30, 5, -5)", shown);
		Assert.Contains("Road material SnowRoad", shown);
		Assert.Contains("SnowMap", shown);
		Assert.Contains("Snow", shown);
		Assert.DoesNotContain("Jungle", shown);
	}

	[Fact]
	public void EnvironmentZeroGivesTheGreenLook()
	{
		Start();
		var shown = Lines(Level(0, "show"));
		Assert.Contains("Homes material GreenHomes", shown);
		Assert.Contains("GreenMap", shown);
		Assert.Contains("Jungle", shown);
		Assert.DoesNotContain("SnowMap", shown);
	}

	[Fact]
	public void TimerStartsAfterTwoSecondsAndHelpUntilDismissed()
	{
		Start();
		Assert.Contains("TimeText \"\"", Lines(Level(0, "show")));
		Assert.Contains("TimeText \"28\"", Lines(Type("wait 2.5", "show")));
		Assert.Contains("help", Lines(Type("wait 8", "show")));
		Assert.DoesNotContain("help", Lines(Type("TruckGamePlay CameraSwitch", "show")));
		Assert.DoesNotContain("help", Lines(Type("TruckGamePlay RestartClick", "wait 11", "show")));
	}

	[Fact]
	public void FreeRideStartsAtAFreePositionWithNoLevel()
	{
		Start();
		Type("Main_Menu FreeClick");
		Assert.Equal(1, Pref("FreeMode"));
		Type("CarSelection3Types MonsterSelection", "wait 1.1", "EnvSelection SelectEnv Env0", "wait 1.1");
		var vehicle = Find("RickShaw0").transform.position;
		// Free positions lie at z = -50 and x = 0 to 180 in steps of 20, so any one of them
		// passes.
		Assert.True(vehicle.z == -50 && vehicle.x % 20 == 0 && vehicle.x < 200, vehicle.ToString());
		Assert.Null(Find("Level1"));
		Assert.Null(Find("ObjectTarget"));
	}

	[Fact]
	public void PlayClickAfterAFreeRideGivesALevelRide()
	{
		Start(("FreeMode", 1));
		// Level index 0 starts at (10, 0, 5), which is the level start and not a free position.
		Assert.Contains("StartPoint at (10, 0, 5)", Lines(Level(0, "show")));
		Assert.Equal(0, Pref("FreeMode"));
	}

	[Fact]
	public void DrivingSwitchesControlsMovesAndLights()
	{
		Start();
		var controls = Lines(Level(0, "TruckGamePlay ControllSwitch", "show"));
		Assert.Contains("Steering", controls);
		Assert.Contains("ArrowIcon", controls);
		Assert.DoesNotContain("Arrow", controls);
		Type("TruckGamePlay RacePressed", "wait 1", "TruckGamePlay RaceUnPressed", "wait 1");
		// At 10 units a second along z from (10, 0, 5), the half unit beyond 10 comes from the
		// frame that the RacePressed command itself runs.
		Assert.Equal(new Vector3(10, 0, 15.5f), Find("RickShaw0").transform.position);
		Assert.Contains("Wheel at (11, -0.3, 16.5)", Lines(Type("show")));
		Type("TruckGamePlay TgleGear", "TruckGamePlay RacePressed", "wait 0.5", "TruckGamePlay RaceUnPressed");
		// In reverse, half a second plus that one frame moves the vehicle back 5.5 units, from
		// 15.5 to 10.
		Assert.Equal(new Vector3(10, 0, 10f), Find("RickShaw0").transform.position);
		Assert.Contains("Siren", Lines(Type("TruckGamePlay ShowLights", "show")));
		// A second ShowLights hides the siren again.
		Assert.DoesNotContain("Siren", Lines(Type("TruckGamePlay ShowLights", "show")));
	}

	[Fact]
	public void ObjectsShowOneAtATimeAndTheFinalCompletesTheLevel()
	{
		Start();
		var first = Lines(Level(0, "wait 1", "show"));
		Assert.Contains("Object1", first);
		Assert.DoesNotContain("Object2", first);
		Assert.Contains("Count \"0 / 3\"", first);
		var next = Lines(Type("touch Object1 RickShaw0", "wait 0.5", "show"));
		Assert.Contains("Object2", next);
		Assert.DoesNotContain("Object1", next);
		Assert.Contains("Count \"1 / 3\"", next);
		// The farmer is not tagged Player, unlike the vehicles, so its touch does not count.
		Assert.DoesNotContain("GameCompleteController", Lines(Type("touch Object2 FarmerController", "show")));
		var done = Lines(Type("touch Object2 RickShaw0", "wait 0.5", "touch Object3 RickShaw0", "wait 1.5", "show"));
		Assert.Contains("Count \"3 / 3\"", done);
		Assert.Contains("GameCompleteController", done);
	}

	[Fact]
	public void PhotoPointSlowsTimeFlashesAndCounts()
	{
		Start();
		Level(1, "wait 1", "touch PhotoPoint1 RickShaw0", "wait 2");
		// The photo slows time to 0.2; the wait counts unscaled steps, so 2.5 s later the scale is
		// back to 1.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(63.43f, Find("PhotoCamera").transform.rotation.eulerAngles.y, 2);
		var taken = Lines(Type("show"));
		Assert.Contains("flash", taken);
		Assert.Contains("photoAudioSource played photoAudioSource", taken);
		var next = Lines(Type("wait 2.5", "show"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("PhotoPoint2", next);
		Assert.Contains("Count \"1 / 2\"", next);
		Assert.Contains("GameCompleteController", Lines(Type("touch PhotoPoint2 RickShaw0", "wait 6", "show")));
	}

	[Fact]
	public void CheckpointsShowTheFirstAndCount()
	{
		Start();
		var shown = Lines(Level(2, "show"));
		Assert.Contains("Count \"0 / 3\"", shown);
		Assert.Contains("CheckPoint1 at (40, 0, 0)", shown);
		Assert.DoesNotContain("CheckPoint2 at (80, 0, 0)", shown);
		Assert.Contains("Count \"1 / 3\"", Lines(Type("CheckPointHander UpdateTargetCount", "show")));
	}

	[Fact]
	public void LevelTimeRunsOutToTimesUp()
	{
		Start();
		// Level 0 has 30 seconds, but the timer starts later, so time is not up at 30 s and is up
		// by 32.5 s.
		Assert.DoesNotContain("TimesUpController", Lines(Level(0, "wait 30", "show")));
		Assert.Contains("TimesUpController", Lines(Type("wait 2.5", "show")));
	}

	[Fact]
	public void LostCargoLowersTheCountToGameOver()
	{
		Start(("Coins", 500));
		CargoLevel();
		// Level index 1 uses Assets1, which has four pieces, so the count starts at 4 / 4.
		Assert.Contains("TargetText \"4 / 4\"", Lines(Type("show")));
		Assert.Contains("TargetText \"3 / 4\"", Lines(Type("TruckGamePlay ResetTarget", "show")));
		var over = Lines(Type("TruckGamePlay ResetTarget", "TruckGamePlay ResetTarget", "TruckGamePlay ResetTarget", "show"));
		Assert.Contains("TargetText \"0 / 4\"", over);
		Assert.Contains("GameOverController", over);
	}

	[Theory]
	[InlineData(0, 3, 200)]
	[InlineData(1, 2, 150)]
	[InlineData(3, 1, 100)]
	public void CargoKeptGivesStarsAndCoins(int lost, int stars, int coins)
	{
		Start(("BusTotalCoins", 1000), ("Star1", 2), ("Coins", 500));
		CargoLevel();
		for (int i = 0; i < lost; i++) Type("TruckGamePlay ResetTarget");
		var done = Lines(Type("TruckGamePlay JeepGameCompleted", "wait 1.1", "show"));
		Assert.Contains("EarnedCoinText \"" + coins + "\"", done);
		// An IndexOf above 0 means a line that is exactly "StarN" follows the header at index 0.
		for (int s = 1; s <= 3; s++) Assert.Equal(s <= stars, System.Array.IndexOf(done, "Star" + s) > 0);
		Assert.Equal(1000 + coins, Pref("BusTotalCoins"));
		// The seeded best of 2 stays when fewer stars are earned.
		Assert.Equal(System.Math.Max(stars, 2), Pref("Star1"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextWithTheRatePrompt()
	{
		Start();
		var done = Lines(Level(0, "TruckGamePlay JeepGameCompleted", "wait 1.1", "show"));
		Assert.Contains("RateUs", done);
		Assert.Contains("EarnedCoinText \"300\"", done);
		Assert.Equal(1, Pref("lockFrom"));
		Assert.Equal(100, Pref("Coins"));
		Assert.Contains("OpenURL market://details?id=" + Application.identifier, Type("TruckGamePlay RateUS_"));
		Assert.Contains("Level2", Lines(Type("TruckGamePlay NextClick", "wait 0.1", "show")));
		Assert.DoesNotContain("RateUs", Lines(Type("TruckGamePlay JeepGameCompleted", "wait 1.1", "show")));
		Assert.Equal(2, Pref("lockFrom"));
		Assert.Equal(200, Pref("Coins"));
		Assert.Contains("scene MainMenu,", Type("TruckGamePlay HomeClick", "show"));
	}

	[Fact]
	public void RateNoClosesThePromptAndReplayKeepsLockFrom()
	{
		// With lockFrom already at 5, completing the first level neither lowers it nor shows the
		// rate prompt.
		Start(("lockFrom", 5));
		Assert.DoesNotContain("RateUs", Lines(Level(0, "TruckGamePlay JeepGameCompleted", "wait 1.1", "show")));
		Assert.Equal(5, Pref("lockFrom"));
		Start();
		Assert.Contains("RateUs", Lines(Level(0, "TruckGamePlay JeepGameCompleted", "wait 1.1", "show")));
		Assert.DoesNotContain("RateUs", Lines(Type("TruckGamePlay Rate_No", "show")));
		Assert.Contains("Level1", Lines(Type("TruckGamePlay RestartClick", "wait 0.1", "show")));
	}

	[Fact]
	public void NextClickStopsAtLevelFifteen()
	{
		// Index 14 is Level15, the last of the fifteen levels, so NextClick leaves it unchanged.
		Start(("SelectedTask", 14));
		Type("Main_Menu PlayClick", "CarSelection3Types MonsterSelection", "wait 1.1", "EnvSelection SelectEnv Env0", "wait 1.1");
		Assert.Contains("Level15", Lines(Type("TruckGamePlay NextClick", "wait 0.1", "show")));
		Assert.Equal(14, Pref("SelectedTask"));
	}

	[Fact]
	public void PauseSlowsTimeAfterFiveSecondsAndFailuresShowTheirPanels()
	{
		Start();
		Level(0, "TruckGamePlay PausedClick", "wait 1", "TruckGamePlay ResumedClick", "wait 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("PausedController", Lines(Type("TruckGamePlay PausedClick", "wait 4.5", "show")));
		Assert.Equal(1f, Time.timeScale);
		Type("wait 1");
		// After five seconds of pause, the time scale drops to 0.0001.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.DoesNotContain("PausedController", Lines(Type("TruckGamePlay ResumedClick", "show")));
		Assert.Equal(1f, Time.timeScale);
		var failed = Lines(Type("TruckGamePlay OutOfFuel", "TruckGamePlay TimesUp", "show"));
		Assert.Contains("OutOfFuelController", failed);
		Assert.Contains("TimesUpController", failed);
	}

	[Fact]
	public void DestinationCompletesForThePlayerOnly()
	{
		Start();
		Assert.DoesNotContain("levelCompleteMenu", Lines(Level(3, "touch Destination FarmerController", "show")));
		var done = Lines(Type("touch Destination RickShaw0", "show"));
		Assert.Contains("levelCompleteMenu", done);
		Assert.Contains("GameAudio played levelCompleteSound", done);
		Assert.Equal(0f, Time.timeScale);
		Type("GameManager pauseGame", "GameManager resumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("levelFailedMenu", Lines(Type("GameManager levelFailed", "show")));
		Assert.DoesNotContain("levelFailedMenu", Lines(Type("GameManager restartGame", "show")));
		Assert.Contains("scene loading, time scale 1", Type("GameManager pauseGame", "GameManager nextLevel", "show"));
		Assert.Equal(1, Pref("levelFive"));
		Assert.Contains("MainObjectiveText \"Collect the objects\"", Lines(Type("wait 1", "show")));
		// nextLevel from level index 3 stores 4.
		Assert.Equal(4, Pref("SelectedTask"));
		Assert.Contains("scene MainMenu, time scale 1", Type("GameManager pauseGame", "GameManager backToMain", "show"));
	}

	[Fact]
	public void FarmVehicleIsDrivenUntilItRunsOutOfFuel()
	{
		Start();
		// Puts the farmer 5 units short of TractorTralli at (120, 0, 100).
		Level(3, "move FarmerController 115 0 100", "wait 0.5");
		Assert.Contains("SelectButton", Lines(Type("wait 1", "show")));
		var driving = Lines(Type("FarmerController VehicleSelection", "wait 1", "show"));
		// One second at 0.05 per second leaves 0.95 of a full tank.
		foreach (var shown in new[] { "TractorTralliIcon", "TractorTralliMan", "DriveController", "Maincamera", "TractorTralliFuel slider 0.95" })
			Assert.Contains(shown, driving);
		Assert.DoesNotContain("Dude", driving);
		var walking = Lines(Type("FarmerController VehicleDisSelection", "wait 1", "show"));
		// The farmer leaves at TractorTralli's GetOutPoint, (117, 0, 100).
		Assert.Contains("Dude at (117, 0, 100)", walking);
		Assert.DoesNotContain("TractorTralliIcon", walking);
		Assert.DoesNotContain("DriveController", walking);
		// Fuel runs down only while the vehicle is driven, so 20 s of walking leaves it at 0.95.
		Assert.DoesNotContain("OutOfFuelController", Lines(Type("wait 20", "show")));
		// 0.95 lasts 19 s at 0.05 per second, so 19.5 s of driving runs it out.
		Assert.Contains("OutOfFuelController", Lines(Type("FarmerController VehicleSelection", "wait 19.5", "show")));
	}

	[Fact]
	public void DecalIsGoneAfterItsLifeTime()
	{
		Start();
		Assert.Contains("Decal", Lines(Level(0, "wait 4", "show")));
		Assert.DoesNotContain("Decal", Lines(Type("wait 1", "show")));
	}
}
