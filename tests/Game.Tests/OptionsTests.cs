/*
 * Drives the options screen from a first run. Every setter button saves its key and swaps which
 * button of its group is disabled, and some choices are checked on the engine settings they drive.
 * The control scheme, tabs, sliders and language are covered too. A restart shows the saved
 * choices come back, and the benchmark scene runs with its options applied, runs its camera path
 * and saves its average. Group walks one setter group and OpenOptions prepares the screen; the
 * tests that change the render scale put the screen back to 1920 by 1080 at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class OptionsTests
{
	/// <summary>Taps each "SETTER value BUTTON" in turn: the key is saved, that button is the one not interactable.</summary>
	static void Group(string key, params string[] choices)
	{
		// before holds the previous choice's button so the next tap can check it was enabled
		// again; the first choice has none to check.
		string before = null;
		foreach (string[] c in choices.Select(c => c.Split(' ')))
		{
			// Each choice splits into setter suffix, expected saved value and button name:
			// "TRAFFIC_NORM 1 TRAFFIC_MED" taps SET_TRAFFIC_NORM, expects TRAFFIC to be 1 and
			// expects TRAFFIC_MED to be disabled.
			Play.Run("tap OPTIONS_MANAGER.SET_" + c[0]);
			Assert.Equal(c[1], Play.Show(key));
			Assert.Equal("active, not interactable", Play.Show("OPTIONS_MANAGER." + c[2]));
			if (before != null) Assert.Equal("active, interactable", Play.Show("OPTIONS_MANAGER." + before));
			before = c[2];
		}
	}

	/// <summary>A first run with the screen at its device size and the options screen open.</summary>
	static void OpenOptions()
	{
		// The size is fixed before the game starts, so the render-scale check below starts from a
		// known 1920 by 1080.
		Screen.SetResolution(1920, 1080, true);
		Play.FirstRun();
		Play.Run("tap MENU_MANAGER.OPEN_OPTIONS");
	}

	[Fact]
	public void EverySetterSavesItsKeyAndTheScreenShowsTheChoice()
	{
		OpenOptions();
		Group("VSYNC", "VSYNC_ON 1 VSYNC_ON", "VSYNC_OFF 0 VSYNC_OFF");
		// Saving VSYNC as 0 also turns engine vsync off.
		Assert.Equal(0, QualitySettings.vSyncCount);
		Group("TRAFFIC", "TRAFFIC_LOW 0 TRAFFIC_LOW", "TRAFFIC_NORM 1 TRAFFIC_MED", "TRAFFIC_HIGH 2 TRAFFIC_HIGH");
		Group("VIEW", "DIST_LOW 0 DIST_LOW", "DIST_NORM 1 DIST_MED", "DIST_FAR 2 DIST_HIGH");
		Group("VIBRO", "VIBRO_ON 1 VIBRO_ON", "VIBRO_OFF 0 VIBRO_OFF");
		Group("RAIN", "RAIN_OFF 0 RAIN_OFF", "RAIN_ON 1 RAIN_ON");
		Group("MUSIC_TRACK", "MUSIC_TRACK_OFF 0 MUSIC_TRACK_OFF", "MUSIC_TRACK_ON 1 MUSIC_TRACK_ON");
		Group("RUS_VOICE", "RUSSIAN_ON 1 RUSSIAN_VOICE_ON", "RUSSIAN_OFF 0 RUSSIAN_VOICE_OFF");
		Group("TEXTURES", "TEXTURE_MAX 3 TEXTURE_MAX", "TEXTURE_HIGH 2 TEXTURE_HIGH", "TEXTURE_NORM 1 TEXTURE_NORM", "TEXTURE_LOW 0 TEXTURE_LOW");
		// After the last texture choice, TEXTURE_LOW, the quality level is 0.
		Assert.Equal("0", Play.Show("QualitySettings.level"));
		Group("RESOLUTION", "RENDER_LOW 0.5 RENDER_LOW", "RENDER_NORM 0.6 RENDER_NORM", "RENDER_MAX 1 RENDER_MAX", "RENDER_HIGH 0.8 RENDER_HIGH");
		// The last render choice, RENDER_HIGH saved as 0.8, leaves the screen at 1344 by 756,
		// which is 0.7 of each side of 1920 by 1080.
		Assert.Equal("1344 756", Play.Show("Screen.width") + " " + Play.Show("Screen.height"));
		Group("VIEW_DISTANCE", "VIEW_LOW 0 VIEW_LOW", "VIEW_NORM 1 VIEW_NORM", "VIEW_HIGH 2 VIEW_HIGH", "VIEW_MAX 3 VIEW_MAX");
		Group("WATER_QUALITY", "WATER_LOW 0 WATER_LOW", "WATER_NORM 1 WATER_NORM", "WATER_HIGH 2 WATER_HIGH", "WATER_MAX 3 WATER_MAX");
		Group("TERRAIN", "TERRAIN_LOW 0 LANDSCAPE_LOW", "TERRAIN_NORM 1 LANDSCAPE_NORM", "TERRAIN_HIGH 2 LANDSCAPE_HIGH", "TERRAIN_MAX 3 LANDSCAPE_MAX");
		Group("FILTER", "FILTER_ON 1 FILTER_ON", "FILTER_OFF 0 FILTER_OFF");
		// Turning FILTER off disables anisotropic filtering.
		Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
		Group("SHADOW", "SHADOW_OFF 0 SHADOW_OFF", "SHADOW_ON 1 SHADOW_ON");
		Group("BLOOMFX", "BLOOM_ON 1 BLOOMFX_ON");
		// Bloom is checked on every camera in ALL_CAM by its FxPro component, once after turning
		// it on and once after turning it off.
		OPTIONS_MANAGER options = Object.FindObjectOfType<OPTIONS_MANAGER>();
		Assert.All(options.ALL_CAM, cam => Assert.True(cam.GetComponent<FxPro>().enabled));
		Group("BLOOMFX", "BLOOM_OFF 0 BLOOMFX_OFF");
		Assert.All(options.ALL_CAM, cam => Assert.False(cam.GetComponent<FxPro>().enabled));
		Group("SKIDMARK", "SKIDMARK_OFF 0 SKIDMARKS_OFF", "SKIDMARK_ON 1 SKIDMARKS_ON");

		// CONTROL: 1 arrows, 0 wheel, 2 tilt; the chosen one's panel is the one shown.
		foreach (string[] c in new[] { "3 2 SET_TILT", "2 0 SET_RUL", "1 1 SET_ARROW" }.Select(c => c.Split(' ')))
		{
			// Each entry is setter number, saved CONTROL value and shown panel: SET_CONTROL_3
			// saves 2 and shows only SET_TILT.
			Play.Run("tap OPTIONS_MANAGER.SET_CONTROL_" + c[0]);
			Assert.Equal(c[1], Play.Show("CONTROL"));
			foreach (string panel in new[] { "SET_TILT", "SET_RUL", "SET_ARROW" })
				Assert.Equal(panel == c[2] ? "active" : "inactive", Play.Show("OPTIONS_MANAGER." + panel));
		}

		// The tabs: one category shown, its button not interactable.
		foreach (string tab in new[] { "CONTROL", "AUDIO", "GAME", "DISPLAY" })
		{
			// Each tab tap is checked against all four categories, so exactly one category is
			// shown and only its button is disabled.
			Play.Run("tap OPTIONS_MANAGER.OPEN_" + tab);
			foreach (string other in new[] { "DISPLAY", "CONTROL", "AUDIO", "GAME" })
			{
				Assert.Equal(other == tab ? "active" : "inactive", Play.Show("OPTIONS_MANAGER." + other + "_CATEGORY"));
				Assert.Equal(other == tab ? "active, not interactable" : "active, interactable", Play.Show("OPTIONS_MANAGER." + other + "_BUTTON"));
			}
		}

		// Sliders save their values; the next CHECK_ALL applies the volumes.
		Play.Run("set OPTIONS_MANAGER.CONTROL_SENS 0.3", "tap OPTIONS_MANAGER.SET_CONTROL_SENS",
			"set OPTIONS_MANAGER.TILT_SENS 0.7", "tap OPTIONS_MANAGER.SET_TILT_SENS",
			"set OPTIONS_MANAGER.RUL_SIZE 0.25", "tap OPTIONS_MANAGER.SET_WHEEL_SENS",
			"set OPTIONS_MANAGER.MAIN_VOLUME 0.4", "tap OPTIONS_MANAGER.CHANGE_MAIN_VOLUME",
			"set OPTIONS_MANAGER.RADIO_VOLUME 0.2", "tap OPTIONS_MANAGER.CHANGE_RADIO_VOLUME",
			"set OPTIONS_MANAGER.MUSIC_VOLUME 0.9", "tap OPTIONS_MANAGER.CHANGE_MUSIC_VOLUME");
		// The three control sliders save double the slider value (0.3 to 0.6, 0.7 to 1.4, 0.25 to
		// 0.5); the volumes are saved as set.
		Assert.Equal("0.6 1.4 0.5 0.4 0.2 0.9", string.Join(" ", new[] { "SPEED_CONTROL", "SPEED_TILT", "WHEEL_SIZE", "MAIN_VOLUME", "RADIO_VOLUME", "MUSIC_VOLUME" }.Select(Play.Show)));
		// SET_RAIN_OFF is tapped only to reach the next CHECK_ALL; the listener then plays at the
		// saved main volume of 0.4.
		Play.Run("tap OPTIONS_MANAGER.SET_RAIN_OFF");
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal(0.75f, Object.FindObjectOfType<MENU_MANAGER>().GetComponent<AudioSource>().volume, 4);

		// The language reloads the menu in that language.
		Assert.Contains("scene 0", Play.Run("tap OPTIONS_MANAGER.SET_RUSSIAN", "wait 1"));
		// Russian saves LANGUAGE 1 and sets the menu's static to match; English puts both back to
		// 0, each through a reload of scene 0.
		Assert.Equal("1 1", Play.Show("LANGUAGE") + " " + MENU_MANAGER.LANGUAGE);
		Assert.Contains("scene 0", Play.Run("tap MENU_MANAGER.OPEN_OPTIONS", "tap OPTIONS_MANAGER.SET_ENGLISH", "wait 1"));
		Assert.Equal("0 0", Play.Show("LANGUAGE") + " " + MENU_MANAGER.LANGUAGE);
		Assert.Empty(Engine.Errors);
		// The render scale changed the screen, so it is reset for whatever runs next.
		Screen.SetResolution(1920, 1080, true);
	}

	[Fact]
	public void TheSavedChoicesAreTheOnesShownWhenTheScreenIsOpenedAgain()
	{
		OpenOptions();
		// The choices are made and the menu is closed; Start on the same save folder then restarts
		// the host, so the screen is rebuilt from the saves alone.
		Play.Run("tap OPTIONS_MANAGER.SET_RENDER_NORM", "tap OPTIONS_MANAGER.SET_TEXTURE_LOW", "tap OPTIONS_MANAGER.SET_DIST_FAR",
			"tap OPTIONS_MANAGER.SET_CONTROL_3", "set OPTIONS_MANAGER.TILT_SENS 0.7", "tap OPTIONS_MANAGER.SET_TILT_SENS",
			"set OPTIONS_MANAGER.MUSIC_VOLUME 0.9", "tap OPTIONS_MANAGER.CHANGE_MUSIC_VOLUME", "tap MENU_MANAGER.CLOSE_OPTIONS");
		Play.Start(Play.SaveDir);
		Play.Run("wait 1", "tap MENU_MANAGER.OPEN_OPTIONS");
		// DIST_FAR is saved and shown as its DIST_HIGH button; the choices these replaced are
		// enabled again.
		foreach (string button in new[] { "RENDER_NORM", "TEXTURE_LOW", "DIST_HIGH" })
			Assert.Equal("active, not interactable", Play.Show("OPTIONS_MANAGER." + button));
		foreach (string button in new[] { "RENDER_HIGH", "TEXTURE_MAX", "DIST_MED" })
			Assert.Equal("active, interactable", Play.Show("OPTIONS_MANAGER." + button));
		// Control 3 brings back the tilt panel, and the slider values come back as set, not
		// doubled.
		Assert.Equal("active inactive", Play.Show("OPTIONS_MANAGER.SET_TILT") + " " + Play.Show("OPTIONS_MANAGER.SET_ARROW"));
		Assert.Equal("0.7 0.9", Play.Show("OPTIONS_MANAGER.TILT_SENS") + " " + Play.Show("OPTIONS_MANAGER.MUSIC_VOLUME"));
		Assert.Empty(Engine.Errors);
		Screen.SetResolution(1920, 1080, true);
	}

	[Fact]
	public void TheBenchmarkAppliesTheOptionsRunsThePathAndSavesTheAverageFps()
	{
		OpenOptions();
		// These four choices take effect in the benchmark scene: view low gives a far plane and
		// fog end of 110, bloom turns on the main camera's FxPro, filtering stays off, and terrain
		// max gives a pixel error of 15.
		Play.Run("tap OPTIONS_MANAGER.SET_VIEW_LOW", "tap OPTIONS_MANAGER.SET_BLOOM_ON", "tap OPTIONS_MANAGER.SET_FILTER_OFF", "tap OPTIONS_MANAGER.SET_TERRAIN_MAX");
		Assert.Contains("scene 6", Play.Run("tap OPTIONS_MANAGER.START_BENCH", "wait 1"));
		Assert.Equal(110f, Camera.main.farClipPlane);
		Assert.Equal(110f, RenderSettings.fogEndDistance);
		Assert.True(Camera.main.GetComponent<FxPro>().enabled);
		Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
		Assert.Equal(15f, Terrain.activeTerrain.heightmapPixelError);

		// QUIT leaves without saving.
		Assert.Contains("scene 0", Play.Run("tap BENCHMARK_MANAGER.START_TEST", "wait 5", "tap BENCHMARK_MANAGER.QUIT", "wait 1"));
		// Quitting mid-run leaves BENCHMARK at 0.
		Assert.Equal("0", Play.Show("BENCHMARK"));

		// A second run is kept to the end: after 20 seconds the progress reads in the 40s or 50s
		// with no result shown, and by 41 seconds the result is up.
		Play.Run("tap MENU_MANAGER.OPEN_OPTIONS", "tap OPTIONS_MANAGER.START_BENCH", "wait 1", "tap BENCHMARK_MANAGER.START_TEST");
		Assert.Equal("active", Play.Show("BENCHMARK_MANAGER.CAMERA_PATH"));
		Play.Run("wait 20");
		Assert.Matches("^PROGRESS: [45][0-9]%$", Play.Show("BENCHMARK_MANAGER.PROGRES_TXT"));
		Assert.Equal("inactive", Play.Show("BENCHMARK_MANAGER.FPS_RESULT"));
		Play.Run("wait 21");
		Assert.Equal("active", Play.Show("BENCHMARK_MANAGER.FPS_RESULT"));
		// At the engine's steady 60 frames a second, the minimum, average and maximum agree and
		// the verdict is PERFECT.
		Assert.Equal("60 FPS|60 FPS|60 FPS|RESULT: PERFECT", string.Join("|", new[] { "FPS_MIN", "FPS_AV", "FPS_MAX", "RESULT_TEXT" }.Select(t => Play.Show("BENCHMARK_MANAGER." + t))));
		Assert.Contains("scene 0", Play.Run("tap BENCHMARK_MANAGER.QUIT_AFTER_END", "wait 1"));
		// QUIT_AFTER_END saves the average, which the options screen then shows.
		Assert.Equal("60", Play.Show("BENCHMARK"));
		Play.Run("tap MENU_MANAGER.OPEN_OPTIONS");
		Assert.Equal("60 FPS", Play.Show("OPTIONS_MANAGER.BENCH_RESULT"));
		Assert.Empty(Engine.Errors);
	}
}
