/*
 * Starts free roam in scene 1 from a new save with the taxi bought, and checks what GAME_MANAGER
 * and its neighbours do with saved settings, the pause menu, fuel and water, XP, pickups, stunt
 * bars, the radio, travel between farm and city, and rain. Play1 clears the logged Android calls,
 * lets Play.Game write the given keys and press PLAY, then hands back the live GAME_MANAGER. Most
 * steps then set a field or wait, and read saved keys back through Play.Show.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Scene 1, free roam: start, pause, fuel and water, XP, pickups, stunts, radio, map travel, weather,
// vibration.
[Collection("engine")]
public class GameTests
{
	/// <summary>A new save with the taxi bought, the given keys, then PLAY from the main menu.</summary>
	static GAME_MANAGER Play1(params (string key, object value)[] save)
	{
		// Cleared first, so the vibrate check sees only the calls made by this start.
		AndroidJavaObject.Calls.Clear();
		Play.Game(save);
		return Object.FindObjectOfType<GAME_MANAGER>();
	}

	[Fact]
	public void PlayStartsTheSelectedCarOnTheFarmWithItsStatsPerkAndSettings()
	{
		GAME_MANAGER game = Play1(("VIBRO", 1), ("SELECT_CHARACTER", 4), ("TRAFFIC", 2), ("VIEW_DISTANCE", 3), ("CAR1_ENGINE", 2));
		// PLAY starts at the farm, scene 1 with LOADING_LEVEL 0, and its exit leads to the city.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, MENU_MANAGER.LOADING_LEVEL);
		RCC_CarControllerV3 car = GameObject.Find("PLAYER_CAR_1(Clone)").GetComponent<RCC_CarControllerV3>();
		Assert.Same(car, RCC_SceneManager.Instance.activePlayerVehicle);
		Assert.Same(car, Object.FindObjectOfType<RCC_Camera>().playerCar);
		Assert.Contains(game.START_POSITION_FARM, p => p.x == car.transform.position.x && p.z == car.transform.position.z);
		// The saved SELECT_CHARACTER 4, CAR1_ENGINE 2, TRAFFIC 2 and VIEW_DISTANCE 3 come out as
		// these numbers.
		Assert.Equal(4200f, car.engineTorque);
		Assert.Equal(93f, GAME_MANAGER.PLAYER_MAXIMUM_SPEED);
		Assert.Equal(95, GAME_MANAGER.MORE_BENZIN);
		Assert.Equal(14, GAME_MANAGER.TRAFFIC_MAXIMUM);
		Assert.Equal(230f, Camera.main.farClipPlane);
		Assert.True(Object.FindObjectOfType<ENTER_TO>().TO_CITY);
		// VIBRO 1 makes the start send a vibrate call through Android.
		Assert.Contains("Call(vibrate, 1)", Play.Show("AndroidJavaObject.Calls"));
		Play.Run("wait 2");
		// Two seconds in, the music manager shows its stop button.
		Assert.Equal("active", Play.Show("MUSIC_MANAGER.STOP_BUTTON"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseSavesOptionsResumesRestartsAndQuits()
	{
		Play1();
		Play.Run("tap GAME_MANAGER.PAUSE");
		// Pause stops time.
		Assert.Equal(0f, Time.timeScale);
		Play.Run("tap GAME_MANAGER.TO_OPTIONS", "set GAME_MANAGER.MAIN_VOLUME_SLIDER 4", "tap GAME_MANAGER.CHANGE_MAINVOLUME",
			"set GAME_MANAGER.MUSIC_VOLUME_SLDIER 3", "tap GAME_MANAGER.CHANGE_MUSICVOLUME", "tap GAME_MANAGER.SELECT_GYRO", "tap GAME_MANAGER.TO_MAIN");
		// The pause sliders are saved as tenths: 4 becomes 0.4 and 3 becomes 0.3; the gyro choice
		// saves CONTROL as 2.
		Assert.Equal("0.4", Play.Show("MAIN_VOLUME"));
		Assert.Equal("0.3", Play.Show("MUSIC_VOLUME"));
		Assert.Equal("2", Play.Show("CONTROL"));
		Play.Run("tap GAME_MANAGER.PAUSE_QUIT_", "tap GAME_MANAGER.PAUSE_QUIT_NO", "tap GAME_MANAGER.RESUME");
		Assert.Equal(1f, Time.timeScale);
		// Resume restores time scale 1 and applies the saved main volume to the listener.
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.PAUSE_CANVAS"));
		Assert.Contains("scene 1", Play.Run("tap GAME_MANAGER.PAUSE", "tap GAME_MANAGER.PAUSE_RESTART_", "tap GAME_MANAGER.PAUSE_RESTART_YES"));
		Assert.Contains("scene 0", Play.Run("tap GAME_MANAGER.PAUSE", "tap GAME_MANAGER.PAUSE_QUIT_", "tap GAME_MANAGER.PAUSE_QUIT_YES"));
		// Quitting from pause leaves the time scale at 1 in the menu.
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnEmptyTankEndsTheFareAndRefillingCosts250AndSinkingPutsTheCarBack()
	{
		Play1();
		Play.Run("set TAXI_MANAGER.PASSENGER_PICKUP true", "set GAME_MANAGER.PLAYER_FUEL 0.005", "wait 0.5");
		// With a fare on and almost no fuel, half a second empties the tank, ends the fare and
		// opens the fuel panel.
		Assert.Equal("active", Play.Show("GAME_MANAGER.FUEL_END_UI"));
		Assert.False(TAXI_MANAGER.PASSENGER_PICKUP);
		Play.Run("tap GAME_MANAGER.FUEL_MONEY");
		// Refilling for money costs 250 and fills the tank: 3500 - 250 = 3250.
		Assert.Equal("3250", Play.Show("PLAYER_MONEY"));
		Assert.Equal(1f, GAME_MANAGER.PLAYER_FUEL);
		Play.Run("set GAME_MANAGER.PLAYER_FUEL 0.005", "wait 0.5", "tap GAME_MANAGER.FUEL_ADS");
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.FUEL_END_UI"));
		// The ad choice closes the panel without taking money.
		Assert.Equal("3250", Play.Show("PLAYER_MONEY"));
		Play.Run("set GAME_MANAGER.IN_DEEP_WATER true", "wait 4");
		Assert.Equal("active", Play.Show("GAME_MANAGER.WATER_END_UI"));
		Play.Run("tap GAME_MANAGER.WATER_MONEY");
		// Four seconds in deep water open the water panel; paying 250 more brings money to 3000,
		// closes it and leaves handCalls at 1 on the car controller.
		Assert.Equal("3000", Play.Show("PLAYER_MONEY"));
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.WATER_END_UI"));
		Assert.Equal(1, Object.FindObjectOfType<RCC_CarControllerV3>().handCalls);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnXpPickupPastTheBarRaisesTheLevelAndPaysLevelTimes200()
	{
		Play1(("PLAYER_LEVEL", 4), ("PLAYER_LEVEL_PROGRESS", 0.9f));
		Play.Run("wait 10", "enter XP(Clone)", "wait 1");
		// Level 4 at 0.9 progress passes the bar with one XP pickup, and the new level 5 pays 5 ×
		// 200 = 1000, so 3500 becomes 4500.
		Assert.Equal("5", Play.Show("PLAYER_LEVEL"));
		Assert.Equal("4500", Play.Show("PLAYER_MONEY"));
		Assert.Equal("active", Play.Show("GAME_MANAGER.NEW_LEVEL_XP_UI"));
		Assert.Equal("+ 1000", Play.Show("GAME_MANAGER.NEW_LEVEL_XP_AWARD"));
		Play.Run("tap GAME_MANAGER.CLOSE_NEWLEVEL");
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.NEW_LEVEL_XP_UI"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PickupsCountGearsWithThePerkAndCoinsRaiseAllMoneyAndTheDailyGoal()
	{
		Play1(("SELECT_CHARACTER", 11));
		ES2.Save("COLLECT_COINS", "DAILY_MISSION_1_TYPE");
		ES2.Save(50, "DAILY_MISSION_1_NEED");
		Play.Run("enter GEAR(Clone)", "wait 0.1");
		// Character 11 makes one gear pickup count as 2.
		Assert.Equal("2", Play.Show("PLAYER_GEAR"));
		Assert.Equal("2", Play.Show("GAME_MANAGER.CUR_GEAR_TXT"));
		Play.Run("set GAME_MANAGER.MONEY_DESTROY true", "set GAME_MANAGER.SEED_DESTROY true", "set GAME_MANAGER.PLAYER_FUEL 0.5", "set GAME_MANAGER.FUEL_DESTROY true", "wait 6");
		// One coin adds 1 to the money, to ALL_MONEY and to the daily COLLECT_COINS goal; the seed
		// pickup adds one seed, and the fuel pickup refills a half tank.
		Assert.Equal("3501", Play.Show("PLAYER_MONEY"));
		Assert.Equal("1", Play.Show("ALL_MONEY"));
		Assert.Equal("1", Play.Show("DAILY_MISSION_1"));
		Assert.Equal("1", Play.Show("PLAYER_SEED"));
		Assert.True(GAME_MANAGER.PLAYER_FUEL > 0.99f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StuntBarsPayAndRecordsAreSaved()
	{
		Play1();
		Play.Run("set GAME_MANAGER.IN_DRIFT true", "wait 11");
		// Eleven seconds of drifting pays 100.
		Assert.Equal("3600", Play.Show("PLAYER_MONEY"));
		Play.Run("wait 5", "set GAME_MANAGER.IN_DRIFT true", "wait 3", "set GAME_MANAGER.IN_DRIFT false", "wait 4");
		// A three second drift sets a record above 20.
		Assert.True(int.Parse(Play.Show("DRIFT_REC")) > 20);
		Play.Run("set GAME_MANAGER.IN_AIR true", "wait 6");
		// Six seconds in the air pays 250 more, and the two paid stunts make ALL_EVENTS 2.
		Assert.Equal("3850", Play.Show("PLAYER_MONEY"));
		Assert.Equal("2", Play.Show("ALL_EVENTS"));
		Play.Run(Enumerable.Repeat("set GAME_MANAGER.PLAYER_DESTROY_ true", 10).Append("wait 4").ToArray());
		// Ten destroy flags in a row, then four seconds, leave DESTROY_REC at 7.
		Assert.Equal("7", Play.Show("DESTROY_REC"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRadioSwitchesStationsStopsAndSavesItsVolume()
	{
		Play1(("RADIO_VOLUME", 0.2f));
		// A second into the song, half way through its fade-in up to the radio volume.
		Object.FindObjectOfType<music>().audio1.time = 1;
		Play.Run("wait 0.5");
		Assert.Equal(0.1f, Object.FindObjectOfType<music>().audio1.volume);
		Play.Run("tap MUSIC_MANAGER.OPEN_RADIO_");
		Assert.Equal("active", Play.Show("GAME_MANAGER.RADIO_UI"));
		string[] names = Enumerable.Range(0, 3).Select(_ => { Play.Run("tap MUSIC_MANAGER.NEXT_"); return Play.Show("music.SONG_NAME"); }).ToArray();
		// From the start, NEXT steps through these three stations in turn, PREV goes back one, and
		// STOP shows its prompt in place of a name.
		Assert.Equal(new[] { "FUN RADIO", "DRIVE RADIO", "SUNRISE RADIO" }, names);
		Play.Run("tap MUSIC_MANAGER.PREV_");
		Assert.Equal("DRIVE RADIO", Play.Show("music.SONG_NAME"));
		Play.Run("tap MUSIC_MANAGER.STOP_");
		Assert.Equal("PRESS PLAY BUTTON", Play.Show("music.SONG_NAME"));
		Play.Run("tap MUSIC_MANAGER.PLAY_", "set MUSIC_MANAGER.VOLUME_SLIDER 0.35", "tap MUSIC_MANAGER.CHANGE_VOLUME", "tap MUSIC_MANAGER.CLOSE_RADIO_");
		// The radio slider's value is saved as it stands, unlike the tenths of the pause sliders.
		Assert.Equal("0.35", Play.Show("RADIO_VOLUME"));
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.RADIO_UI"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnteringTheCityRoadLoadsTheCityWithTheRecordsAndBack()
	{
		Play1(("DRIFT_REC", 16));
		Assert.Contains("scene 1", Play.Run("enter TO_CITY", "wait 1"));
		// TO_CITY reloads scene 1 with LOADING_LEVEL 1, puts the car at a city start and turns the
		// exit into one back to the farm.
		Assert.Equal(1, MENU_MANAGER.LOADING_LEVEL);
		Assert.True(Object.FindObjectOfType<ENTER_TO>().TO_FARM);
		Transform car = Object.FindObjectOfType<RCC_Camera>().playerCar.transform;
		Assert.Contains(Object.FindObjectOfType<GAME_MANAGER>().START_POSITION_CITY, p => p.x == car.position.x && p.z == car.position.z);
		Play.Run("set GAME_MANAGER.IN_DRIFT true", "wait 0.5", "set GAME_MANAGER.IN_DRIFT false", "wait 4");
		// Half a second of drifting scores below the saved 16, so the record stays.
		Assert.Equal("16", Play.Show("DRIFT_REC"));
		Assert.Contains("scene 1", Play.Run("enter TO_FARM", "wait 1"));
		Assert.Equal(0, MENU_MANAGER.LOADING_LEVEL);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARaceFromTheMenuKeepsTheSavedRecords()
	{
		Play.GameSave(("DRIFT_REC", 16));
		// A race started from the races menu also loads scene 1, and a short drift there leaves
		// the record of 16 in place.
		Assert.Contains("scene 1", Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU", "tap MENU_MANAGER.OPEN_RACESMENU", "wait 0.1", "tap RACE_1.START_RACE", "wait 1"));
		Play.Run("set GAME_MANAGER.IN_DRIFT true", "wait 0.5", "set GAME_MANAGER.IN_DRIFT false", "wait 4");
		Assert.Equal("16", Play.Show("DRIFT_REC"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RainStartsAfterItsPauseAndStops()
	{
		GAME_MANAGER game = Play1(("RAIN", 1));
		// The first shower waits 200 to 399 s: the test skips that wait.
		typeof(GAME_MANAGER).GetField("RAIN_PAUSE", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, 0.5f);
		Play.Run("wait 1");
		// After the shortened pause the rain effect starts and the road takes the rain shader.
		Assert.Equal("active", Play.Show("GAME_MANAGER.RAIN_FX"));
		Assert.Same(game.RAIN_SHADER, game.ROAD.shader);
		Play.Run("wait 40");
		// IN_RAIN is set within 40 s, and 55 s later the shower is over, with the mobile shader
		// back on the road.
		Assert.True(GAME_MANAGER.IN_RAIN);
		Play.Run("wait 55");
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.RAIN_FX"));
		Assert.Same(game.MOBILE_SHADER, game.ROAD.shader);
		Assert.False(GAME_MANAGER.IN_RAIN);
		Assert.Empty(Engine.Errors);
	}
}
