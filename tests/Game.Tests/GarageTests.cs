/*
 * Drives the main menu's driver shop, upgrade and tuning screens, race seasons and goals screen
 * through scripted taps and waits, then checks labels, button states and saved keys. Each test
 * builds its save first. It uses either Save, which writes keys after the first run and restarts
 * from that save, or keys written straight after FirstRun for a screen that reads them when it
 * opens. OpenGarage then steps from the main menu into one garage screen. Keys written with
 * ES2.Save in the middle of a test are picked up once the affected screen is closed and reopened,
 * and several tests depend on that.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class GarageTests
{
	// A first-run save with these keys, reloaded so the menu reads them, the main menu up.
	static void Save(params (string key, int value)[] keys)
	{
		Play.FirstRun();
		foreach (var (key, value) in keys) ES2.Save(value, key);
		Play.Start(Play.SaveDir);
		// The half-second wait lets the restarted menu come up before the caller's first tap.
		Play.Run("wait 0.5");
	}

	static void OpenGarage(string screen)
	{
		// Waits 1.5 seconds after opening the garage and half a second after the screen tap, so
		// the screen's labels and buttons are read once they have settled.
		Play.Run("tap MENU_MANAGER.OPEN_GARAGE", "wait 1.5", "tap MENU_MANAGER." + screen, "wait 0.5");
	}

	[Fact]
	public void DriverShopShowsBuysAndSelectsDrivers()
	{
		Save(("PLAYER_LEVEL", 3));
		// One step right of Mac, index 0, is Jack, who is unlocked at level 3.
		Play.Run("tap MENU_MANAGER.OPEN_DRIVER", "wait 1.5", "tap DRIVER_MENU.NEXT_PERS", "wait 1.5");
		Assert.Equal("Jack", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		Assert.Contains("boost", Play.Show("DRIVER_MENU.DRIVER_DESCR"));
		Assert.Equal("1000", Play.Show("DRIVER_MENU.DRIVER_COST"));
		Assert.Equal("active, interactable", Play.Show("DRIVER_MENU.UNLOCK_BUTTON"));
		// Jack costs 1000. Buying him takes the first-run balance from 3500 to 2500, saves him
		// under CHAR2 (index plus one) and makes his index 1 the chosen driver.
		Play.Run("tap DRIVER_MENU.BUY_CHAR", "tap DRIVER_MENU.BUY_CHAR_ACCEPT");
		Assert.Equal("1", Play.Show("CHAR2"));
		Assert.Equal("1", Play.Show("SELECT_CHARACTER"));
		Assert.Equal("2500", Play.Show("PLAYER_MONEY"));
		Play.Run("tap DRIVER_MENU.PREV_PERS", "wait 1.5");
		Assert.Equal("Mac", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		// Mac is owned but not chosen, so he offers a select button, and selecting him writes his
		// index 0.
		Assert.Equal("active", Play.Show("DRIVER_MENU.SELECT_BUTTON"));
		Play.Run("tap DRIVER_MENU.SELECT_CHAR__");
		Assert.Equal("0", Play.Show("SELECT_CHARACTER"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DriverAboveTheLevelOrTheBalanceCannotBeBought()
	{
		Save(("PLAYER_LEVEL", 8), ("PLAYER_MONEY", 2000));
		// Going left from Mac wraps to the last driver, Neal, whose level 45 gate blocks him at
		// level 8.
		Play.Run("tap MENU_MANAGER.OPEN_DRIVER", "wait 1.5", "tap DRIVER_MENU.PREV_PERS", "wait 1.5");
		Assert.Equal("Neal", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		Assert.Equal("NEED LEVEL 45!", Play.Show("DRIVER_MENU.NEED_LVL_POPUP_TXT"));
		Assert.Equal("active, not interactable", Play.Show("DRIVER_MENU.UNLOCK_BUTTON"));
		// Three steps right go Neal to Mac to Jack to the next driver, who costs 2500. No level
		// popup shows, yet 2000 is short of 2500, so the balance alone locks the button.
		Play.Run("tap DRIVER_MENU.NEXT_PERS", "wait 1.5", "tap DRIVER_MENU.NEXT_PERS", "wait 1.5", "tap DRIVER_MENU.NEXT_PERS", "wait 1.5");
		Assert.Equal("2500", Play.Show("DRIVER_MENU.DRIVER_COST"));
		Assert.Equal("inactive", Play.Show("DRIVER_MENU.NEED_LVL_POPUP"));
		Assert.Equal("active, not interactable", Play.Show("DRIVER_MENU.UNLOCK_BUTTON"));
	}

	[Fact]
	public void AQuickSwitchInTheDriverShopShowsOnlyTheNewDriversButtons()
	{
		Save(("CHAR2", 1), ("PLAYER_LEVEL", 8), ("PLAYER_MONEY", 1000));
		// From the owned Jack back to the chosen Mac, then on to Michael, for sale, each before Jack's
		// select button has shown.
		Play.Run("tap MENU_MANAGER.OPEN_DRIVER", "wait 1.5", "tap DRIVER_MENU.NEXT_PERS", "wait 0.6", "tap DRIVER_MENU.PREV_PERS", "wait 1");
		Assert.Equal("Mac", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		// Mac is already chosen, so his select button must stay hidden. An active button here
		// would be one left over from Jack.
		Assert.Equal("inactive", Play.Show("DRIVER_MENU.SELECT_BUTTON"));
		Play.Run("tap DRIVER_MENU.NEXT_PERS", "wait 0.6", "tap DRIVER_MENU.NEXT_PERS", "wait 1");
		Assert.Equal("Michael", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		Assert.Equal("inactive", Play.Show("DRIVER_MENU.SELECT_BUTTON"));
		// From Michael back to the owned Jack before Michael's unlock button has shown.
		Play.Run("wait 1", "tap DRIVER_MENU.NEXT_PERS", "wait 0.6", "tap DRIVER_MENU.PREV_PERS", "wait 0.6", "tap DRIVER_MENU.PREV_PERS", "wait 1");
		Assert.Equal("Jack", Play.Show("DRIVER_MENU.DRIVER_NAME"));
		// StartsWith accepts "inactive" whether or not the hidden button is interactable. Jack is
		// owned, so no unlock button may show.
		Assert.StartsWith("inactive", Play.Show("DRIVER_MENU.UNLOCK_BUTTON"));
	}

	[Fact]
	public void EachUpgradeCategoryBuysTheNextStage()
	{
		Save(("CAR1", 1), ("PLAYER_MONEY", 3600), ("PLAYER_GEAR", 36));
		OpenGarage("OPEN_UPGRADE");
		// Every first stage costs 500 and 5 gears, so seven buys take 3600 down to 100 and 36
		// gears down to 1 without ever running short.
		int money = 3600, gears = 36;
		// Each pair is a screen button suffix and the key suffix saved for car 1. They differ for
		// ENGINES/ENGINE, TRANS/KPP and SUSPENSION/SUSP.
		foreach (var (screen, key) in new[] { ("ENGINES", "ENGINE"), ("TIRES", "TIRES"), ("TRANS", "KPP"), ("BRAKES", "BRAKES"), ("NITRO", "NITRO"), ("SUSPENSION", "SUSP"), ("WEIGHT", "WEIGHT") })
		{
			Play.Run("tap UPGRADE_MENU.TO_" + screen, "wait 1");
			Assert.Equal("500", Play.Show("UPGRADE_MENU.COST_TXT"));
			Assert.Equal("5", Play.Show("UPGRADE_MENU.GEAR_TXT"));
			Assert.Equal("active, interactable", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
			Play.Run("tap UPGRADE_MENU.BUY_ITEM", "tap UPGRADE_MENU.ACCEPT_BUY_ITEM", "tap UPGRADE_MENU.BACK_TO_MAIN");
			Assert.Equal("1", Play.Show("CAR1_" + key));
			// The running totals are decremented inside the assertions, so each pass expects 500
			// and 5 less than the pass before.
			Assert.Equal((money -= 500).ToString(), Play.Show("PLAYER_MONEY"));
			Assert.Equal((gears -= 5).ToString(), Play.Show("PLAYER_GEAR"));
			Assert.Equal(money.ToString(), Play.Show("UPGRADE_MENU.CURRENT_MONEY_TXT"));
			Assert.Equal(gears.ToString(), Play.Show("UPGRADE_MENU.CURRENT_GEAR_TXT"));
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RichardsUpgradeDiscountIsTakenOnceHoweverOftenThePageOpens()
	{
		Save(("CAR1", 1), ("CHAR9", 1), ("PLAYER_MONEY", 450), ("PLAYER_GEAR", 5));
		OpenGarage("OPEN_UPGRADE");
		// Richard is chosen in the driver shop after the upgrade screen's first opening.
		ES2.Save(8, "SELECT_CHARACTER");
		Play.Run("tap MENU_MANAGER.CLOSE_UPGRADE", "wait 1.5", "tap MENU_MANAGER.OPEN_UPGRADE");
		// The engines page is opened twice. With Richard the first stage shows 450, which is 500
		// less a tenth; a second discount would give 405.
		Play.Run("tap UPGRADE_MENU.TO_ENGINES", "wait 1", "tap UPGRADE_MENU.BACK_TO_MAIN", "tap UPGRADE_MENU.TO_ENGINES", "wait 1");
		Assert.Equal("450", Play.Show("UPGRADE_MENU.COST_TXT"));
		Play.Run("tap UPGRADE_MENU.BUY_ITEM", "tap UPGRADE_MENU.ACCEPT_BUY_ITEM");
		// Paying 450 from a balance of 450 leaves 0, which shows that the price on the page is the
		// price charged.
		Assert.Equal("0", Play.Show("PLAYER_MONEY"));
	}

	[Fact]
	public void AReopenedUpgradeScreenOffersTheBuyButtonOnlyForTheNewCarsStage()
	{
		Save(("CAR1", 1), ("CAR2", 1), ("CAR2_ENGINE", 2), ("PLAYER_LEVEL", 10), ("PLAYER_MONEY", 600), ("PLAYER_GEAR", 50));
		OpenGarage("OPEN_UPGRADE");
		// Car 1's engine page is left open, the garage moves to car 2, whose engine is at stage 2,
		// and the upgrade screen reopens.
		Play.Run("tap UPGRADE_MENU.TO_ENGINES", "wait 1", "tap MENU_MANAGER.CLOSE_UPGRADE", "wait 1.5", "tap MENU_MANAGER.NEXT_CAR", "wait 1.5", "tap MENU_MANAGER.OPEN_UPGRADE");
		// Right after reopening, the button is hidden. Car 1's stage, at 500 and 5 gears, would
		// have been buyable with 600 and 50.
		Assert.StartsWith("inactive", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
		Play.Run("wait 1");
		// After a second the button shows for car 2's next stage, locked with this save.
		Assert.Equal("active, not interactable", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
	}

	[Fact]
	public void TooLittleMoneyOrGearsLocksTheUpgrade()
	{
		Save(("CAR1", 1), ("PLAYER_MONEY", 499), ("PLAYER_GEAR", 10));
		OpenGarage("OPEN_UPGRADE");
		Play.Run("tap UPGRADE_MENU.TO_ENGINES", "wait 1");
		// 499 is one short of the 500 price.
		Assert.Equal("active, not interactable", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
		// The upgrade screen reads the balance each time it opens.
		ES2.Save(600, "PLAYER_MONEY");
		ES2.Save(4, "PLAYER_GEAR");
		// Now 600 covers the money, but 4 gears are one short of 5, so the nitro stage stays
		// locked.
		Play.Run("tap MENU_MANAGER.CLOSE_UPGRADE", "wait 1.5", "tap MENU_MANAGER.OPEN_UPGRADE", "tap UPGRADE_MENU.TO_NITRO", "wait 1");
		Assert.Equal("active, not interactable", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
		ES2.Save(10, "PLAYER_GEAR");
		// With 10 gears both prices are met once the screen reopens and its button has had a
		// second to show.
		Play.Run("tap MENU_MANAGER.CLOSE_UPGRADE", "wait 1.5", "tap MENU_MANAGER.OPEN_UPGRADE", "wait 1");
		Assert.Equal("active, interactable", Play.Show("UPGRADE_MENU.BUY_BUTTON"));
	}

	[Fact]
	public void TuningSavesPartsCamberLightAndPlateForTheNextSpawn()
	{
		Save(("CAR1", 1), ("CAR2", 1), ("PLAYER_MONEY", 2000));
		OpenGarage("OPEN_TUNING");
		// Choosing front part 1 and going back saves it as CAR1_FRONT at once.
		Play.Run("tap TUNING_MENU.TO_FRONT", "tap TUNING_MENU.CHANGE_FRONT 1", "tap TUNING_MENU.BACK_TO_MAIN");
		Assert.Equal("1", Play.Show("CAR1_FRONT"));
		Play.Run("tap TUNING_MENU.TO_CAMBER", "set TUNING_MENU.CAMBER_SLIDER 7", "tap TUNING_MENU.CHANGE_CAMBER", "tap TUNING_MENU.SAVE_CAMBER", "tap TUNING_MENU.BACK_TO_MAIN");
		Assert.Equal("7", Play.Show("CAR1_CAMBER"));
		// The front part and the camber together take 2000 down to 1750. The next test shows
		// camber alone costing 250.
		Assert.Equal("1750", Play.Show("PLAYER_MONEY"));
		Play.Run("tap TUNING_MENU.TO_COLORS", "tap TUNING_MENU.SET_OFF", "tap TUNING_MENU.SAVE_COLOR_");
		// Switching the light off saves 0 and charges nothing.
		Assert.Equal("0", Play.Show("CAR1_LIGHT"));
		Assert.Equal("1750", Play.Show("PLAYER_MONEY"));
		Play.Run("tap TUNING_MENU.SET_RED", "tap TUNING_MENU.SAVE_COLOR_", "tap TUNING_MENU.BACK_TO_MAIN");
		// Red saves the light as on with components 1, 0, 0 and costs 500, taking 1750 to 1250.
		Assert.Equal("1 1 0 0", string.Join(" ", Play.Show("CAR1_LIGHT"), Play.Show("CAR1_LIGHT_R"), Play.Show("CAR1_LIGHT_G"), Play.Show("CAR1_LIGHT_B")));
		Assert.Equal("1250", Play.Show("PLAYER_MONEY"));
		Play.Run("tap TUNING_MENU.TO_PLATE", "set TUNING_MENU.INPUT FAST", "tap TUNING_MENU.CHANGE_PLATE", "tap TUNING_MENU.SAVE_PLATE");
		Assert.Equal("FAST", Play.Show("CAR1_NAME"));
		// Saving the plate costs 300, taking 1250 to 950.
		Assert.Equal("950", Play.Show("PLAYER_MONEY"));
		// A plate that is applied but not saved changes only the preview. Leaving the screen
		// brings back the saved FAST.
		Play.Run("set TUNING_MENU.INPUT UNPAID", "tap TUNING_MENU.CHANGE_PLATE");
		Assert.Equal("UNPAID", Play.Show("CUSTOMIZER_.CARNAME"));
		Play.Run("tap TUNING_MENU.BACK_TO_MAIN");
		Assert.Equal("FAST", Play.Show("CUSTOMIZER_.CARNAME"));

		Play.Run("tap MENU_MANAGER.CLOSE_TUNING", "wait 1.5");
		// The car present after tuning closes carries every saved choice: plate text, light, rear
		// left camber and front mesh.
		CUSTOMIZER_ car = Object.FindObjectOfType<CUSTOMIZER_>();
		Assert.Equal("FAST", car.CARNAME.text);
		Assert.True(car.LIGHT.activeInHierarchy);
		Assert.Equal(7, car.GetComponent<RCC_CarControllerV3>().RearLeftWheelCollider.camber);
		// Assert.Same compares references, so the front mesh must be exactly element 1 of _FRONT.
		Assert.Same(car._FRONT[1], car.CAR_FRONT.GetComponent<MeshFilter>().mesh);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TuningChargesFromTheBalanceLeftByAnUpgradeSinceItsLastOpening()
	{
		Save(("CAR1", 1), ("PLAYER_MONEY", 2000), ("PLAYER_GEAR", 10));
		OpenGarage("OPEN_TUNING");
		// The engine stage takes 500 of the 2000 while tuning is closed. Camber 3 then takes 250
		// from the 1500 left, giving 1250; a balance kept from tuning's first opening would give
		// 1750.
		Play.Run("tap MENU_MANAGER.CLOSE_TUNING", "wait 1.5", "tap MENU_MANAGER.OPEN_UPGRADE", "tap UPGRADE_MENU.TO_ENGINES", "wait 1",
			"tap UPGRADE_MENU.BUY_ITEM", "tap UPGRADE_MENU.ACCEPT_BUY_ITEM", "tap MENU_MANAGER.CLOSE_UPGRADE", "wait 1.5", "tap MENU_MANAGER.OPEN_TUNING",
			"tap TUNING_MENU.TO_CAMBER", "set TUNING_MENU.CAMBER_SLIDER 3", "tap TUNING_MENU.CHANGE_CAMBER", "tap TUNING_MENU.SAVE_CAMBER");
		Assert.Equal("1250", Play.Show("PLAYER_MONEY"));
	}

	[Fact]
	public void RaceSeasonsShowProgressAndTheLevelGateAndACityRaceLoadsSunRiseTown()
	{
		// A third place in RACE_2 and a finish in RACE_TRAFFIC1 are the two completed races the
		// season counts.
		Save(("CAR1", 1), ("RACE_2", 3), ("RACE_TRAFFIC1", 1));
		Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU", "tap MENU_MANAGER.OPEN_RACESMENU", "wait 0.1");
		Assert.Equal("SEASON 1", Play.Show("RACE_MENU.SEASON_NAME"));
		Assert.Equal("COMPLETE 2 / 25", Play.Show("RACE_MENU.COMPLETE_TXT"));
		Assert.Equal("3 место", Play.Show("RACE_2.PLACE_TXT"));
		Assert.Equal("active", Play.Show("RACE_TRAFFIC1.COMPLETE_"));
		// One step right is season 2, locked below level 10, so its RACE_14 entry is not built.
		Play.Run("tap RACE_MENU.NEXT");
		Assert.Equal("need 10 level!", Play.Show("RACE_MENU.NEED_LEVEL_TXT"));
		Assert.Equal("active", Play.Show("RACE_MENU.NEED_LEVEL"));
		Assert.Null(GameObject.Find("RACE_14"));
		// Two steps left go back to season 1 and then wrap to the last season, gated at level 50.
		Play.Run("tap RACE_MENU.PREV", "tap RACE_MENU.PREV");
		Assert.Equal("need 50 level!", Play.Show("RACE_MENU.NEED_LEVEL_TXT"));

		// At level 10, two steps right pass season 1 and reach season 2, which is now built.
		Play.Run("set MENU_MANAGER.PLAYER_LEVEL 10", "tap RACE_MENU.NEXT", "tap RACE_MENU.NEXT");
		Assert.Equal("SEASON 2", Play.Show("RACE_MENU.SEASON_NAME"));
		RACE_ city = GameObject.Find("RACE_14").GetComponent<RACE_>();
		// Starting RACE_14 loads scene 1 and passes the location, race index 14 and the from-menu
		// flag through static fields.
		Assert.Contains("scene 1", Play.Run("tap RACE_14.START_RACE"));
		Assert.Equal("SunRise town", city.LOADING_LOCATION.text);
		Assert.Equal(1, MENU_MANAGER.LOADING_LEVEL);
		Assert.Equal(14, GAME_MANAGER.NEED_INDEX);
		Assert.True(GAME_MANAGER.START_RACE_FROM_MENU);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EveryGoalMetOpensTheEndOfTheGameOnce()
	{
		// No restart follows these writes; the goals screen reads the keys itself when it opens.
		Play.FirstRun();
		for (int i = 1; i <= 10; i++) ES2.Save(1, "CAR" + i);
		for (int i = 2; i <= 15; i++) ES2.Save(1, "CHAR" + i);
		for (int i = 0; i < 22; i++) ES2.Save(1, "HOUSE_" + i);
		for (int i = 0; i < 83; i++) ES2.Save(2, "RACE_" + i);
		for (int i = 0; i < 62; i++) ES2.Save(1, "RACE_TRAFFIC" + i);
		foreach (string job in new[] { "TAXI", "MEDIC", "COP" }) { ES2.Save(10, job + "_DRIVER_LEVEL"); ES2.Save(1, job + "_LICENSE"); }
		foreach (string key in new[] { "ALL_MONEY", "SALE_ALL", "ALL_EVENTS" }) ES2.Save(5000, key);
		ES2.Save(50, "DAY_ALL");
		ES2.Save(70, "PLAYER_LEVEL");
		Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU", "tap MENU_MANAGER.OPEN_TARGETSMENU");
		// 83 races plus 62 traffic races make the 145 of the first goal.
		Assert.Equal("145 / 145", Play.Show("TARGETS_MENU.ZADANIE1_TXT"));
		Assert.Equal("22 / 22", Play.Show("TARGETS_MENU.ZADANIE5_TXT"));
		Assert.Equal("10 / 10", Play.Show("TARGETS_MENU.ZADANIE6_TXT"));
		Assert.Equal("70 / 70", Play.Show("TARGETS_MENU.ZADANIE8_TXT"));
		Assert.Equal("50 / 50", Play.Show("TARGETS_MENU.ZADANIE4_TXT"));
		Assert.Equal("active", Play.Show("TARGETS_MENU.END_GAME"));
		// Closing the end panel saves END_GAME as 1. From then on the panel stays hidden on
		// reopening, even though every goal is still met.
		Play.Run("tap TARGETS_MENU.CLOSE_END_GAME", "tap MENU_MANAGER.CLOSE_TARGETSMENU", "tap MENU_MANAGER.OPEN_TARGETSMENU");
		Assert.Equal("1", Play.Show("END_GAME"));
		Assert.Equal("inactive", Play.Show("TARGETS_MENU.END_GAME"));
		Assert.Empty(Engine.Errors);
	}
}
