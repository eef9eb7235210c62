/*
 * Plays the driver jobs in scene 1 from a fresh save. Play1 clears the job managers' static flags,
 * writes the save and presses PLAY. PickUp switches a job on and drives into the caller, and
 * DropOff drives into the target and closes the reward panel. Tests force events by setting fields
 * such as PASSENGER_HIT, NEAR, GPS_DIST or PLAYER_FUEL, then check panels, money and saved
 * progress. Fixed seeds decide which kind of ride comes, and the waits give spawns, clocks and
 * reward counts time to run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1, the driver jobs: taxi rides, medic runs, cop chases; the licence each needs and the
// level a full progress bar raises.
[Collection("engine")]
public class JobsTests
{
	/// <summary>A new save with the taxi bought, every licence unless told otherwise, the keys given, then PLAY.</summary>
	static void Play1(bool licences, params (string key, object value)[] save)
	{
		// These flags are static and would keep values from an earlier test or scene, so all of
		// them are cleared before the save loads.
		TAXI_MANAGER.PASSENGER_PICKUP = TAXI_MANAGER.PASSENGER_COMPLETE = TAXI_MANAGER.PASSENGER_HIT = TAXI_MANAGER.PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_PICKUP = MEDIC_MANAGER.PASSENGER_COMPLETE = MEDIC_MANAGER.PASSENGER_HIT = MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_PICKUP = COP_MANAGER.PASSENGER_COMPLETE = COP_MANAGER.PASSENGER_HIT = COP_MANAGER.PASSENGER_FAIL = COP_MANAGER.NEAR = false;
		int licence = licences ? 1 : 0;
		// The caller's keys come first, then the three licences and today's day of the month as
		// DAILY_MISSION_DAY, so any preset daily mission keys are dated today.
		Play.GameSave(save.Concat(new (string, object)[] { ("TAXI_LICENSE", licence), ("MEDIC_LICENSE", licence), ("COP_LICENSE", licence), ("DAILY_MISSION_DAY", System.DateTime.Now.Day) }).ToArray());
		// Seed 5 makes the run's random choices repeatable. The timed-ride test reseeds with 7
		// afterwards.
		Assert.Contains("scene 1", Play.Run("seed 5", "tap MENU_MANAGER.PLAY_BUTTON", "wait 1"));
	}

	/// <summary>Switches the job on, waits for the call and stops at the one who called.</summary>
	static void PickUp(string job)
	{
		Play.Run($"tap {job}_MANAGER.SWITCH_");
		Assert.Equal("active", Play.Show($"{job}_MANAGER.{job}_UI_START"));
		// 18 seconds gives the caller time to spawn. Entering its object stands for stopping
		// beside it.
		Play.Run("wait 18");
		Play.Run("enter " + GameObject.FindGameObjectWithTag("PASSENGER_PREFAB").name, "wait 0.2");
		Assert.Equal("active", Play.Show($"{job}_MANAGER.{job}_UI_CONTROL"));
	}

	/// <summary>Stops in the drop-off zone and closes the complete panel once the fare is counted.</summary>
	static void DropOff(string job)
	{
		Play.Run("enter " + GameObject.FindGameObjectWithTag("PASSENGER_TARGET").name, "wait 6");
		Assert.Equal("active", Play.Show($"{job}_MANAGER.{job}_UI_COMPLETE"));
		Play.Run($"tap {job}_MANAGER.CLOSE_COMPLETE", "wait 0.2");
	}

	[Fact]
	public void ATaxiRideIsPaidSavedAndCountsTowardTheDailyGoal()
	{
		Play1(true, ("DAILY_MISSION_2_TYPE", "WIN_TAXI_JOB"), ("DAILY_MISSION_2", 0), ("DAILY_MISSION_2_NEED", 4));
		PickUp("TAXI");
		Assert.Equal("LEVEL 0", Play.Show("TAXI_MANAGER.START_UI_LEVEL_TXT"));
		// After pickup the caller's object is gone and only the drop-off target remains.
		Assert.Null(GameObject.FindGameObjectWithTag("PASSENGER_PREFAB"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("PASSENGER_TARGET"));
		// One hit lowers comfort below 100 percent without failing the ride.
		Play.Run("set TAXI_MANAGER.PASSENGER_HIT true");
		Assert.NotEqual("100 %", Play.Show("TAXI_MANAGER.CONTROL_FILL_TEXT"));
		DropOff("TAXI");
		// The fare label has a two-character prefix, which is skipped before parsing. The balance
		// starts at 3500.
		int fare = int.Parse(Play.Show("TAXI_MANAGER.COMPLETE_MONEY_TXT").Substring(2));
		Assert.InRange(fare, 17, 37);
		Assert.Equal((3500 + fare).ToString(), Play.Show("PLAYER_MONEY"));
		// Progress is saved as text and parsed with the invariant culture, so the decimal point
		// reads the same on any machine. One ride from 0 gives 0.35 to 0.43.
		Assert.InRange(float.Parse(Play.Show("TAXI_DRIVER_PROGRESS"), System.Globalization.CultureInfo.InvariantCulture), 0.35f, 0.43f);
		// The WIN_TAXI_JOB mission moves from 0 to 1 of its 4.
		Assert.Equal("1", Play.Show("DAILY_MISSION_2"));
		Assert.Null(GameObject.FindGameObjectWithTag("PASSENGER_TARGET"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WithoutALicenceNoJobSwitchesOn()
	{
		Play1(false);
		Play.Run("tap TAXI_MANAGER.SWITCH_", "tap MEDIC_MANAGER.SWITCH_", "tap COP_MANAGER.SWITCH_");
		// No job flag is raised for any of the three jobs.
		Assert.False(GAME_MANAGER.TAXI_DRIVER || GAME_MANAGER.MEDIC_DRIVER || GAME_MANAGER.COP_DRIVER);
		Assert.Equal("inactive", Play.Show("TAXI_MANAGER.TAXI_UI_START"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HitsEmptyingTheComfortFailTheRide()
	{
		Play1(true);
		PickUp("TAXI");
		// Seven hits take comfort from 100 down to 0 percent.
		for (int i = 0; i < 7; i++) Play.Run("set TAXI_MANAGER.PASSENGER_HIT true");
		Assert.Equal("0 %", Play.Show("TAXI_MANAGER.CONTROL_FILL_TEXT"));
		// One ride in three runs on a clock, and its fail shows the time-out panel instead.
		Assert.Contains("active", new[] { Play.Show("TAXI_MANAGER.TAXI_UI_FAIL"), Play.Show("TAXI_MANAGER.FALIED_TIME_UI") });
		Assert.Null(GameObject.FindGameObjectWithTag("PASSENGER_TARGET"));
		Play.Run("tap TAXI_MANAGER.CLOSE_FAIL", "wait 0.2");
		Assert.Equal("inactive", Play.Show("TAXI_MANAGER.TAXI_UI_FAIL"));
		Assert.Equal("inactive", Play.Show("TAXI_MANAGER.FALIED_TIME_UI"));
		Assert.False(TAXI_MANAGER.PASSENGER_PICKUP);
		// A failed ride pays nothing, so the balance stays at the 3500 start.
		Assert.Equal("3500", Play.Show("PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("TAXI")]
	[InlineData("MEDIC")]
	public void ATimedRideFailsWhenItsClockFallsUnderAFifth(string job)
	{
		Play1(true);
		Play.Run("seed 7"); // a timed ride
		PickUp(job);
		Assert.Equal("active", Play.Show(job + "_MANAGER.TIME_OBJ"));
		// 36 seconds after pickup the clock sits just under a fifth, between 0.15 and 0.2, and the
		// ride ends on time rather than by hits.
		Play.Run("wait 36");
		Assert.InRange(float.Parse(Play.Show(job + "_MANAGER.TIME_FILL"), System.Globalization.CultureInfo.InvariantCulture), 0.15f, 0.2f);
		Assert.Equal("active", Play.Show(job + "_MANAGER.FALIED_TIME_UI"));
		Assert.Equal("inactive", Play.Show($"{job}_MANAGER.{job}_UI_FAIL"));
		Assert.Null(GameObject.FindGameObjectWithTag("PASSENGER_TARGET"));
		// The clock stopped while its blink hid the bar; the next timed ride shows it.
		UnityEngine.UI.Image fill = job == "TAXI" ? Object.FindObjectOfType<TAXI_MANAGER>().TIME_FILL : Object.FindObjectOfType<MEDIC_MANAGER>().TIME_FILL;
		Assert.Equal(0f, fill.color.a);
		// 37 seconds lets the next caller spawn, and reseeding with 7 makes that ride timed again.
		Play.Run($"tap {job}_MANAGER.CLOSE_FAIL", "wait 37", "seed 7");
		Play.Run("enter " + GameObject.FindGameObjectWithTag("PASSENGER_PREFAB").name, "wait 0.2");
		Assert.Equal("active", Play.Show(job + "_MANAGER.TIME_OBJ"));
		// Alpha back at 1 shows that the new timed ride reset the blink.
		Assert.Equal(1f, fill.color.a);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AMedicRunLightsTheCarAndAnEmptyTankEndsIt()
	{
		Play1(true);
		Assert.Equal("inactive", Play.Show("TRAIL_CONTROLLER.COP_LIGHT"));
		PickUp("MEDIC");
		Assert.Equal("active", Play.Show("TRAIL_CONTROLLER.COP_LIGHT"));
		Assert.Equal("HOSPITAL(Clone)", GameObject.FindGameObjectWithTag("PASSENGER_TARGET").name);
		// A nearly empty tank runs out within half a second and ends the run.
		Play.Run("set GAME_MANAGER.PLAYER_FUEL 0.005", "wait 0.5");
		Assert.Equal("active", Play.Show("GAME_MANAGER.FUEL_END_UI"));
		Assert.Equal("inactive", Play.Show("TRAIL_CONTROLLER.COP_LIGHT"));
		Assert.Equal("inactive", Play.Show("MEDIC_MANAGER.MEDIC_UI_CONTROL"));
		Assert.Null(GameObject.FindGameObjectWithTag("PASSENGER_TARGET"));
		Assert.False(MEDIC_MANAGER.PASSENGER_PICKUP);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("TAXI")]
	[InlineData("MEDIC")]
	public void AFullBarRaisesTheLevelOnceNotAgainAfterSwitchingOffAndOn(string job)
	{
		// Starting from 0.6, one ride's 0.35 to 0.43 of progress fills the bar.
		Play1(true, (job + "_DRIVER_PROGRESS", 0.6f));
		PickUp(job);
		DropOff(job);
		Assert.Equal("active", Play.Show($"{job}_MANAGER.{job}_UI_NEW_LEVEl"));
		Assert.Equal("10 %", Play.Show($"{job}_MANAGER.LEVELUP_LEVEL_TXT"));
		Assert.Equal("1", Play.Show(job + "_DRIVER_LEVEL"));
		Assert.Equal("0", Play.Show(job + "_DRIVER_PROGRESS"));
		// Switching the job off and on again must not raise the level a second time from the same
		// full bar.
		Play.Run("wait 3", $"tap {job}_MANAGER.SWITCH_", $"tap {job}_MANAGER.SWITCH_");
		Assert.Equal("LEVEL 1", Play.Show($"{job}_MANAGER.START_UI_LEVEL_TXT"));
		Assert.Equal("0", Play.Show($"GAME_MANAGER.{job}_DRIVER_PROGRESS"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ASuspectEscapesWhenTheGpsRunsOutAndIsCaughtByRamming()
	{
		Play1(true, ("COP_DRIVER_PROGRESS", 0.5f));
		Play.Run("tap COP_MANAGER.SWITCH_");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_START"));
		// 20 seconds lets a suspect spawn and the chase start without any pickup.
		Play.Run("wait 20");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_CONTROL"));
		RCC_AICarController suspect = Object.FindObjectOfType<RCC_AICarController>();
		Assert.Contains(suspect.currentWaypoint, Object.FindObjectOfType<COP_MANAGER>().PASSENGER_WAYPOINT);
		Play.Run("set COP_MANAGER.NEAR true");
		Assert.Equal("active", Play.Show("TRAIL_CONTROLLER.COP_LIGHT"));
		// GPS_DIST 0 is the suspect getting away, which fails the chase.
		Play.Run("set COP_MANAGER.GPS_DIST 0", "wait 0.2");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_FAIL"));
		// After closing, 38 seconds pass with the player not near: the old suspect is destroyed
		// and a new one spawns.
		Play.Run("tap COP_MANAGER.CLOSE_FAIL", "set COP_MANAGER.NEAR false", "wait 38");
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null, checking
		// the plain reference, would not see.
		Assert.True(suspect == null);
		Assert.NotNull(Object.FindObjectOfType<RCC_AICarController>());
		Play.Run("set COP_MANAGER.NEAR true", "set RCC_CarControllerV3.SPEED 120");
		// Near the suspect at speed 120, each hit drains the bar. The loop stops at 0 percent or
		// after ten hits.
		for (int i = 0; i < 10 && Play.Show("COP_MANAGER.CONTROL_FILL_TEXT") != "0 %"; i++) Play.Run("set COP_MANAGER.PASSENGER_HIT true");
		Play.Run("wait 6");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_COMPLETE"));
		Assert.Equal("inactive", Play.Show("TRAIL_CONTROLLER.COP_LIGHT"));
		int reward = int.Parse(Play.Show("COP_MANAGER.COMPLETE_MONEY_TXT").Substring(2));
		Assert.InRange(reward, 40, 59);
		// A hit after the catch counts for nothing.
		Play.Run("set COP_MANAGER.PASSENGER_HIT true", "tap COP_MANAGER.CLOSE_COMPLETE", "wait 0.2");
		Assert.Equal((3500 + reward).ToString(), Play.Show("PLAYER_MONEY"));
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_NEW_LEVEl"));
		// From 0.5 progress the catch fills the bar, giving level 1 and progress 0.
		Assert.Equal("1", Play.Show("COP_DRIVER_LEVEL"));
		Assert.Equal("0", Play.Show("COP_DRIVER_PROGRESS"));
		// The daily, word and house panels raise the catch flag while open: the reward is not paid again.
		Play.Run("set COP_MANAGER.PASSENGER_COMPLETE true", "wait 6");
		Assert.Equal((3500 + reward).ToString(), Play.Show("GAME_MANAGER.PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterQuittingMidChaseTheCopJobStartsAgain()
	{
		Play1(true);
		Play.Run("tap COP_MANAGER.SWITCH_", "wait 20");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_CONTROL"));
		// The chase is left unfinished by quitting through the pause menu back to scene 0.
		Assert.Contains("scene 0", Play.Run("tap GAME_MANAGER.PAUSE", "tap GAME_MANAGER.PAUSE_QUIT_", "tap GAME_MANAGER.PAUSE_QUIT_YES", "wait 1"));
		Assert.Contains("scene 1", Play.Run("tap MENU_MANAGER.PLAY_BUTTON", "wait 1", "tap COP_MANAGER.SWITCH_"));
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_START"));
		// The second chase starts like the first, 20 seconds after switching on.
		Play.Run("wait 20");
		Assert.Equal("active", Play.Show("COP_MANAGER.COP_UI_CONTROL"));
		Assert.Empty(Engine.Errors);
	}
}
