/*
 * Plays scene 1 from a fresh save and checks the farm's side content from start to finish: mission
 * points that offer a mission whose pickups and zones fill a bar and pay once, houses bought with
 * money that pay back on a later day, the three daily missions and the word of the day. Each test
 * starts from Play1 and works through Play.Run commands, Play.Show readings and a few direct ES2
 * saves. Each one ends by asserting that the engine logged no errors. Money checks count up from
 * the 3500 a new save holds.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1: side missions (mission points, courses, zones), houses, daily missions, the word of the day.
[Collection("engine")]
public class MissionsTests
{
	/// <summary>A new save with the given keys, then PLAY from the main menu (the farm).</summary>
	static void Play1(params (string key, object value)[] save)
	{
		// These are statics, so they keep whatever an earlier test in the same process left; both
		// are cleared before each game starts.
		GAME_MANAGER.SHOW_WORD = GAME_MANAGER.SHOW_WORD_TODAY = false;
		Play.Game(save);
	}

	[Fact]
	public void AMissionPointOffersItsMissionAndItsPickupsFillTheBarAndPayOnce()
	{
		Play1();
		Assert.Equal("inactive", Play.Show("MISSION_POINT_2.gameObject")); // needs level 5
		// The first offer lists five mission entries with only the first one active.
		Play.Run("enter MISSION_POINT_0", "wait 0.1");
		Assert.Equal("active", Play.Show("GAME_MANAGER.MISSION_UI"));
		Assert.Equal("[active, inactive, inactive, inactive, inactive]", Play.Show("MISSION_UI.MISSIONS"));
		// Closing and re-entering shows the offer again, so a declined mission stays on offer; it
		// is accepted on the second visit.
		Play.Run("tap GAME_MANAGER.CLOSE_MISSION", "leave MISSION_POINT_0", "enter MISSION_POINT_0", "wait 0.1", "tap GAME_MANAGER.ACCEPT_MISSION", "leave MISSION_POINT_0");
		Assert.Equal("active", Play.Show("MISSION_MANAGER.MISSION_UI"));
		// While the mission runs, the farm's race points are hidden.
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.RACE3D_POINTS_FARM"));
		// The three boxes and the speed point are taken at the car's default speed, so the point
		// stays and the mission does not complete.
		Play.Run("enter BOX_1", "enter BOX_2", "enter BOX_3", "enter SPEED_POINT", "wait 1");
		Assert.Equal("active", Play.Show("SPEED_POINT.gameObject")); // too slow
		Assert.Equal("inactive", Play.Show("MISSION_MANAGER.MISSION_COMPLETE_UI"));
		// At speed 120 the same point is taken and the mission completes; the speed is a static,
		// so it is put back to 0 straight after.
		Play.Run("leave SPEED_POINT", "set RCC_CarControllerV3.SPEED 120", "enter SPEED_POINT", "wait 1", "set RCC_CarControllerV3.SPEED 0");
		Assert.Equal("active", Play.Show("MISSION_MANAGER.MISSION_COMPLETE_UI"));
		Assert.Equal("+ 300", Play.Show("MISSION_MANAGER.MONEY_"));
		Play.Run("tap MISSION_MANAGER.CLOSE_FINISH", "wait 0.1");
		// 3500 plus the 300 award; MISSION_0 is saved as done and the next point opens.
		Assert.Equal("3800", Play.Show("PLAYER_MONEY"));
		Assert.Equal("1", Play.Show("MISSION_0"));
		Assert.Equal("inactive", Play.Show("MISSION_POINT_0.gameObject"));
		Assert.Equal("active", Play.Show("MISSION_POINT_1.gameObject"));
		// After a restart from the pause menu the finished point stays hidden, and entering its
		// trigger neither reopens the offer nor pays again.
		Assert.Contains("scene 1", Play.Run("tap GAME_MANAGER.PAUSE", "tap GAME_MANAGER.PAUSE_RESTART_YES", "wait 1"));
		Assert.Equal("inactive", Play.Show("MISSION_POINT_0.gameObject"));
		Play.Run("enter MISSION_POINT_0", "wait 0.1");
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.MISSION_UI"));
		Assert.Equal("3800", Play.Show("PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterAMissionTheDriftAirAndDestroyZonesFillTheNextBar()
	{
		Play1();
		// Mission 0 first, each piece's progress drained before the next is taken.
		Play.Run("enter MISSION_POINT_0", "wait 0.1", "tap GAME_MANAGER.ACCEPT_MISSION", "leave MISSION_POINT_0", "enter BOX_1", "wait 1", "enter BOX_2", "wait 1",
			"enter BOX_3", "wait 1", "set RCC_CarControllerV3.SPEED 120", "enter SPEED_POINT", "wait 1", "set RCC_CarControllerV3.SPEED 0", "tap MISSION_MANAGER.CLOSE_FINISH");
		// Mission 1's bar is fed by zones: the drift flag is raised again after the first 11
		// seconds, and the drift zone is used up by 18 seconds in all.
		Play.Run("enter MISSION_POINT_1", "wait 0.1", "tap GAME_MANAGER.ACCEPT_MISSION", "leave MISSION_POINT_1",
			"enter DRIFT_ZONE", "set GAME_MANAGER.IN_DRIFT true", "wait 11", "set GAME_MANAGER.IN_DRIFT true", "wait 7");
		Assert.Equal("inactive", Play.Show("DRIFT_ZONE.gameObject"));
		Play.Run("set GAME_MANAGER.IN_DRIFT false", "leave DRIFT_ZONE", "enter AIR_ZONE", "set GAME_MANAGER.IN_AIR true", "wait 3");
		Assert.Equal("inactive", Play.Show("AIR_ZONE.gameObject"));
		// 280 destroy events in a row inside the destroy zone use it up.
		Play.Run(Enumerable.Repeat("set GAME_MANAGER.PLAYER_DESTROY_ true", 280).Prepend("enter DESTROY_ZONE").ToArray());
		Assert.Equal("inactive", Play.Show("DESTROY_ZONE.gameObject"));
		// Using up all three zones is not enough; the mission completes only once BOX_1 is also
		// taken, and it pays 600.
		Play.Run("wait 1");
		Assert.Equal("inactive", Play.Show("MISSION_MANAGER.MISSION_COMPLETE_UI"));
		Play.Run("enter BOX_1", "wait 1");
		Assert.Equal("active", Play.Show("MISSION_MANAGER.MISSION_COMPLETE_UI"));
		Assert.Equal("+ 600", Play.Show("MISSION_MANAGER.MONEY_"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AHouseIsBoughtOnlyWithTheMoneyAndPaysATwentiethOnALaterDay()
	{
		Play1();
		// HOUSE_1 costs 15000, more than the new save's 3500, so its buy button is disabled.
		Play.Run("enter HOUSE_1", "wait 0.1");
		Assert.Equal("active", Play.Show("GAME_MANAGER.HOUSE_BUY_UI"));
		Assert.Equal("15000", Play.Show("GAME_MANAGER.HOUSE_BUY_COST"));
		Assert.Equal("False", Play.Show("HOUSE_BUY_BUTTON.interactable"));
		Play.Run("tap GAME_MANAGER.CLOSE_HOUSE_BUY", "leave HOUSE_1", "enter HOUSE_0", "wait 0.1");
		Assert.Equal("FARMHOUSE", Play.Show("GAME_MANAGER.HOUSE_BUY_NAME"));
		// The farmhouse costs 3000 (3500 leaves 500), and 150 is a twentieth of that: the payout
		// on a later day.
		Assert.Equal("150", Play.Show("GAME_MANAGER.HOUSE_BUY_PERCENT"));
		Assert.Equal("True", Play.Show("HOUSE_BUY_BUTTON.interactable"));
		Play.Run("tap GAME_MANAGER.ACCEPT_HOUSE_BUY", "tap GAME_MANAGER.CLOSE_HOUSE_AWARD", "leave HOUSE_0");
		Assert.Equal("500", Play.Show("PLAYER_MONEY"));
		Assert.Equal("1", Play.Show("HOUSE_0"));
		// The purchase is stamped with the day of the month.
		Assert.Equal(DateTime.Now.Day.ToString(), Play.Show("HOUSE_0_TIME"));
		// Moves the saved day to another one: day % 28 + 1 is never today, e.g. 5 becomes 6, 28
		// becomes 1 and 31 becomes 4.
		ES2.Save(DateTime.Now.Day % 28 + 1, "HOUSE_0_TIME");
		Assert.Contains("scene 1", Play.Run("tap GAME_MANAGER.PAUSE", "tap GAME_MANAGER.PAUSE_RESTART_YES", "wait 1"));
		Play.Run("enter HOUSE_0", "wait 0.1");
		// On reload a different saved day makes the award collectable: 500 + 150 = 650, and the
		// saved day is set back to today.
		Assert.Equal("active", Play.Show("GAME_MANAGER.HOUSE_AWARD_AVAIBLE"));
		Assert.Equal("+ 150", Play.Show("GAME_MANAGER.HOUSE_AWARD_COST"));
		Play.Run("tap GAME_MANAGER.GET_HOUSE_AWARD");
		Assert.Equal("650", Play.Show("PLAYER_MONEY"));
		Assert.Equal(DateTime.Now.Day.ToString(), Play.Show("HOUSE_0_TIME"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DailyMissionsAreDrawnAndAllThreeDonePay()
	{
		Play1();
		// Opening the daily missions pauses the game and draws the three for today, saving the
		// day.
		Play.Run("tap GAME_MANAGER.OPEN_DAILY_MISSIONS");
		Assert.Equal("active", Play.Show("GAME_MANAGER.DAILY_MISSIONS"));
		Assert.Equal(DateTime.Now.Day.ToString(), Play.Show("DAILY_MISSION_DAY"));
		Assert.Equal(0f, Time.timeScale);
		foreach (int n in new[] { 1, 2, 3 })
		{
			Assert.Matches("^[A-Z_]+$", Play.Show("DAILY_MISSION_" + n + "_TYPE"));
			Assert.NotEqual("", Play.Show("GAME_MANAGER.DM_" + n + "_TXT"));
		}
		Play.Run("tap GAME_MANAGER.CLOSE_DAILY_MISSIONS");
		Assert.Equal("inactive", Play.Show("GAME_MANAGER.DAILY_MISSIONS"));
		// Missions 1 and 2 are marked done by saving their counts equal to their needs, and
		// mission 3 becomes a one-drift goal, so one drift decides the whole set.
		ES2.Save(ES2.Load<int>("DAILY_MISSION_1_NEED"), "DAILY_MISSION_1");
		ES2.Save(ES2.Load<int>("DAILY_MISSION_2_NEED"), "DAILY_MISSION_2");
		ES2.Save("COMPLETE_X_DRIFT", "DAILY_MISSION_3_TYPE");
		ES2.Save(1, "DAILY_MISSION_3_NEED");
		// Eleven seconds of drifting counts one drift toward mission 3 and shows the part-complete
		// banner; three seconds later the all-complete panel follows with its 50.
		Play.Run("set GAME_MANAGER.IN_DRIFT true", "wait 11");
		Assert.Equal("1", Play.Show("DAILY_MISSION_3"));
		Assert.Equal("active", Play.Show("GAME_MANAGER.DPART_COMPLETE"));
		Play.Run("wait 3");
		Assert.Equal("active", Play.Show("GAME_MANAGER.DAILY_COMPLETE"));
		Assert.Equal("+ 50", Play.Show("GAME_MANAGER.DAILY_COMPLETE_AWARD"));
		Play.Run("tap GAME_MANAGER.CLOSE_COMPLETE_TASK");
		Assert.Equal("3650", Play.Show("PLAYER_MONEY")); // 3500, the drift bar's 100, the daily 50
		Assert.Equal("1", Play.Show("DAY_ALL"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheWordOfTheDayIsFoundLetterByLetterAndPays()
	{
		// The save starts at level 2, and the scene scatters one LETTER object for each character
		// of the word.
		Play1(("PLAYER_LEVEL", 2));
		string word = Play.Show("WORD_OF_DAY");
		Assert.Equal(word.Length, GameObject.FindGameObjectsWithTag("LETTER").Length);
		Assert.Equal("active", Play.Show("GAME_MANAGER.WORD_OF_DAY_UI"));
		// Every letter has the same clone name; each pick removes one LETTER object and counts it
		// in LETTERS.
		Play.Run("enter LETTER(Clone)", "wait 0.1");
		Assert.Equal("1", Play.Show("LETTERS"));
		Assert.Equal(word.Length - 1, GameObject.FindGameObjectsWithTag("LETTER").Length);
		// The word text colours found and unfound letters differently: after one pick it starts
		// with the first letter in one colour and the second in the other.
		Assert.StartsWith("<color=#00ffffff>" + word[0] + "</color><color=#808080ff>" + word[1], Play.Show("GAME_MANAGER.WORD_TEXT"));
		// The rest of the letters are taken one at a time, and the last one opens the found-word
		// panel with the whole word and its 300.
		for (int i = 1; i < word.Length; i++) Play.Run("enter LETTER(Clone)", "wait 0.1");
		Assert.Equal("active", Play.Show("GAME_MANAGER.FIND_WORD_UI"));
		Assert.Equal(word, Play.Show("GAME_MANAGER.FIND_WORD_WORD_TEXT"));
		Assert.Equal("300", Play.Show("GAME_MANAGER.FIND_WORD_MONEY_TEXT"));
		Play.Run("tap GAME_MANAGER.CLOSE_WORD_FIND", "wait 0.1");
		Assert.Equal("3800", Play.Show("PLAYER_MONEY"));
		// Once paid, 3500 + 300 = 3800, the saved word becomes COMPLETE and no LETTER object
		// remains.
		Assert.Equal("COMPLETE", Play.Show("WORD_OF_DAY"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("LETTER"));
		Assert.Empty(Engine.Errors);
	}
}
