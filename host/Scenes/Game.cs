// Scene 1, the game: the GAME object with GAME_MANAGER and the managers beside it, the race manager,
// the radio, the camera, the player's cars and the terrains; FARM_STATIC and CITY_STATIC, each map's
// fixed objects. The jobs, side missions and races add theirs through the hooks in Scenes.cs.
using UnityEngine;

static partial class Scenes
{
	static partial void RegisterGame()
	{
		Engine.RegisterScene(1, Game);
		Engine.RegisterScene("FARM_STATIC", FarmStatic);
		Engine.RegisterScene("CITY_STATIC", CityStatic);
	}

	static void Game()
	{
		GameObject camera = Build.Camera("RCC_CAMERA");
		RCC_Camera follow = camera.Add<RCC_Camera>();
		camera.Add<ScreenFader>();
		camera.Add<CameraFilterPack_Blur_Blurry>();
		camera.Add<FxPro>();
		// Shut when the scene starts, as the panels and effects below: the code opens them (some only
		// while they are shut).
		GameObject xpBar = Build.Obj("XP_UI", active: false);
		xpBar.Add<AudioSource>();
		GameObject radioPanel = Build.Obj("RADIO_UI", active: false);
		GameObject loading = Build.Obj("LOADING_CANVAS", active: false);

		GameObject game = Build.Obj("GAME");
		game.Add<AudioSource>();
		GAME_MANAGER manager = game.Add<GAME_MANAGER>(g =>
		{
			// x and z the spawn point, y the heading.
			g.START_POSITION_FARM = new[] { new Vector3(313, -30, 540), new Vector3(420, 90, 610), new Vector3(250, 180, 720) };
			g.START_POSITION_CITY = new[] { new Vector3(340, 0, 661), new Vector3(480, 270, 560), new Vector3(600, 90, 800) };
			g.PLAYER_PREFAB = Build.Many(10, i => GameCar(i));
			g.RCC_CAMERA = camera;
			g.TERRAIN_FARM = TerrainPrefab("TERRAIN_FARM");
			g.TERRAIN_CITY = TerrainPrefab("TERRAIN_CITY");
			g.COINS_MANAGER_FARM = Build.Prefab("COINS_MANAGER_FARM", "COINS_MANAGER");
			g.COINS_MANAGER_CITY = Build.Prefab("COINS_MANAGER_CITY", "COINS_MANAGER");
			g.GEAR_OBJ = Pickup<GEAR_PICKUP>("GEAR", "GEAR");
			g.XP_OBJ = Pickup<HELMET_PICKUP>("XP");
			g.XP_OBJ2 = Pickup<HELMET_PICKUP>("XP2");
			g.LETTER_ = new string[9];
			g.XP_UI = xpBar;
			g.RADIO_UI = radioPanel;
			g.FUEL_END_UI = Build.Obj("FUEL_END_UI", active: false);
			g.WATER_END_UI = Build.Obj("WATER_END_UI", active: false);
			g.NEW_LEVEL_XP_UI = Build.Obj("NEW_LEVEL_XP_UI", active: false);
			g.DRIFT_UI = Build.Obj("DRIFT_UI", active: false);
			g.AIR_UI = Build.Obj("AIR_UI", active: false);
			g.DESTROY_UI = Build.Obj("DESTROY_UI", active: false);
			g.RAIN_FX = Build.Obj("RAIN_FX", active: false);
			g.RAIN_FX.Add<ParticleSystem>();
			g.RAIN_FX.Add<AudioSource>();
			// The tutorials, the road notices (each with its Russian line), the combo, new-record and gear
			// notices and the pause screen, whose main page is the one its pages go back to.
			g.TUTORIAL_1 = Shut("TUTORIAL_1"); g.TUTORIAL_2 = Shut("TUTORIAL_2"); g.TUTORIAL_3 = Shut("TUTORIAL_3");
			g.TUTORIAL_4 = Shut("TUTORIAL_4"); g.TUTORIAL_5 = Shut("TUTORIAL_5"); g.TUTORIAL_6 = Shut("TUTORIAL_6");
			g.ROAD_CLOSED_ui = Shut("ROAD_CLOSED_ui"); g.ROAD_CLOSED_ui_RUS = Shut("ROAD_CLOSED_ui_RUS", g.ROAD_CLOSED_ui);
			g.ROAD_OPEN_ui = Shut("ROAD_OPEN_ui"); g.ROAD_OPEN_ui_RUS = Shut("ROAD_OPEN_ui_RUS", g.ROAD_OPEN_ui);
			g.DRIFT_COMPLETE_UI = Shut("DRIFT_COMPLETE_UI"); g.AIR_COMPLETE_UI = Shut("AIR_COMPLETE_UI"); g.DESTROY_COMPLETE_UI = Shut("DESTROY_COMPLETE_UI");
			g.DRIFT_REC_UI = Shut("DRIFT_REC_UI"); g.AIR_REC_UI = Shut("AIR_REC_UI"); g.DESTROY_REC_UI = Shut("DESTROY_REC_UI");
			g.CURRENT_GEAR_UI = Build.Place<Animator>("CURRENT_GEAR_UI", active: false).gameObject;
			g.PAUSE_CANVAS = Shut("PAUSE_CANVAS");
			g.PAUSE_MAIN = Build.Obj("PAUSE_MAIN", g.PAUSE_CANVAS); g.PAUSE_EXIT = Shut("PAUSE_EXIT", g.PAUSE_CANVAS); g.PAUSE_RESTART = Shut("PAUSE_RESTART", g.PAUSE_CANVAS);
			g.MAIN_ = Build.Obj("MAIN_", g.PAUSE_CANVAS); g.OPTIONS_ = Shut("OPTIONS_", g.PAUSE_CANVAS);
		});
		game.Add<MISSION_MANAGER>();
		game.Add<TAXI_MANAGER>();
		game.Add<MEDIC_MANAGER>();
		game.Add<COP_MANAGER>();
		game.Add<TRAFFIC_MANAGER>(t => { t.RCC_CAMERA = camera; t.RCC_Camera = follow; t.LOADING_CANVAS = loading; });
		// Each map's 3D points (races, side missions), which the managers hide and show.
		GameObject points = Build.Obj("RACE_POINTS");
		manager.RACE3D_POINTS_FARM = Build.Obj("RACE3D_POINTS_FARM", points);
		manager.RACE3D_POINTS_CITY = Build.Obj("RACE3D_POINTS_CITY", points);
		manager.RACE_MANGER_ = Build.Place<RACE_MANAGER>("RACE_MANAGER", r =>
		{
			r.RACE_POINTS = points;
			r.GAME_MANAGER_ = game;
			r.TRAFFIC_OBJ = game;
			r.RCC_CAMERA = camera;
			r.LOADING_CANVAS = loading;
		}).gameObject;

		GameObject radio = Build.Obj("RADIO");
		AudioSource speaker = radio.Add<AudioSource>();
		radio.Add<music>(m =>
		{
			m.audio1 = speaker;
			m.DNB_MUSIC = Station("DNB");
			m.ELECTRO_MUSIC = Station("ELECTRO");
			m.ROCK_MUSIC = Station("ROCK");
		});
		radio.Add<MUSIC_MANAGER>(m => { m.RADIO_OBJ = radioPanel; m.XP_OBJ = xpBar; });
		manager.RACE_MANGER_.GetComponent<RACE_MANAGER>().MUSIC_MANAGER = radio;
		game.GetComponent<TRAFFIC_MANAGER>().MUSIC_MANAGER = radio;

		Jobs(game);
		Missions(game);
		Races(game);
		Effects(game);
	}

	static void FarmStatic()
	{
		Build.Place<ENTER_TO>("TO_CITY", e => e.TO_CITY = true);
		Build.Place<GEAR_PICKUP>("GEAR_PICKUP", tag: "GEAR").gameObject.At(300, 32, 560);
		Build.Place<HELMET_PICKUP>("HELMET_PICKUP").gameObject.At(330, 32, 600);
		MissionPoints(false);
		RacePoints(false);
		WorldProps(false);
	}

	static void CityStatic()
	{
		Build.Place<ENTER_TO>("TO_FARM", e => e.TO_FARM = true);
		Build.Place<GEAR_PICKUP>("GEAR_PICKUP", tag: "GEAR").gameObject.At(350, 32, 680);
		Build.Place<HELMET_PICKUP>("HELMET_PICKUP").gameObject.At(380, 32, 700);
		MissionPoints(true);
		RacePoints(true);
		WorldProps(true);
	}

	/// <summary>The car GAME_MANAGER spawns: the menu's car with the minimap the game turns on.</summary>
	static GameObject GameCar(int index)
	{
		GameObject car = Car("PLAYER_CAR_" + (index + 1), index + 1);
		car.Add<SickscoreGames.HUDNavigationSystem.HUDNavigationSystem>();
		return car;
	}

	static GameObject TerrainPrefab(string name)
	{
		GameObject terrain = Build.Prefab(name, "TERRAIN");
		terrain.Add<Terrain>();
		terrain.Add<AudioSource>();
		return terrain;
	}

	static GameObject Pickup<T>(string name, string tag = null) where T : Component
	{
		GameObject pickup = Build.Prefab(name, tag);
		pickup.Add<T>();
		return pickup;
	}

	/// <summary>A radio station: its songs.</summary>
	static Clips Station(string name)
	{
		return new Clips { clips = new[] { new AudioClip { name = name + "_1" }, new AudioClip { name = name + "_2" }, new AudioClip { name = name + "_3" } } };
	}
}
