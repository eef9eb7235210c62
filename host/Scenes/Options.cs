// Scene 0's options screen (OPTIONS_MANAGER on MENU_MANAGER's OPTIONS_MENU) and scene 6, the benchmark.
using Tayx.Graphy;
using UnityEngine;

static partial class Scenes
{
	static partial void OptionsScreen(MENU_MANAGER menu)
	{
		// Hidden until OPEN_OPTIONS: its OnEnable reads the saved options.
		OPTIONS_MANAGER options = Build.Place<OPTIONS_MANAGER>("OPTIONS_MENU", o =>
		{
			o.MENU_MANAGER = menu.gameObject;
			o.ALL_CAM = new[] { menu.GAMECAMERA, menu.MAINCAMERA, menu.DRIVERCAMERA, menu.GARAGECAMERA, menu.FARMCAMERA, menu.SHOPCAMERA };
		}, active: false);
		menu.OPTIONS_MENU = options.gameObject;
		// The categories OnEnable does not show first, the chosen control's and language's marks, and the
		// benchmark's loading screen.
		GameObject o = options.gameObject;
		options.CONTROL_CATEGORY = Shut("CONTROL_CATEGORY", o); options.AUDIO_CATEGORY = Shut("AUDIO_CATEGORY", o); options.GAME_CATEGORY = Shut("GAME_CATEGORY", o);
		options.SET_ARROW = Shut("SET_ARROW", o); options.SET_RUL = Shut("SET_RUL", o); options.SET_TILT = Shut("SET_TILT", o);
		options.ENGLISH_OBJ = Shut("ENGLISH_OBJ", o); options.RUSSIAN_OBJ = Shut("RUSSIAN_OBJ", o);
		options.LOADING_SCREEN = Shut("LOADING_SCREEN");
	}

	static partial void RegisterBenchmark()
	{
		Engine.RegisterScene(6, Benchmark);
	}

	/// <summary>Scene 6: the fly-through path (started by START_TEST), the FPS monitor and the terrain.</summary>
	static void Benchmark()
	{
		Build.Place<Terrain>("TERRAIN");
		Build.Camera("CAMERA").Add<FxPro>();
		GameObject path = Build.Place<CameraPathAnimator>("CAMERA_PATH", p => p.duration = 40f, active: false).gameObject;
		GameObject graph = Build.Place<GraphyManager>("GRAPH").gameObject;
		Build.Place<BENCHMARK_MANAGER>("BENCHMARK_MANAGER", b => { b.CAMERA_PATH = path; b.GRAPH = graph; }).gameObject.Add<AudioSource>();
	}
}
