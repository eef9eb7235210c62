/*
 * Drives the bird mini-game through the Play command runner and checks what it shows, reading
 * values back through Play.Show and, where a number or reference is needed, straight from the live
 * VILLY_MANAGMENT. Every test begins from a fresh first run and opens the mini-game from the menu,
 * then steps time with waits, so the order of Run calls is the order of play. FirstGame and Fly
 * hold the shared setup: the closed tutorial, a countdown of 4.2 seconds and a steady stream of
 * taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 7, the bird mini-game, reached from the main menu by MENU_MANAGER.LOAD_VILLY.
[Collection("engine")]
public class BirdTests
{
	/// <summary>
	/// Looked up on each read, because a restart loads scene 7 again and the earlier manager object
	/// is gone.
	/// </summary>
	static VILLY_MANAGMENT Villy { get { return Object.FindObjectOfType<VILLY_MANAGMENT>(); } }

	/// <summary>A first game from a new save: the tutorial closed, the countdown over.</summary>
	static void FirstGame()
	{
		Play.FirstRun();
		// The 4.2 second wait covers the countdown: the first test sees START_OBJ still active 2
		// seconds after CLOSE_TUT and gone 2.2 seconds later.
		Play.Run("seed 3", "tap MENU_MANAGER.LOAD_VILLY", "wait 0.5", "tap VILLY_MANAGMENT.CLOSE_TUT", "wait 4.2");
	}

	/// <summary>Taps the screen now and then, keeping the bird in the air.</summary>
	static void Fly(float seconds)
	{
		// One touch per 0.7 s step while t is below seconds, so Fly(12.5f) taps 18 times and lasts
		// about 12.6 s, and Fly(1) taps twice.
		for (float t = 0; t < seconds; t += 0.7f) Play.Run("touch", "wait 0.7");
	}

	[Fact]
	public void ARunShowsTheTutorialCountsDownAndFliesWhileTheWorldScrolls()
	{
		Play.FirstRun();
		Assert.Contains("scene 7", Play.Run("seed 3", "tap MENU_MANAGER.LOAD_VILLY", "wait 2.5"));
		// The first visit records VILLY_TUTORIAL as 1, and the later run started by RESTART opens
		// without the tutorial.
		Assert.Equal("1", Play.Show("VILLY_TUTORIAL"));
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.TUTORIAL"));
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.START_OBJ"));
		Play.Run("tap VILLY_MANAGMENT.CLOSE_TUT", "wait 2");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.TUTORIAL"));
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.START_OBJ"));
		Play.Run("wait 2.2");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.START_OBJ"));

		Fly(12.5f);
		// After about 12.6 s of flight the score must land between 11 and 14, and the bird must
		// still be above -5.5 on its local y.
		Assert.InRange(int.Parse(Play.Show("VILLY_MANAGMENT.SCORE_TXT")), 11, 14);
		Assert.True(Villy.BIRD.transform.localPosition.y > -5.5f);
		Assert.NotNull(GameObject.Find("COINS(Clone)"));
		Assert.NotNull(GameObject.Find("RING(Clone)"));
		Assert.NotNull(Object.FindObjectOfType<CAR_MOVE>());

		// A spin runs its bar down, and an airplane met while spinning falls instead of ending the run.
		Play.Run("tap VILLY_MANAGMENT.ROTATE", "enter BODY", "wait 0.5");
		// Half a second into the spin the bar sits between 0.6 and 0.8, and one more second brings
		// it back to full.
		Assert.InRange(Villy.FILL.fillAmount, 0.6f, 0.8f);
		Assert.True(GameObject.Find("BODY").GetComponentInParent<AIRPLANE_MOVE>().END_);
		Play.Run("wait 1");
		Assert.Equal(1f, Villy.FILL.fillAmount);
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.FINISH_UI"));
		// Its body's collider is off now: meeting it again after the spin ends nothing.
		Play.Run("leave BODY", "enter BODY", "wait 1.2");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.FINISH_UI"));

		// The camera moves on, and each tile it enters lays the next one 302 further.
		Assert.True(Camera.main.transform.position.x < -150);
		Play.Run("enter MAP CAMERA", "wait 0.1");
		Assert.Contains(Engine.AllLive(), go => go.name.StartsWith("MAP_") && go.transform.position.x == -302f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CoinsAddOneAndAFullRingBarPays25Then75()
	{
		FirstGame();
		Fly(5);
		Play.Run("enter COIN_1", "enter COIN_2");
		// Each coin adds one: the new save's 3500 plus two coins gives 3502.
		Assert.Equal("3502", Play.Show("VILLY_MANAGMENT.MONEY_TXT"));
		Fly(3.5f);
		Play.Run("enter RING(Clone)");
		// A single ring fills the bar by 0.1; setting RING_POWER to 0.9 leaves the next ring to
		// fill it, which pays 25 and empties it: 3502 + 25 = 3527.
		Assert.Equal("0.1", Play.Show("VILLY_MANAGMENT.RING_FILL"));
		Play.Run("set VILLY_MANAGMENT.RING_POWER 0.9");
		Fly(8);
		Play.Run("enter RING(Clone)", "wait 0.1");
		Assert.Equal("3527", Play.Show("VILLY_MANAGMENT.MONEY_TXT"));
		Assert.Equal("+25", Play.Show("VILLY_MANAGMENT.AWARD_TXT"));
		Assert.Equal("0", Play.Show("VILLY_MANAGMENT.RING_FILL"));
		Play.Run("set VILLY_MANAGMENT.RING_POWER 0.9");
		Fly(8);
		Play.Run("enter RING(Clone)", "wait 0.1");
		// The second full bar pays 75: 3527 + 75 = 3602.
		Assert.Equal("3602", Play.Show("VILLY_MANAGMENT.MONEY_TXT"));
		Assert.Equal("+75", Play.Show("VILLY_MANAGMENT.AWARD_TXT"));

		// A bomb ends the run; QUIT keeps the money.
		Play.Run("enter BOMB(Clone)", "wait 1.2");
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.FINISH_UI"));
		Assert.Contains("scene 0", Play.Run("tap VILLY_MANAGMENT.QUIT"));
		// PLAYER_MONEY after QUIT still holds 3602, so the run's winnings are kept on leaving.
		Assert.Equal("3602", Play.Show("PLAYER_MONEY"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FallingOrAnAirplaneEndsTheRunAndOnlyABetterScoreIsKept()
	{
		FirstGame();
		Play.Run("wait 1.3");
		// With no taps the bird falls, and END_GAME is set within 1.3 s, while the finish panel
		// opens only about a second later, once the gray fade has reached 1.
		Assert.Equal("True", Play.Show("VILLY_MANAGMENT.END_GAME"));
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.FINISH_UI"));
		Play.Run("wait 1");
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.FINISH_UI"));
		Assert.True(Villy.GRAY._Fade >= 1f);
		string score = Play.Show("VILLY_MANAGMENT.SCORE_TXT_");
		// The first score from a new save becomes BEST_SCORE and NEW_REC shows.
		Assert.Equal(score, Play.Show("BEST_SCORE"));
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.NEW_REC"));

		// Raising the saved best to 100 makes the next run's score the lower one.
		ES2.Save(100, "BEST_SCORE");
		Assert.Contains("scene 7", Play.Run("tap VILLY_MANAGMENT.RESTART"));
		// CUR_SCORE holds the score of the run just left, both after RESTART here and after QUIT
		// below.
		Assert.Equal(score, Play.Show("CUR_SCORE"));
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.TUTORIAL"));
		Play.Run("wait 4.2");
		Fly(7);
		Play.Run("enter BODY", "wait 1.2");
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.FINISH_UI"));
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.NEW_REC"));
		// A lower score leaves the record of 100 in place and in view.
		Assert.Equal("100", Play.Show("VILLY_MANAGMENT.RECORD_TXT_"));
		Assert.Equal("100", Play.Show("BEST_SCORE"));
		score = Play.Show("VILLY_MANAGMENT.SCORE_TXT_");
		Assert.Contains("scene 0", Play.Run("tap VILLY_MANAGMENT.QUIT"));
		Assert.Equal(score, Play.Show("CUR_SCORE"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseRestartAndQuitDoWhatTheyName()
	{
		FirstGame();
		Fly(1);
		Play.Run("tap VILLY_MANAGMENT.OPEN_PAUSE");
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.PAUSE_UI"));
		// Pause holds the score: two seconds later it reads the same.
		string score = Play.Show("VILLY_MANAGMENT.SCORE_TXT");
		Play.Run("wait 2");
		Assert.Equal(score, Play.Show("VILLY_MANAGMENT.SCORE_TXT"));
		Play.Run("tap VILLY_MANAGMENT.CLOSE_PAUSE");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.PAUSE_UI"));
		Assert.True(Time.timeScale >= 1f);
		Play.Run("tap VILLY_MANAGMENT.OPEN_RESTART");
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.RESTART_UI"));
		Play.Run("tap VILLY_MANAGMENT.CLOSE_RESTART", "tap VILLY_MANAGMENT.OPEN_QUIT");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.RESTART_UI"));
		Assert.Equal("active", Play.Show("VILLY_MANAGMENT.QUIT_UI"));
		Play.Run("tap VILLY_MANAGMENT.CLOSE_QUIT");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.QUIT_UI"));

		Play.Run("tap VILLY_MANAGMENT.OPEN_PAUSE", "tap VILLY_MANAGMENT.OPEN_RESTART");
		Assert.Contains("scene 7", Play.Run("tap VILLY_MANAGMENT.ACCEPT_RESTART"));
		// Restart leaves the time scale at 1, within 0.001, and the sound at full volume.
		Assert.InRange(Time.timeScale, 1f, 1.001f);
		Assert.Equal(1f, AudioListener.volume);
		// Pause is not taken during the countdown, and the sound stays on.
		Play.Run("wait 1", "tap VILLY_MANAGMENT.OPEN_PAUSE");
		Assert.Equal("inactive", Play.Show("VILLY_MANAGMENT.PAUSE_UI"));
		Assert.Equal(1f, AudioListener.volume);
		Play.Run("wait 3.2", "tap VILLY_MANAGMENT.OPEN_PAUSE", "tap VILLY_MANAGMENT.OPEN_QUIT");
		Assert.Contains("scene 0", Play.Run("tap VILLY_MANAGMENT.ACCEPT_QUIT"));
		Assert.InRange(Time.timeScale, 1f, 1.001f);
		Assert.Empty(Engine.Errors);
	}
}
