/*
 * Drives the driving school through the same menu taps a player would use, then checks UI states,
 * saved keys and scene reloads after each action. Prepare writes a fresh first-run save and resets
 * statics, Open walks the school picker into scene 5, and Won checks the outcome every won lesson
 * shares. The tests use the "engine" collection, and the assembly turns off parallel runs, because
 * they all drive one engine and one save.
 */
using UnityEngine;
using Xunit;

// The driving school (scene 5), reached from the main menu's school picker as a player would.
[Collection("engine")]
public class SchoolTests
{
	// A first-run save with the school cars, money and the lesson tutorials seen, plus keys set to 1.
	static void Prepare(params string[] keys)
	{
		// These are static fields, so an earlier test's values would still be set; the skip test
		// needs the restart count at zero to get the offer after exactly three restarts.
		SCHOOL_MANAGER.RESTORES = 0; SCHOOL_MANAGER.RESTORE = false; RCC_CarControllerV3.SPEED = 0;
		Play.FirstRun();
		ES2.Save(9000, "PLAYER_MONEY");
		foreach (string car in new[] { "CAR1", "CAR3", "CAR5" }) ES2.Save(1, car);
		// Marks tutorials 8 to 11 as seen so lessons start without a tutorial; the parking test
		// sets TUTORIAL_8 back to 0 to get one.
		for (int i = 8; i < 12; i++) ES2.Save(1, "TUTORIAL_" + i);
		foreach (string key in keys) ES2.Save(1, key);
	}

	// Picks school 0 (taxi), 1 (medic) or 2 (cop) in the menu and starts it.
	static void Open(int school)
	{
		Play.Run("tap MENU_MANAGER.OPEN_SCHOOL");
		for (int i = 0; i < school; i++) Play.Run("tap MENU_MANAGER.NEXT_SCHOOL");
		Assert.Contains("scene 5", Play.Run("tap MENU_MANAGER.PLAY_SCHOOL", "wait 1"));
	}

	/// <summary>
	/// Checks that the complete panel is up, the lesson's done key (such as SCHOOL_TRAFFIC0) is 1,
	/// and the next lesson's open key (such as SCHOOL_TRAFFIC_1) is 1.
	/// </summary>
	static void Won(string done, string next)
	{
		Assert.Equal("active", Play.Show("SCHOOL_MANAGER.COMPLETE_UI"));
		Assert.Equal("1", Play.Show(done));
		Assert.Equal("1", Play.Show(next));
	}

	[Fact]
	public void LessonListShowsDoneOpenAndLockedLessonsAndTheProgress()
	{
		// Keys without an underscore before the number mark a lesson done, and keys with one mark
		// it open; the orientation key belongs to the medic school and must not count toward taxi
		// progress.
		Prepare("SCHOOL_TRAFFIC0", "SCHOOL_TRAFFIC1", "SCHOOL_TRAFFIC_1", "SCHOOL_TRAFFIC_2", "SCHOOL_ORIENT0");
		Open(0);
		Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER.MEDIC_SCHOOL_UI"));
		// A done lesson shows its complete badge and can't be tapped, an open one hides its close
		// panel, and lesson 3, never opened, keeps it.
		Assert.Equal("active", Play.Show("PARKING_LESSON_1.COMPLETE_UI"));
		Assert.Equal("active, not interactable", Play.Show("PARKING_LESSON_1.gameObject"));
		Assert.Equal("inactive", Play.Show("PARKING_LESSON_2.CLOSE_UI"));
		Assert.Equal("active, interactable", Play.Show("PARKING_LESSON_2.gameObject"));
		Assert.Equal("active", Play.Show("PARKING_LESSON_3.CLOSE_UI"));
		Assert.Equal("active, not interactable", Play.Show("PARKING_LESSON_3.gameObject"));
		Assert.Equal("active, interactable", Play.Show("CHECKPOINT_LESSON_0.gameObject"));
		// Two done lessons give a fill of 0.0625, which shows as 6 %, so the text drops the .25;
		// one done lesson later shows 3 %.
		Assert.Equal("PROGRESS 6 %", Play.Show("SCHOOL_MANAGER.TAXI_PROGRESS_TXT"));
		Assert.Equal("0.0625", Play.Show("SCHOOL_MANAGER.TAXI_PROGRESS_FILL"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ParkingLessonIsWonByStoppingInTheBayAndOpensTheNext()
	{
		Prepare();
		ES2.Save(0, "TUTORIAL_8");
		Open(0);
		Assert.Equal("active", Play.Show("PARKING_LESSON_1.CLOSE_UI"));
		Play.Run("tap PARKING_LESSON_0.START", "wait 5");
		Assert.NotNull(GameObject.Find("PARKING_LEVEL_0"));
		Assert.Equal("inactive", Play.Show("PARKING_LESSON_0.LEVEL_CANVAS"));
		Assert.Equal("active", Play.Show("SCHOOL_MANAGER.TUTORIAL"));
		Assert.Equal("False", Play.Show("RCC_CarControllerV3.canControl"));
		Play.Run("tap TUTORIAL.SetActive false", "wait 4.5");
		Assert.Equal("True", Play.Show("RCC_CarControllerV3.canControl"));
		// Entering the bay at speed 20 doesn't win; after slowing to 2 and staying 0.2 s it does,
		// so the win depends on speed inside the bay.
		Play.Run("set RCC_CarControllerV3.SPEED 20", "enter PARKING_FINISH", "wait 0.5");
		Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER.COMPLETE_UI"));
		Play.Run("set RCC_CarControllerV3.SPEED 2", "wait 0.2", "leave PARKING_FINISH");
		Won("SCHOOL_TRAFFIC0", "SCHOOL_TRAFFIC_1");
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		// Closing the complete panel reloads scene 5 with lesson 1 now open.
		Assert.Contains("scene 5", Play.Run("tap SCHOOL_MANAGER.COMPLETE_CLOSE", "wait 1.5"));
		Assert.Equal("inactive", Play.Show("PARKING_LESSON_1.CLOSE_UI"));
		Assert.Equal("PROGRESS 3 %", Play.Show("SCHOOL_MANAGER.TAXI_PROGRESS_TXT"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CheckpointOrientationAndGuardLessonsAreWonByTheirTriggers()
	{
		Prepare();
		Open(0);
		// Entering the same checkpoint twice counts only once, so CUR_TARGET is still 1 of 3.
		Play.Run("tap CHECKPOINT_LESSON_0.START", "wait 4.5", "enter CHECKPOINT_1", "leave CHECKPOINT_1", "enter CHECKPOINT_1", "leave CHECKPOINT_1");
		Assert.Equal("1", Play.Show("SCHOOL_MANAGER.CUR_TARGET"));
		Assert.Equal("3", Play.Show("SCHOOL_MANAGER.ALL_TARGET"));
		Play.Run("enter CHECKPOINT_2", "leave CHECKPOINT_2", "enter CHECKPOINT_3", "leave CHECKPOINT_3");
		Won("SCHOOL_CHECKPOINT0", "SCHOOL_CHECKPOINT_1");

		Play.Run("tap SCHOOL_MANAGER.EXIT", "wait 1");
		Open(1);
		// Seed 3 fixes the random order; each round reads the current target index and checks that
		// its HUD is shown before driving through it.
		Play.Run("seed 3", "tap ORIENTIR_LESSON_0.START", "wait 4.5");
		for (int i = 0; i < 3; i++)
		{
			string mark = "ORIENTIR_" + Play.Show("SCHOOL_MANAGER.INDEX_ORIENTIR");
			Assert.Equal("active", Play.Show(mark + ".HUD"));
			Play.Run("enter " + mark, "leave " + mark);
		}
		Won("SCHOOL_ORIENT0", "SCHOOL_ORIENT_1");

		Play.Run("tap SCHOOL_MANAGER.EXIT", "wait 1");
		Open(2);
		Play.Run("tap GUARD_LESSON_0.START", "wait 4.5", "enter GUARD_CHECK_1", "leave GUARD_CHECK_1", "enter GUARD_CHECK_1", "leave GUARD_CHECK_1");
		Assert.Equal("1", Play.Show("SCHOOL_MANAGER.CUR_TARGET"));
		Play.Run("enter GUARD_CHECK_2", "leave GUARD_CHECK_2");
		Won("SCHOOL_REACT0", "SCHOOL_REACT_1");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLessonAndPauseStopsTheClock()
	{
		Prepare("SCHOOL_TRAFFIC_23");
		Open(0);
		// The time left read at pause must be unchanged after 2 s and opening the quit dialog.
		Play.Run("tap PARKING_LESSON_23.START", "wait 5", "tap SCHOOL_MANAGER.OPEN_PAUSE");
		string left = Play.Show("SCHOOL_MANAGER.REAL_TIME");
		Play.Run("wait 2", "tap SCHOOL_MANAGER.OPEN_QUIT");
		Assert.Equal(left, Play.Show("SCHOOL_MANAGER.REAL_TIME"));
		Assert.Equal("active", Play.Show("SCHOOL_MANAGER.PAUSE_REAL_QUIT"));
		// After resuming, the lesson hasn't failed at 18 s but has 8 s later; its done key stays
		// 0.
		Play.Run("tap SCHOOL_MANAGER.QUIT_CANCEL", "tap SCHOOL_MANAGER.RESUME", "wait 18");
		Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER.FALIED_UI"));
		Play.Run("wait 8");
		Assert.Equal("active", Play.Show("SCHOOL_MANAGER.FALIED_UI"));
		Assert.Equal("0", Play.Show("SCHOOL_TRAFFIC23"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Contains("scene 5", Play.Run("tap SCHOOL_MANAGER.QUIT_TO_LEVELS", "wait 0.5"));
		Assert.Equal("active", Play.Show("PARKING_LESSON_23.LEVEL_CANVAS"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThreeRestartsOfferASkipAndThreeSkipsADay()
	{
		Prepare();
		Open(0);
		Play.Run("tap PARKING_LESSON_0.START");
		// Each restart reloads scene 5 and the same level; after the third one the skip offer
		// appears.
		for (int i = 0; i < 3; i++) Assert.Contains("scene 5", Play.Run("tap SCHOOL_MANAGER.RESTART", "wait 1"));
		Assert.NotNull(GameObject.Find("PARKING_LEVEL_0"));
		Assert.Equal("active", Play.Show("SCHOOL_MANAGER.SKIP_UI"));
		// Accepting marks the lesson done, opens the next one and lowers SKIP_TODAY to 2.
		Assert.Contains("scene 5", Play.Run("tap SCHOOL_MANAGER.ACCEPT_SKIP", "wait 1.5"));
		Assert.Equal("1", Play.Show("SCHOOL_TRAFFIC0"));
		Assert.Equal("inactive", Play.Show("PARKING_LESSON_1.CLOSE_UI"));
		Assert.Equal("2", Play.Show("SKIP_TODAY"));

		// With no skips left, no offer appears, and the pause menu's skip button is shown but
		// can't be tapped.
		ES2.Save(0, "SKIP_TODAY");
		Play.Run("tap PARKING_LESSON_1.START");
		for (int i = 0; i < 3; i++) Play.Run("tap SCHOOL_MANAGER.RESTART", "wait 1");
		Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER.SKIP_UI"));
		Play.Run("tap SCHOOL_MANAGER.OPEN_PAUSE", "tap SCHOOL_MANAGER.OPEN_SKIP");
		Assert.Equal("active, not interactable", Play.Show("SKIP_BUTTON.gameObject"));
		Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER.SKIP_UI"));

		// A SKIP_DAY that isn't today's makes quitting refill the daily skips to 3.
		ES2.Save("a day before", "SKIP_DAY");
		Play.Run("tap SCHOOL_MANAGER.QUIT_ACCEPT", "wait 0.5");
		Assert.Equal("3", Play.Show("SKIP_TODAY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EachLicenceIsOfferedOnceAllItsLessonsAreDone()
	{
		Prepare();
		foreach (string kind in new[] { "SCHOOL_TRAFFIC", "SCHOOL_CHECKPOINT", "SCHOOL_ORIENT", "SCHOOL_REACT" })
			for (int i = 0; i < 24; i++) ES2.Save(1, kind + i);
		string[] jobs = { "TAXI", "MEDIC", "COP" };
		for (int s = 0; s < 3; s++)
		{
			Open(s);
			Assert.Equal("inactive", Play.Show("SCHOOL_MANAGER." + jobs[s] + "_LICENSE_GET_UI"));
			// The licence offer isn't shown at once and appears within 1.2 s; tapping the button
			// saves the licence key as 1.
			Play.Run("wait 1.2");
			Assert.Equal("PROGRESS 100 %", Play.Show("SCHOOL_MANAGER." + jobs[s] + "_PROGRESS_TXT"));
			Assert.Equal("active", Play.Show("SCHOOL_MANAGER." + jobs[s] + "_LICENSE_GET_UI"));
			Play.Run("tap SCHOOL_MANAGER.GET_" + jobs[s] + "_LICENSE");
			Assert.Equal("1", Play.Show(jobs[s] + "_LICENSE"));
			Play.Run("tap SCHOOL_MANAGER.EXIT", "wait 1");
		}
		Assert.Empty(Engine.Errors);
	}
}
