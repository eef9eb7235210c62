/*
 * Covers scripts that only do their work once a scene starts them. These are the menu's labels,
 * tip, titles and logo in each language, the free-money button against network reachability, and
 * the city group's level gate. Also covered are the water object chosen by quality, the farm's
 * trigger props acting on the car, and the calls the vibration helper makes. Each test drives the
 * game through Play and ends on an empty error log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The small scripts only a scene starts: the menu's language helpers and level group, each map's water
// and its trigger props.
[Collection("engine")]
public class PropsTests
{
	/// <summary>A first-run save with the taxi and the given keys, then PLAY from the main menu.</summary>
	static void Play1(params (string key, object value)[] save)
	{
		// A static the DEVIL prop raises, cleared so the later check sees only this test's
		// trigger.
		GAME_MANAGER.DEVIL_TIMER = 0;
		Play.Game(save);
	}

	[Fact]
	public void LabelsTipTitlesAndLogoFollowTheChosenLanguage()
	{
		foreach (bool rus in new[] { false, true })
		{
			Play.Start();
			// Each language gets its own fresh save because the choice is made on the first run;
			// the loading screen is switched on so its text can be read.
			Play.Run("tap MENU_MANAGER.SELECT_" + (rus ? "RUS_" : "ENG_"), "tap MENU_MANAGER.CONTINUE", "wait 1", "tap MENU_LOADING.SetActive True", "wait 0.1");
			Assert.Equal(rus ? "ИГРАТЬ" : "PLAY", Play.Show("PLAY_TXT.text"));
			Assert.Equal(rus ? "ЗАГРУЗКА..." : "LOADING...", Play.Show("LOADING_TXT.text"));
			Assert.Equal(rus ? "inactive" : "active", Play.Show("TITLE_ENG.gameObject"));
			Assert.Equal(rus ? "active" : "inactive", Play.Show("TITLE_RUS.gameObject"));
			SOVET sovet = Object.FindObjectOfType<SOVET>();
			string prefix = rus ? "Совет дня: " : "Tip of the day: ";
			// The tip must be one of that language's tips behind its prefix, and the logo sprite
			// one of the LOGO_ images.
			Assert.Contains(Play.Show("TIP_TXT.text"), (rus ? sovet.SOVETS_RUS : sovet.SOVETS_ENG).Select(t => prefix + t));
			LOGO_ logo = Object.FindObjectOfType<LOGO_>();
			Assert.Contains(logo.GetComponent<Image>().sprite, logo.IMG);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TheFreeMoneyButtonIsGreyedOnlyWhileTheNetworkIsDown()
	{
		Play.FirstRun();
		// Half a second is waited after each change so the button sees the new reachability.
		Play.Run("set Application.internetReachability NotReachable", "wait 0.5");
		Assert.Equal("active, not interactable", Play.Show("SHOPFREE_MONEY.gameObject"));
		Play.Run("set Application.internetReachability ReachableViaCarrierDataNetwork", "wait 0.5");
		Assert.Equal("active, interactable", Play.Show("SHOPFREE_MONEY.gameObject"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WaterFollowsItsQualityAndTheCityGroupWaitsForLevel10()
	{
		foreach (int level in new[] { 9, 10 })
		{
			// Each level is saved on a new first-run save, then the host restarts on that folder
			// so the menu reads the level when it starts.
			Play.FirstRun();
			ES2.Save(level, "PLAYER_LEVEL");
			Play.Start(Play.SaveDir);
			Play.Run("tap MENU_MANAGER.OPEN_SELECTLOCATION", "tap MENU_MANAGER.NEXT_LOC");
			Assert.Equal(level < 10 ? "inactive" : "active", Play.Show("CITY_GROUP.gameObject"));
		}
		Play1(("WATER_QUALITY", 3));
		// With WATER_QUALITY 3, only the MAX water object is active.
		Assert.Equal("inactive inactive inactive active", string.Join(" ", new[] { "LOW", "MED", "HIGH", "MAX" }.Select(q => Play.Show("WATER_" + q + ".gameObject"))));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TriggerPropsTurnAndBrakeTheCarAndReactToIt()
	{
		Play1(("PLAYER_LEVEL", 10));
		RCC_CarControllerV3 car = Object.FindObjectOfType<RCC_CarControllerV3>();
		Rigidbody body = car.GetComponent<Rigidbody>();
		Assert.Null(GameObject.Find("BRIDGE"));
		float heading = car.transform.eulerAngles.y;
		// Oil at speed 30 calls hand2 once, raises angular drag to 40 and turns the car; leaving
		// puts the drag back to 0.05.
		Play.Run("set RCC_CarControllerV3.SPEED 30", "enter OIL_ZONE", "wait 0.5");
		Assert.Equal(1, car.hand2Calls);
		Assert.Equal(40f, body.angularDrag);
		Assert.NotEqual(heading, car.transform.eulerAngles.y, 1);
		Play.Run("leave OIL_ZONE", "set RCC_CarControllerV3.SPEED 0");
		Assert.Equal(0.05f, body.angularDrag);
		heading = car.transform.eulerAngles.y;
		// The check folds the heading difference into 0 to 180, so a turn either way, even across
		// 360, reads the same.
		Play.Run("enter TORNADO", "wait 1", "leave TORNADO");
		// 0.625 degrees a frame for the 60 frames of a second inside, one way or the other.
		Assert.Equal(37.5, 180 - System.Math.Abs(System.Math.Abs(car.transform.eulerAngles.y - heading) - 180), 2);
		// The bomb calls hand once, spawns its effect and switches itself off until the car
		// leaves.
		Play.Run("enter BOMB");
		Assert.Equal(1, car.handCalls);
		Assert.NotNull(GameObject.Find("BOMB_FX(Clone)"));
		Assert.Equal("False", Play.Show("BOMB.enabled"));
		Play.Run("leave BOMB");
		Assert.Equal("True", Play.Show("BOMB.enabled"));
		Play.Run("enter DEVIL");
		// Entering DEVIL sets the timer to about 10 and plays its sound.
		Assert.True(GAME_MANAGER.DEVIL_TIMER > 9.9f);
		Assert.True(GameObject.Find("DEVIL").GetComponent<AudioSource>().isPlaying);
		Play.Run("leave DEVIL", "enter CRYSTAL", "wait 3", "leave CRYSTAL", "enter SEABIRD", "wait 9");
		// The crystal ends about 30 high (checked to whole units), and the seabird is gone within
		// 9 seconds.
		Assert.Equal(30f, GameObject.Find("CRYSTAL").transform.position.y, 0);
		Assert.Null(GameObject.Find("SEABIRD"));
		Play.Run("enter STOP_GATE", "leave STOP_GATE");
		// Passing the stop gate turns its collider solid.
		Assert.Equal("False", Play.Show("STOP_GATE.isTrigger"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnIntensityVibrationPlaysAtOnceAndIsCancelledOnceItsTimeIsUp()
	{
		Play.Start();
		Object.Destroy(IntenseVibration.Instance); // one an earlier test's scene left
		Play.Run("wait 0.1");
		// Recorded Java calls are cleared so only this vibration's calls are compared: one
		// vibrate, then one cancel, within half a second.
		AndroidJavaObject.Calls.Clear();
		IntenseVibration.Instance.Vibrate(200, 9);
		Play.Run("wait 0.5");
		Assert.Equal(new[] { "Call(vibrate, [0, 50], 0)", "Call(cancel)" }, AndroidJavaObject.Calls);
		Assert.Empty(Engine.Errors);
	}
}
