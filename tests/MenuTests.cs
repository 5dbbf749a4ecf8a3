/*
 * These tests drive the menus the way a player would. They type commands through Type and read the
 * trimmed lines of "show" output, where Assert.Contains on the array needs an exact line. Saved
 * values are read back through Pref. Every test first calls Start, which resets Engine, makes
 * Store answer unpaid, restores the car unlock flags and seeds the given PlayerPrefs. Many tests
 * reach the monster vehicle menu by typing VehicleMenu.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
	[Fact]
	public void MainMenuShowsBalanceAndOpensItsPanels()
	{
		// Seeding BusTotalCoins with 500 is what makes the main menu show TotalCoins "500".
		Start(("BusTotalCoins", 500));
		var menu = Lines(Type("show"));
		Assert.Contains("TotalCoins \"500\"", menu);
		// The car selection panel only appears after PlayClick.
		Assert.DoesNotContain("CarSelection3Types", menu);
		var played = Lines(Type("Main_Menu SettingClick", "Main_Menu EnvSelectionButtonOnClick", "Main_Menu CoinsPurchase", "Main_Menu Exit", "show"));
		Assert.Contains("SettingController", played);
		Assert.Contains("EnvironmentSelection", played);
		Assert.Contains("CoinsImageOnOff", played);
		Assert.Contains("Exit_panel", played);
		Assert.DoesNotContain("Exit_panel", Lines(Type("Main_Menu No", "Main_Menu CoinsPurchase", "show")));
		Assert.DoesNotContain("CoinsImageOnOff", Lines(Type("show")));
		// Kept raw because the OpenURL text is matched as a substring of the whole output.
		var opened = Type("Main_Menu MoreAppsClick", "Main_Menu RateUs", "show");
		Assert.Contains("OpenURL market://details?id=" + Application.identifier, opened);
		Assert.Contains("buttonClickAudioSource played buttonClickAudioSource, buttonClickAudioSource", Lines(opened));
		var shown = Lines(Type("Main_Menu PlayClick", "show"));
		Assert.Contains("CarSelection3Types", shown);
		Assert.DoesNotContain("Mainmenu", shown);
		// Yes on the exit panel both prints Application.Quit and sets Engine.quit.
		Assert.Contains("Application.Quit", Type("Main_Menu Yes"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing()
	{
		Start();
		// Start made the store answer unpaid, so no request grants anything. The output names the
		// last refused product, coins_250.
		var output = Type("Main_Menu RemoveAdsNow", "Main_Menu BuyCoins50", "Main_Menu BuyCoins100", "Main_Menu BuyCoins150",
			"Main_Menu BuyCoins200", "Main_Menu BuyCoins250", "show");
		Assert.Contains("Store: coins_250 unpaid", output);
		Assert.Contains("RemoveAdsButton", Lines(output));
		Assert.Equal(0, Pref("RemoveAds"));
		Assert.Equal(0, Pref("BusTotalCoins"));
		Type(VehicleMenu);
		Assert.Contains("BuyVehiclesButton", Lines(Type("CarMovingScript BuyAllVehicles", "show")));
		Assert.Equal(0, Pref("Buy_All_Vehicles"));
	}

	[Fact]
	public void PaidPurchasesGrantAdsRemovalCoinsAndVehicles()
	{
		Start();
		// Paid answers grant everything: 50+100+150+200+250 coins give the 750 checked below.
		Store.AnswerPaid(true);
		var output = Type("Main_Menu RemoveAdsNow", "Main_Menu BuyCoins50", "Main_Menu BuyCoins100", "Main_Menu BuyCoins150",
			"Main_Menu BuyCoins200", "Main_Menu BuyCoins250", "show");
		Assert.DoesNotContain("RemoveAdsButton", Lines(output));
		Assert.Equal(750, Pref("BusTotalCoins"));
		Type(VehicleMenu);
		// Buying all vehicles unlocks car 1, so moving to it shows playButton and selects it.
		var cars = Lines(Type("CarMovingScript BuyAllVehicles", "CarMovingScript MoveRight", "show"));
		Assert.DoesNotContain("BuyVehiclesButton", cars);
		Assert.Contains("playButton", cars);
		Assert.Equal(1, Pref("SelectedBus"));
	}

	/// <summary>
	/// Each category stores its Monster value, then loads its scene after a delay that "wait 1.1"
	/// passes.
	/// </summary>
	[Theory]
	[InlineData("MonsterSelection", 0, "MainMenu_Monster")]
	[InlineData("Sixx6Monster", 1, "MainMenu_SixBy6")]
	[InlineData("JeepSelection", 2, "MainMenu_Jeep")]
	public void CategoryLoadsItsVehicleMenu(string category, int monster, string scene)
	{
		Start();
		Type("Main_Menu PlayClick", "CarSelection3Types " + category);
		Assert.Equal(monster, Pref("Monster"));
		Assert.Contains("scene " + scene, Type("wait 1.1", "show"));
	}

	[Fact]
	public void MonsterMenuWaitsOneSecondAndBackShowsTheMainPanel()
	{
		Start();
		Type("Main_Menu PlayClick", "CarSelection3Types MonsterSelection", "wait 0.8");
		var loading = Type("show");
		// At 0.8 seconds the delay has not passed, so the main menu scene is still loaded, under
		// its loading screen.
		Assert.Contains("scene MainMenu,", loading);
		Assert.Contains("loadingScreen", Lines(loading));
		var back = Lines(Type("CarSelection3Types Back", "show"));
		Assert.Contains("Mainmenu", back);
		Assert.DoesNotContain("CarSelection3Types", back);
	}

	[Fact]
	public void VehiclesUnlockOnlyWithEnoughCoins()
	{
		// The vehicle menu spends the Coins pref, not BusTotalCoins.
		Start(("Coins", 600));
		Type(VehicleMenu);
		var locked = Lines(Type("CarMovingScript MoveRight", "show"));
		Assert.Contains("coinsText \"600\"", locked);
		Assert.Contains("DontEnoughCoins \"Require :500\"", locked);
		Assert.Contains("unlockButton", locked);
		Assert.DoesNotContain("playButton", locked);
		// Car 2 costs more than 600, so unlocking it changes neither the coins nor the selected
		// car.
		Type("CarMovingScript MoveRight", "CarMovingScript unlockCar");
		Assert.Equal(600, Pref("Coins"));
		Assert.Equal(0, Pref("SelectedBus"));
		// Car 1 costs 500: 600 - 500 leaves 100, and it becomes the selected car.
		var unlocked = Lines(Type("CarMovingScript MoveLeft", "CarMovingScript unlockCar", "show"));
		Assert.Contains("coinsText \"100\"", unlocked);
		Assert.Contains("playButton", unlocked);
		Assert.Equal(100, Pref("Coins"));
		Assert.Equal(1, Pref("SelectedBus"));
	}

	[Fact]
	public void BrowsingStaysWithinCarsZeroToThree()
	{
		Start();
		Type(VehicleMenu);
		// Browsing is clamped, so MoveLeft at car 0 stays on Car0. Four MoveRight steps stop at
		// Car3, which requires 1500.
		Assert.Contains("Car0", Lines(Type("CarMovingScript MoveLeft", "show")));
		var last = Lines(Type("CarMovingScript MoveRight", "CarMovingScript MoveRight", "CarMovingScript MoveRight", "CarMovingScript MoveRight", "show"));
		Assert.Contains("Car3", last);
		Assert.Contains("DontEnoughCoins \"Require :1500\"", last);
	}

	[Fact]
	public void EnvironmentOneIsBoughtThenChosen()
	{
		Start(("BusTotalCoins", 500));
		Type(VehicleMenu);
		// A price of 600 exceeds the 500 balance, so the purchase is refused and LockEnv1 stays 0.
		Assert.Contains("TotalCoins \"500\"", Lines(Type("EnvSelection SelectEnvNum 1", "EnvSelection SelectEnv Env1", "EnvSelection PurchaseEnv1 600", "show")));
		Assert.Equal(0, Pref("LockEnv1"));
		// Paying 300 out of 500 leaves the 200 shown.
		var bought = Lines(Type("EnvSelection PurchaseEnv1 300", "show"));
		Assert.Contains("TotalCoins \"200\"", bought);
		// Only the lines listed before LevelLockManager are searched for a Lock line, so the level
		// locks further down do not count.
		Assert.DoesNotContain("Lock", bought[..System.Array.IndexOf(bought, "LevelLockManager")]);
		Assert.Equal(1, Pref("SelectedEnv"));
		var chosen = Lines(Type("EnvSelection SelectEnv Env1", "show"));
		Assert.Contains("LoadingSpin", chosen);
		Assert.DoesNotContain("EnvSelection", chosen);
		Assert.Contains("scene GamePlay Waypoint", Type("wait 1.1", "show"));
	}

	[Fact]
	public void EnvironmentCloseHidesThePanel()
	{
		Start();
		Type(VehicleMenu);
		var closed = Lines(Type("EnvSelection Close", "show"));
		Assert.DoesNotContain("EnvSelection", closed);
		Assert.Contains("BlackOut", closed);
	}

	[Fact]
	public void LevelsUnlockAfterTheOneBeforeAndStartThroughLoading()
	{
		// levelTwo set to 1 unlocks Level2. The indented Lock line below shows that Level3 still
		// carries its lock child.
		Start(("levelTwo", 1));
		Type(VehicleMenu);
		var levels = Type("LevelLockManager moveLeft", "show");
		Assert.Contains("  Level2\n  Level3 (not interactable)\n    Lock\n", levels);
		Assert.Contains("Level10 (not interactable)", Lines(levels));
		// moveLeft sets the level scrollbar to 0.25, and moveRight brings it back to 0.
		Assert.Contains("viewSlider scrollbar 0.25", Lines(levels));
		Assert.Contains("viewSlider scrollbar 0", Lines(Type("LevelLockManager moveRight", "show")));
		// A level starts through the loading scene, whose slider is part-way after 0.2 seconds.
		// After another second the gameplay objective shows.
		Assert.Contains("scene loading", Type("LevelLockManager startLevel 2", "wait 0.2", "show"));
		Assert.Contains("loadingSlider slider 0.", Type("show"));
		Assert.Contains("MainObjectiveText \"Reach the checkpoints\"", Lines(Type("wait 1", "show")));
		Assert.Contains("scene MainMenu,", Type("GameManager backToMain", "show"));
	}

	[Fact]
	public void OneMusicAcrossTheMenusAndNoneInOtherScenes()
	{
		Start();
		Type(VehicleMenu);
		Assert.Contains("MusicManager", Lines(Type("show")));
		Type("LevelLockManager backToMain", "wait 0.1");
		// Returning to the main menu keeps exactly one MusicManager. The jeep scene has none.
		Assert.Single(Engine.objects, o => o.name == "MusicManager");
		Type("Main_Menu PlayClick", "CarSelection3Types JeepSelection", "wait 0.1");
		Assert.DoesNotContain(Engine.objects, o => o.name == "MusicManager");
	}
}
