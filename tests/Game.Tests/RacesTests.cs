/*
 * Plays the scene 1 races from saves that already hold the taxi, the race tutorials and a daily
 * goal of three won races. It covers the offer at a race point, an AI circuit whose checkpoints
 * count only in order, time and speed races, and the traffic race that builds road ahead and
 * clears passed cars. Open-world traffic with its cap and races started from the race menu are
 * covered too. StartRace and StartTraffic wrap the timed taps of an offer, while Pass and Lap
 * build trigger command lists. Prizes are checked as money added to the new save's 3500.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1's races: the offer at a race point, the AI, time and speed races, the traffic race, open-world
// traffic, a race started from the menu.
[Collection("engine")]
public class RacesTests
{
	/// <summary>A new save with the taxi, the race tutorials seen, a "win 3 races" daily goal and those races won.</summary>
	static void NewSave(params string[] won)
	{
		// A static that earlier tests may leave set, cleared before the save is made.
		COP_MANAGER.NEAR = false;
		Play.GameSave(("TUTORIAL_17", 1), ("TUTORIAL_18", 1), ("TUTORIAL_19", 1), ("TUTORIAL_20", 1), ("DAILY_MISSION_2_TYPE", "WIN_RACES"), ("DAILY_MISSION_2_NEED", 3));
		// Won races are saved as 1 before the scene loads, so their points start hidden.
		foreach (string key in won) ES2.Save(1, key);
	}

	static void Play1(params string[] won)
	{
		NewSave(won);
		Assert.Contains("scene 1", Play.Run("tap MENU_MANAGER.PLAY_BUTTON", "wait 1"));
	}

	/// <summary>Takes the offer at a race point: the course loads, then the start button and the countdown.</summary>
	static void StartRace(string point)
	{
		// The waits cover the course loading and the countdown before the car can race.
		Play.Run("enter " + point, "wait 0.2", "leave " + point, "tap RACE_MANAGER.START_RACE_UI", "wait 5", "tap RACE_MANAGER.START_RACE_", "wait 7");
	}

	static void StartTraffic(string point)
	{
		// The traffic race has its own start button and a shorter wait after it.
		Play.Run("enter " + point, "wait 0.2", "leave " + point, "tap RACE_MANAGER.START_RACE_UI", "wait 4.5", "tap TRAFFIC_MANAGER.START_RACE_", "wait 4");
	}

	/// <summary>
	/// Turns trigger names into enter or leave commands.
	/// </summary>
	static string[] Pass(string verb, params string[] triggers) { return triggers.Select(t => verb + " " + t).ToArray(); }

	/// <summary>
	/// The circuit's triggers in lap order, ending at the finish line.
	/// </summary>
	static readonly string[] Lap = { "CHEKPOINT_0", "CHEKPOINT_1", "CHEKPOINT_2", "CHEKPOINT_3", "CHEKPOINT_4", "CHEKPOINT_5", "FINISH_LINE" };

	/// <summary>
	/// The position of the car the race camera follows.
	/// </summary>
	static Vector3 Car() { return Object.FindObjectOfType<RCC_Camera>().playerCar.transform.position; }

	[Fact]
	public void ARacePointOffersItsRaceWhenStoppedAndWonPointsStayHidden()
	{
		Play1("RACE_1", "RACE_TRAFFIC0");
		// Won races hide their points; a car moving at 40 gets no offer, and stopping opens it.
		Assert.Equal("inactive", Play.Show("RACE_POINT_1.gameObject"));
		Assert.Equal("inactive", Play.Show("RACE_TRAFFIC_POINT_0.gameObject"));
		Play.Run("set RCC_CarControllerV3.SPEED 40", "enter RACE_POINT_0", "wait 0.2");
		Assert.Equal("inactive", Play.Show("RACE_MANAGER.RACE_UI"));
		Play.Run("set RCC_CarControllerV3.SPEED 0", "wait 0.2");
		Assert.Equal("active", Play.Show("RACE_MANAGER.RACE_UI"));
		Assert.Equal("2 LAPS", Play.Show("RACE_UI.RACE_TYPE"));
		// RACE_0 is a 2-lap race paying 1000, 600 and 300.
		Assert.Equal(new[] { "1000", "600", "300" }, new[] { "_1ST_AWARD", "_2ST_AWARD", "_3ST_AWARD" }.Select(f => Play.Show("RACE_UI." + f)));
		Play.Run("tap RACE_MANAGER.CLOSE_RACE_UI");
		Assert.Equal("inactive", Play.Show("RACE_MANAGER.RACE_UI"));
		Assert.Equal(0, GAME_MANAGER.IN_RACE_POINT);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARaceFinishedSecondPaysHalfItsSecondAndThirdPrizesAtEveryOffer()
	{
		NewSave();
		// With RACE_0 saved as 2, the race is still offered but its 2nd and 3rd prizes show
		// halved, 600 to 300 and 300 to 150, and they stay so on each of three offers rather than
		// halving again.
		ES2.Save(2, "RACE_0");
		Play.Run("tap MENU_MANAGER.PLAY_BUTTON", "wait 1");
		for (int offer = 0; offer < 3; offer++)
		{
			Play.Run("enter RACE_POINT_0", "wait 0.2");
			Assert.Equal(new[] { "1000", "300", "150" }, new[] { "_1ST_AWARD", "_2ST_AWARD", "_3ST_AWARD" }.Select(f => Play.Show("RACE_UI." + f)));
			Play.Run("tap RACE_MANAGER.CLOSE_RACE_UI", "leave RACE_POINT_0");
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnAiCircuitCountsCheckpointsInOrderReturnsTheCarAndPaysTheWinner()
	{
		Play1();
		StartRace("RACE_POINT_0");
		// The start grid puts the player at (336, 33, 580) and the AI car 8 units beside it.
		Assert.Equal(new Vector3(336, 33, 580), Car());
		Assert.Equal(new Vector3(328, 33, 580), GameObject.Find("AI_RACE_CAR2(Clone)").transform.position);
		Assert.Equal(5, RACE_MANAGER.ALL_CHECKPOINTS);
		// Triggers taken out of order, skipping CHEKPOINT_0, are ignored: the count toward the
		// finish stays 0 and the lap stays 1.
		Play.Run("enter CHEKPOINT_1", "enter CHEKPOINT_2", "enter FINISH_LINE", "leave CHEKPOINT_1", "leave CHEKPOINT_2", "leave FINISH_LINE");
		Assert.Equal(0, RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH);
		Assert.Equal(1, RACE_MANAGER.CURRENT_LAP);
		// The return zone puts the car back at (330, 33, 700) after 2.5 seconds.
		Play.Run("enter CHEKPOINT_0", "enter RETURN_ZONE", "wait 2.5");
		Assert.Equal(new Vector3(330, 33, 700), Car());
		// The rest of the lap, CHEKPOINT_1 to the finish, makes it lap 2; leaving and entering
		// every trigger again finishes the race.
		Play.Run(Pass("enter", Lap.Skip(1).ToArray()));
		Assert.Equal(2, RACE_MANAGER.CURRENT_LAP);
		Play.Run(Pass("leave", Lap).Concat(Pass("enter", Lap)).Append("wait 5").ToArray());
		Assert.Equal("active", Play.Show("RACE_MANAGER.FINISH_UI"));
		Assert.Equal("1", Play.Show("RACE_0"));
		// 3500 + 1000 first prize; after closing, the win counts toward the daily goal and the
		// point hides.
		Assert.Equal("4500", Play.Show("PLAYER_MONEY"));
		Play.Run("tap RACE_MANAGER.CLOSE_COMPLETE_", "wait 2");
		Assert.Equal("1", Play.Show("DAILY_MISSION_2"));
		Assert.Equal("inactive", Play.Show("RACE_POINT_0.gameObject"));
		Assert.False(GAME_MANAGER.IN_RACE);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ATimeRaceCheckpointAddsTimeAndTheRaceFailsAtZero()
	{
		Play1();
		StartRace("RACE_POINT_2");
		// The time race starts with 30 seconds, its first checkpoint adds at least 10, and 45 more
		// seconds run it out.
		Assert.Equal(30, RACE_MANAGER.sec);
		Play.Run("enter CHEKPOINT_0");
		Assert.True(RACE_MANAGER.sec >= 40);
		Play.Run("wait 45");
		Assert.Equal("active", Play.Show("RACE_MANAGER.FALIED_UI"));
		// A failed race stays 0, pays nothing, does not count for the daily goal and keeps its
		// point.
		Assert.Equal("0", Play.Show("RACE_2"));
		Play.Run("tap RACE_MANAGER.CLOSE_COMPLETE_", "wait 2");
		Assert.Equal("3500", Play.Show("PLAYER_MONEY"));
		Assert.Equal("0", Play.Show("DAILY_MISSION_2"));
		Assert.Equal("active", Play.Show("RACE_POINT_2.gameObject"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ASpeedRaceMeterDrainsASpeedPointFeedsItAndTheFinishWins()
	{
		Play1();
		StartRace("RACE_POINT_3");
		Play.Run("wait 2");
		// Two seconds in, the speed meter has drained below full; a speed point raises it again
		// and disappears.
		float drained = RACE_MANAGER.fire_polosa;
		Assert.True(drained < 1f);
		Play.Run("enter SPEED_0", "wait 0.5");
		Assert.True(RACE_MANAGER.fire_polosa > drained);
		Assert.Equal("inactive", Play.Show("SPEED_0.gameObject"));
		Play.Run("enter FINISH_LINE", "wait 5");
		Assert.Equal("active", Play.Show("RACE_MANAGER.FINISH_UI"));
		Assert.Equal("1", Play.Show("RACE_3"));
		// The win pays 3500 + 900.
		Assert.Equal("4400", Play.Show("PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheTrafficRaceBuildsTheRoadAheadRemovesWhatItPassedAndEachWinIsSaved()
	{
		Play1();
		// A fixed seed keeps the traffic layout the same each run.
		Play.Run("seed 2");
		StartTraffic("RACE_TRAFFIC_POINT_0");
		// The traffic race swaps the roads: ROAD_START appears and TO_CITY goes.
		Assert.True(TRAFFIC_MANAGER.TRAFFIC_MODE);
		Assert.NotNull(GameObject.Find("ROAD_START"));
		Assert.Null(GameObject.Find("TO_CITY"));
		Play.Run("set RCC_CarControllerV3.SPEED 250", "enter ROAD_TRIGGER_START", "wait 8");
		// At speed 250, a road piece has been built ahead at z = -1700 + 564.2 = -1135.8.
		Assert.Contains(Engine.AllLive(), go => go.name.StartsWith("ROAD_") && go.name.EndsWith("(Clone)") && go.transform.position.z == -1700 + 564.2f);
		// Traffic cars more than 70 units behind the car are collected, and 12 seconds later none
		// of them is alive.
		GameObject[] passed = Engine.AllLive().Where(go => go.name.StartsWith("TRAFFIC_CAR_") && go.transform.position.z < Car().z - 70).ToArray();
		Assert.NotEmpty(passed);
		Play.Run("wait 12");
		Assert.DoesNotContain(Engine.AllLive(), passed.Contains);
		Assert.Equal("active", Play.Show("TRAFFIC_MANAGER.RACE_COMPLETE_UI"));
		Assert.Equal("1", Play.Show("RACE_TRAFFIC0"));
		// 3500 + 1000; closing restores the normal roads and hides the won point.
		Assert.Equal("4500", Play.Show("PLAYER_MONEY"));
		Play.Run("set RCC_CarControllerV3.SPEED 0", "tap TRAFFIC_MANAGER.CLOSE_FALIED", "wait 2");
		Assert.False(TRAFFIC_MANAGER.TRAFFIC_MODE);
		Assert.Null(GameObject.Find("ROAD_START"));
		Assert.NotNull(GameObject.Find("TO_CITY"));
		Assert.Equal("inactive", Play.Show("RACE_TRAFFIC_POINT_0.gameObject"));
		// The second traffic race pays another 1000, for 5500.
		StartTraffic("RACE_TRAFFIC_POINT_1");
		Play.Run("set RCC_CarControllerV3.SPEED 250", "enter ROAD_TRIGGER_START", "wait 20");
		Assert.Equal("1", Play.Show("RACE_TRAFFIC1"));
		Assert.Equal("5500", Play.Show("PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ATrafficRaceFuelBarShowsAgainAfterALowFuelRefuelAndACrashGivesDamageAsTheReason()
	{
		Play1();
		Play.Run("seed 2");
		StartTraffic("RACE_TRAFFIC_POINT_0");
		var fuel = Object.FindObjectOfType<TRAFFIC_MANAGER>().FUEL_FILL;
		// Five rounds of 24 seconds, each with extra time added, keep the race going while the
		// fuel drops; the next loop then waits up to 2 seconds for the fuel bar's alpha to leave
		// 1.
		for (int i = 0; i < 5; i++) Play.Run("wait 24", "set TRAFFIC_MANAGER.ADD_TIME true");
		for (int i = 0; i < 20 && fuel.color.a == 1; i++) Play.Run("wait 0.1");
		Assert.Equal(0f, fuel.color.a);
		// Refuelling brings the bar back to full alpha.
		Play.Run("set TRAFFIC_MANAGER.ADD_FUEL true", "wait 1");
		Assert.Equal(1f, fuel.color.a);
		// Failing after a refuel and added time shows damage as the reason, not time or fuel.
		Play.Run("set TRAFFIC_MANAGER.FALIED true", "wait 0.5");
		string[] shown = { "RACE_FALIED_UI", "RACE_FALIED_DAMAGE", "RACE_FALIED_TIME", "RACE_FALIED_FUEL" };
		Assert.Equal("active active inactive inactive", string.Join(" ", shown.Select(s => Play.Show("TRAFFIC_MANAGER." + s))));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OpenWorldTrafficSpawnsAtSpeedUpToTheCapAndFarCarsGo()
	{
		Play1();
		Play.Run("set RCC_CarControllerV3.SPEED 50");
		// Up to 20 passes at speed 50, until the point spawns a car.
		for (int i = 0; i < 20 && GAME_MANAGER.TRAFFIC_CURRENT == 0; i++) Play.Run("enter TRAFFIC_POINT_1", "leave TRAFFIC_POINT_1");
		Assert.Equal(1, GAME_MANAGER.TRAFFIC_CURRENT);
		Assert.Contains(Engine.AllLive(), go => go.name.StartsWith("AI_CAR_"));
		// The point spawns again on a pass some seconds later.
		Play.Run("wait 11");
		// After the 11-second wait, the same point spawns a second car.
		for (int i = 0; i < 20 && GAME_MANAGER.TRAFFIC_CURRENT == 1; i++) Play.Run("enter TRAFFIC_POINT_1", "leave TRAFFIC_POINT_1");
		Assert.Equal(2, GAME_MANAGER.TRAFFIC_CURRENT);
		// Driving off at 250 for 18 seconds leaves both cars far behind, and they are removed.
		Play.Run("set RCC_CarControllerV3.SPEED 250", "wait 18");
		Assert.Equal(0, GAME_MANAGER.TRAFFIC_CURRENT);
		Assert.DoesNotContain(Engine.AllLive(), go => go.name.StartsWith("AI_CAR_"));
		// With the count forced to the cap, ten passes spawn nothing.
		GAME_MANAGER.TRAFFIC_CURRENT = GAME_MANAGER.TRAFFIC_MAXIMUM;
		for (int i = 0; i < 10; i++) Play.Run("enter TRAFFIC_POINT_2", "leave TRAFFIC_POINT_2");
		Assert.Equal(GAME_MANAGER.TRAFFIC_MAXIMUM, GAME_MANAGER.TRAFFIC_CURRENT);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARaceFromTheMenuStartsAtItsPointAndDecliningReturnsToTheMenu()
	{
		NewSave();
		// Starting RACE_1 from the race menu loads scene 1 with the car at its point and TO_CITY
		// hidden.
		Assert.Contains("scene 1", Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU", "tap MENU_MANAGER.OPEN_RACESMENU", "wait 0.1", "tap RACE_1.START_RACE", "wait 1"));
		Assert.Equal(new Vector3(420, 33, 620), Car());
		Assert.Null(GameObject.Find("TO_CITY"));
		Play.Run("enter RACE_POINT_1", "wait 0.2");
		Assert.Equal("SPRINT RACE", Play.Show("RACE_UI.RACE_TYPE"));
		// Declining a race started from the menu goes back to scene 0.
		Assert.Contains("scene 0", Play.Run("tap RACE_MANAGER.CLOSE_RACE_UI", "wait 0.5"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARaceBeyondTheOldSamplesStartedFromTheMenuIsOfferedAtItsPointAndCanBeWon()
	{
		NewSave();
		Play.Run("tap MENU_MANAGER.OPEN_GAMEMENU", "tap MENU_MANAGER.OPEN_RACESMENU", "wait 0.1", "tap RACE_5.START_RACE", "wait 1");
		// RACE_5 starts the car at (780, 33, 860); its sprint counts five checkpoints then the
		// finish, and the win is saved.
		Assert.Equal(new Vector3(780, 33, 860), Car());
		StartRace("RACE_POINT_5");
		Assert.Equal("SPRINT RACE", Play.Show("RACE_UI.RACE_TYPE"));
		Play.Run(Pass("enter", "CHEKPOINT_0", "CHEKPOINT_1", "CHEKPOINT_2", "CHEKPOINT_3", "CHEKPOINT_4", "FINISH_LINE").Append("wait 5").ToArray());
		Assert.Equal("active", Play.Show("RACE_MANAGER.FINISH_UI"));
		Assert.Equal("1", Play.Show("RACE_5"));
		Assert.Empty(Engine.Errors);
	}
}
