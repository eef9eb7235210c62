/*
 * Checks the main menu's screens in scene 0 by running tap, wait and set commands and comparing
 * the values shown, with every test starting from Play.FirstRun. Expect runs one command and fails
 * on any error line except a missing builder. It then compares each TARGET.FIELD=value pair
 * against Play.Show. Keys written with ES2.Save between taps are read when a screen next opens,
 * and some tests restart from the save folder with Play.Start so the menu reloads them. Static
 * fields such as MONEY_, CURRENT_CAR_OBJ and SELECT_SCHOOL_ are set by hand where a test needs a
 * known starting value.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 0's main-menu jobs, each from a save made by the first run.
[Collection("engine")]
public class MenuTests
{
	// Runs a command that must not fail, then checks "TARGET.FIELD=value" pairs.
	static void Expect(string command, params string[] shows)
	{
		Assert.DoesNotContain(Play.Run(command), l => l.StartsWith("error:") && !l.EndsWith("has no builder"));
		foreach (string s in shows)
		{
			// The target and field are on the left of the '=' and the expected shown text is on
			// the right.
			string[] wv = s.Split('=');
			Assert.Equal(wv[1], Play.Show(wv[0]));
		}
	}

	[Fact]
	public void DailyBonusPaysTheDayOnceThenCountsDown()
	{
		Play.FirstRun();
		// The static MONEY_ is cleared first, so the 500 read after GET_BONUS is the day-0 bonus
		// alone.
		MENU_MANAGER.MONEY_ = 0;
		Expect("tap MENU_MANAGER.GET_BONUS", "MENU_MANAGER.MONEY_=500", "DAY_0.interactable=True", "DAY_1.interactable=False", "MENU_MANAGER.BONUSMENU_UI=active");
		Expect("tap MENU_MANAGER.GETBONUS_POPUP", "MENU_MANAGER.MONEY_ADD_BONUS_TXT=+500");
		Expect("tap MENU_MANAGER.GRAB_BONUS", "BONUS_DAY=1", "DAY_0.interactable=False");
		// The next reward time is stored as a DateTime binary and must lie between 23.9 and 24
		// hours ahead.
		TimeSpan ahead = DateTime.FromBinary(long.Parse(Play.Show("NextRewardTimePPK"))) - DateTime.Now;
		Assert.InRange(ahead.TotalHours, 23.9, 24);
		// After the wait the 500 bonus lands, taking 3500 to 4000.
		Expect("wait 1.5", "PLAYER_MONEY=4000", "MENU_MANAGER.CURRENT_MONEY_TXT=4000");
		Assert.StartsWith("WILL BE 23:59:", Play.Show("MENU_MANAGER.BONUS_TXT"));
		// A second grab before the time is up adds nothing, so the balance stays at 4000.
		Expect("tap MENU_MANAGER.GRAB_BONUS");
		Expect("wait 1.5", "PLAYER_MONEY=4000");
		Expect("tap MENU_MANAGER.TO_MAINMENU", "MENU_MANAGER.BONUSMENU_UI=inactive", "MENU_MANAGER.MAINMENU_UI=active");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GarageRefusesCarsAboveLevelOrBalanceAndSellsTheTaxi()
	{
		Play.FirstRun();
		ES2.Save(2000, "PLAYER_MONEY");
		Expect("tap MENU_MANAGER.OPEN_GARAGE");
		// 2000 is under the taxi's 3000 price.
		Expect("wait 1.5", "MENU_MANAGER.GARAGE_CAR_NAME=TAXI", "MENU_MANAGER.GARAGE_CAR_COST=3000", "MENU_MANAGER.BUYCAR_BUTTON=active, not interactable");
		ES2.Save(3500, "PLAYER_MONEY");
		Play.Start(Play.SaveDir);
		// After the restart the static CURRENT_CAR_OBJ is cleared too, before the garage opens
		// with the new 3500 balance.
		MENU_MANAGER.CURRENT_CAR_OBJ = null;
		Expect("tap MENU_MANAGER.OPEN_GARAGE");
		Play.Run("wait 1", "tap MENU_MANAGER.NEXT_CAR");
		// Thunder costs 8000 and needs level 5, both out of reach here.
		Expect("wait 1", "MENU_MANAGER.GARAGE_CAR_NAME=thunder", "MENU_MANAGER.GARAGE_CAR_COST=8000",
			"MENU_MANAGER.NEEDLV_TXT=NEED LEVEL 5!", "MENU_MANAGER.NEED_LEVEL_POPUP=active", "MENU_MANAGER.BUYCAR_BUTTON=active, not interactable");
		Play.Run("tap MENU_MANAGER.PREV_CAR");
		Expect("wait 1", "MENU_MANAGER.GARAGE_CAR_NAME=TAXI", "MENU_MANAGER.BUYCAR_BUTTON=active, interactable");
		Expect("tap MENU_MANAGER.BUY_CAR", "MENU_MANAGER.BUYCAR_UI=active");
		Expect("tap MENU_MANAGER.BUY_CAR_CANCEL", "MENU_MANAGER.BUYCAR_UI=inactive", "PLAYER_MONEY=3500");
		Play.Run("tap MENU_MANAGER.BUY_CAR");
		// Buying takes 3000 from 3500, saves CAR1 and selects index 0.
		Expect("tap MENU_MANAGER.BUY_CAR_ACCEPT", "PLAYER_MONEY=500", "CAR1=1", "SELECT_CAR=0", "MENU_MANAGER.CURRENT_MONEY_TXT2=500");
		Expect("tap MENU_MANAGER.SELECT_CAR", "SELECT_CAR=0", "MENU_MANAGER.CURRENT_CAR=active");
		Expect("tap MENU_MANAGER.CLOSE_GARAGE", "MENU_MANAGER.MAINMENU_UI=active", "MENU_MANAGER.GARAGEMENU_UI=inactive");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AQuickSwitchInTheGarageShowsOnlyTheNewCarsButtons()
	{
		Play.FirstRun();
		ES2.Save(1, "CAR1");
		ES2.Save(1, "CAR2");
		// Back to the owned taxi before the buy button of PROJECT: Z has shown.
		Play.Run("tap MENU_MANAGER.OPEN_GARAGE", "wait 1.5", "tap MENU_MANAGER.PREV_CAR", "wait 0.6", "tap MENU_MANAGER.NEXT_CAR", "wait 1");
		Assert.Equal("TAXI", Play.Show("MENU_MANAGER.GARAGE_CAR_NAME"));
		// Left of the taxi the list wraps to the last car. The quick return must leave the owned
		// taxi without a buy button.
		Assert.StartsWith("inactive", Play.Show("MENU_MANAGER.BUYCAR_BUTTON"));
		// On from the owned thunder to the medic, for sale, before thunder's select button has shown.
		Play.Run("tap MENU_MANAGER.NEXT_CAR", "wait 0.6", "tap MENU_MANAGER.NEXT_CAR", "wait 1");
		Assert.Equal("medic", Play.Show("MENU_MANAGER.GARAGE_CAR_NAME"));
		Assert.Equal("inactive", Play.Show("MENU_MANAGER.SELECT_BUTTON"));
		// After a full wait thunder's select button shows, and switching straight to the medic
		// hides it at once.
		Play.Run("tap MENU_MANAGER.PREV_CAR", "wait 1.5", "tap MENU_MANAGER.NEXT_CAR");
		Assert.Equal("inactive", Play.Show("MENU_MANAGER.SELECT_BUTTON"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShopRewardsAddMoneyAndDetails()
	{
		Play.FirstRun();
		Play.Run("tap MENU_MANAGER.WATCH_FREE_MONEY", "tap MENU_MANAGER.WATCH_FREE_DETAIL");
		// Free money adds 250 to the 3500 start.
		Assert.Equal("3750", Play.Show("PLAYER_MONEY"));
		Assert.Equal("10", Play.Show("PLAYER_GEAR"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SchoolNeedsTheCarAndTheFeeAndChargesOnce()
	{
		Play.FirstRun();
		// Without the taxi, both the taxi school and the medic school are marked unavailable.
		Expect("tap MENU_MANAGER.OPEN_SCHOOL", "MENU_MANAGER.TAXI_NO_AVAIBLE=active", "SELECT_SCHOOL_BUTTON.interactable=False");
		Expect("tap MENU_MANAGER.NEXT_SCHOOL", "MENU_MANAGER.SCHOOL_MEDIC=active", "MENU_MANAGER.MED_NO_AVAIBLE=active");
		Play.Run("tap MENU_MANAGER.PREV_SCHOOL", "tap MENU_MANAGER.CLOSE_SCHOOL");
		ES2.Save(1, "CAR1");
		ES2.Save(400, "PLAYER_MONEY");
		// Owning CAR1 clears the taxi lock, but 400 does not cover the fee.
		Expect("tap MENU_MANAGER.OPEN_SCHOOL", "MENU_MANAGER.TAXI_NO_AVAIBLE=inactive", "SELECT_SCHOOL_BUTTON.interactable=False");
		Play.Run("tap MENU_MANAGER.CLOSE_SCHOOL");
		ES2.Save(600, "PLAYER_MONEY");
		Expect("tap MENU_MANAGER.OPEN_SCHOOL", "SELECT_SCHOOL_BUTTON.interactable=True", "MENU_MANAGER.SCHOOL_TEXT=Select");
		// The static is reset to 0 before playing, and playing sets it to 1.
		MENU_MANAGER.SELECT_SCHOOL_ = 0;
		var lines = Play.Run("tap MENU_MANAGER.PLAY_SCHOOL");
		// The school start's only output is the load of scene 5.
		Assert.Equal(new[] { "scene 5" }, lines);
		// The fee taken is 500, taking 600 to 100.
		Expect("wait 0.1", "MENU_MANAGER.SELECT_SCHOOL_=1", "PLAYER_MONEY=100", "TAXI_LICENSE_START=1");
		Play.Start(Play.SaveDir);
		// After a restart the school shows continue, and playing again leaves the balance at 100.
		Expect("tap MENU_MANAGER.OPEN_SCHOOL", "MENU_MANAGER.SCHOOL_TEXT=continue", "SELECT_SCHOOL_BUTTON.interactable=True");
		Expect("tap MENU_MANAGER.PLAY_SCHOOL", "PLAYER_MONEY=100");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GameMenuNeedsTheTaxiAndTheCityLevel10()
	{
		Play.FirstRun();
		// Without a car the game menu stays shut and a buy-a-car-first popup shows over the main
		// menu.
		Expect("tap MENU_MANAGER.OPEN_GAMEMENU", "MENU_MANAGER.BUY_CAR_BEFORE=active", "MENU_MANAGER.GAMEMENU_UI=inactive", "MENU_MANAGER.MAINMENU_UI=active");
		Play.Run("tap MENU_MANAGER.CLOSE_BEFORE");
		ES2.Save(1, "CAR1");
		Expect("tap MENU_MANAGER.OPEN_GAMEMENU", "MENU_MANAGER.GAMEMENU_UI=active", "MENU_MANAGER.MAINMENU_UI=inactive", "MENU_MANAGER.BUY_CAR_BEFORE=inactive");
		Expect("tap MENU_MANAGER.OPEN_SELECTLOCATION", "MENU_MANAGER.STARTMENU_UI=active", "MENU_MANAGER.FARM_LOC=active");
		Expect("tap MENU_MANAGER.NEXT_LOC", "MENU_MANAGER.CITY_LOC=active", "MENU_MANAGER.CITYLOCKED_UI=active", "START_BUTTON.interactable=False");
		// PLAYER_LEVEL is set on the manager directly, then the city page is opened afresh to read
		// it.
		Play.Run("tap MENU_MANAGER.PREV_LOC", "set MENU_MANAGER.PLAYER_LEVEL 10");
		Expect("tap MENU_MANAGER.NEXT_LOC", "MENU_MANAGER.CITYLOCKED_UI=inactive", "START_BUTTON.interactable=True");
		// The location label is taken before PLAY and checked after scene 1 has loaded.
		UnityEngine.UI.Text location = UnityEngine.Object.FindObjectOfType<MENU_MANAGER>().LOADING_LOCATION;
		Assert.Contains("scene 1", Play.Run("tap MENU_MANAGER.PLAY_BUTTON"));
		Assert.Equal(1, MENU_MANAGER.LOADING_LEVEL);
		Assert.Equal("SunRise town", location.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OtherMainMenuButtonsShowAndHideTheirScreens()
	{
		Play.FirstRun();
		Expect("tap MENU_MANAGER.OPEN_OPTIONS", "MENU_MANAGER.OPTIONS_MENU=active", "MENU_MANAGER.MAINMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_OPTIONS", "MENU_MANAGER.OPTIONS_MENU=inactive", "MENU_MANAGER.MAINMENU_UI=active");
		// Without a car the farm only shows its unavailable popup, and the main menu stays up.
		Expect("tap MENU_MANAGER.OPEN_FERM", "MENU_MANAGER.FARM_NO_AVAILBE=active", "MENU_MANAGER.MAINMENU_UI=active");
		Expect("tap MENU_MANAGER.CLOSE_NO_FARM", "MENU_MANAGER.FARM_NO_AVAILBE=inactive");
		ES2.Save(1, "CAR1");
		Play.Run("tap MENU_MANAGER.CLOSE_FERM");
		Expect("tap MENU_MANAGER.OPEN_FERM", "MENU_MANAGER.FARMMENU_UI=active", "MENU_MANAGER.FARMCAMERA=active", "MENU_MANAGER.MAINMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_FERM", "MENU_MANAGER.FARMMENU_UI=inactive", "MENU_MANAGER.MAINCAMERA=active");
		Expect("tap MENU_MANAGER.OPEN_DRIVER", "MENU_MANAGER.DRIVERMENU_UI=active", "MENU_MANAGER.DRIVERCAMERA=active", "MENU_MANAGER.CURRENT_MONEY_TXT3=3500");
		Expect("tap MENU_MANAGER.CLOSE_DRIVER", "MENU_MANAGER.DRIVERMENU_UI=inactive", "MENU_MANAGER.MAINMENU_UI=active");
		// Opening and closing the driver menu leaves exactly one object tagged CHARACTER.
		Assert.Single(GameObject.FindGameObjectsWithTag("CHARACTER"));
		Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU");
		Expect("tap MENU_MANAGER.OPEN_RACESMENU", "MENU_MANAGER.RACEMENU_UI=active", "MENU_MANAGER.GAMEMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_RACESMENU", "MENU_MANAGER.RACEMENU_UI=inactive", "MENU_MANAGER.GAMEMENU_UI=active");
		Expect("tap MENU_MANAGER.OPEN_TARGETSMENU", "MENU_MANAGER.TARGETS_UI=active", "MENU_MANAGER.GAMEMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_TARGETSMENU", "MENU_MANAGER.TARGETS_UI=inactive", "MENU_MANAGER.GAMEMENU_UI=active");
		Play.Run("tap MENU_MANAGER.CLOSE_GAMEMENU", "tap MENU_MANAGER.OPEN_GARAGE", "wait 1");
		Expect("tap MENU_MANAGER.OPEN_UPGRADE", "MENU_MANAGER.UPGRADEMENU_UI=active", "MENU_MANAGER.GARAGEMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_UPGRADE", "MENU_MANAGER.UPGRADEMENU_UI=inactive", "MENU_MANAGER.GARAGEMENU_UI=active");
		Play.Run("wait 1");
		Expect("tap MENU_MANAGER.OPEN_TUNING", "MENU_MANAGER.TUNINGMENU_UI=active", "MENU_MANAGER.GARAGEMENU_UI=inactive");
		Expect("tap MENU_MANAGER.CLOSE_TUNING", "MENU_MANAGER.TUNINGMENU_UI=inactive", "MENU_MANAGER.GARAGEMENU_UI=active");
		Play.Run("tap MENU_MANAGER.CLOSE_GARAGE");
		ES2.Save(42, "BEST_SCORE");
		Expect("tap MENU_MANAGER.OPEN_VILLY", "MENU_MANAGER.BIRD_UI=active", "MENU_MANAGER.BIRD_RECORD=42");
		Expect("tap MENU_MANAGER.OPEN_ACHIV_MENU", "MENU_MANAGER.ACHIV_MENU=active");
		Expect("tap MENU_MANAGER.CLOSE_ACHIV_MENU", "MENU_MANAGER.ACHIV_MENU=inactive");
		Expect("tap MENU_MANAGER.CLOSE_RATE", "RATE_GAME=4");
		// Accepting the rating produces exactly one output line, an open url.
		Assert.StartsWith("open url: https://play.google.com/", Play.Run("tap MENU_MANAGER.ACCEPT_RATE").Single());
		Assert.Equal("open url: https://example.com/", Play.Run("tap MENU_MANAGER.OPEN_URL https://example.com/").Single());
		Expect("tap MENU_MANAGER.ACCEPT_POLITIC", "MENU_MANAGER.POLITIC_UI=inactive", "MENU_MANAGER.GDPR_UI=active");
		Expect("tap MENU_MANAGER.ACCEPT_GDPR", "GDPR=1", "MENU_MANAGER.GDPC_ACCEPT_UI=active", "MENU_MANAGER.GDPR_UI=inactive");
		Expect("tap MENU_MANAGER.CANCEL_GDPR", "GDPR=0", "MENU_MANAGER.GDPC_CANCEL_UI=active");
		Expect("tap MENU_MANAGER.CLOSE_GDPR", "MENU_MANAGER.GDPC_CANCEL_UI=inactive", "MENU_MANAGER.GDPC_ACCEPT_UI=inactive", "MENU_MANAGER.START_UI=active");
		Expect("tap MENU_MANAGER.SELECT_RUS_", "MENU_MANAGER.SELECT_RUS=active", "MENU_MANAGER.SELECT_ENG=inactive");
		Expect("tap MENU_MANAGER.SELECT_ENG_", "MENU_MANAGER.SELECT_ENG=active", "MENU_MANAGER.SELECT_RUS=inactive");
		Expect("tap MENU_MANAGER.OPEN_QUIT", "MENU_MANAGER.QUIT_MENU=active");
		Expect("tap MENU_MANAGER.CANCEL_QUIT", "MENU_MANAGER.QUIT_MENU=inactive");
		// Accepting quit only raises Engine.QuitRequested, so the test restarts from the save to
		// go on.
		Play.Run("tap MENU_MANAGER.OPEN_QUIT", "tap MENU_MANAGER.ACCEPT_QUIT");
		Assert.True(Engine.QuitRequested);
		Play.Start(Play.SaveDir);
		// LOAD_VILLY loads scene 7 and prints nothing else.
		Assert.Equal(new[] { "scene 7" }, Play.Run("tap MENU_MANAGER.LOAD_VILLY"));
		Assert.Empty(Engine.Errors);
	}
}
