// The small scripts that only a scene starts: the menu's language labels, tip, logo, network checks and
// level group (scene 0); each map's water, trigger props, movers, scrollers and debug tools (FARM_STATIC,
// CITY_STATIC); GAME_MANAGER's seed and fruit-splash prefabs, the black and green screen effects on the
// camera and a dropped box (scene 1); a devil in the school town (scene 5).
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static partial void MenuProps(MENU_MANAGER menu)
	{
		LangLabel("PLAY_TXT", "PLAY", "ИГРАТЬ");
		LangLabel("GARAGE_TXT", "GARAGE", "ГАРАЖ");
		Build.Place<LANG_OBJ_>("TITLE_ENG", l => l.IS_ENG = true);
		Build.Place<LANG_OBJ_>("TITLE_RUS", l => l.IS_RUS = true);
		GameObject logo = Build.Obj("LOGO");
		logo.Add<Image>();
		logo.Add<LOGO_>();
		// Shown by PLAY_BUTTON: its labels read the language, and the tip is drawn, when it opens.
		menu.LOADING_CANVAS = Build.Obj("MENU_LOADING", active: false);
		LangLabel("LOADING_TXT", "LOADING...", "ЗАГРУЗКА...", menu.LOADING_CANVAS);
		GameObject tip = Build.Obj("TIP_TXT", menu.LOADING_CANVAS);
		tip.Add<Text>();
		tip.Add<SOVET>(s =>
		{
			s.SOVETS_ENG = new[] { "Drift to fill the bar and earn money", "Refuel before the tank runs dry", "Plant seeds on your farm and sell the harvest", "A driving school license opens new jobs" };
			s.SOVETS_RUS = new[] { "Дрифтуй, чтобы заполнить шкалу и заработать", "Заправляйся, пока бак не опустел", "Сажай семена на ферме и продавай урожай", "Права автошколы открывают новые работы" };
		});
		// The shop's free-money button needs the network; so does the offer panel a button opens.
		menu.SHOPFREE_MONEY = Build.Obj("SHOPFREE_MONEY");
		menu.SHOPFREE_MONEY.Add<Button>();
		menu.SHOPFREE_MONEY.Add<INTERNTER_CHECK>(c => c.IS_BUTTON = true);
		menu.FREE_MONEY_UI = Build.Place<INTERNTER_CHECK>("FREE_MONEY_UI", active: false).gameObject;
		// The city's group on the location picker, shut until NEXT_LOC opens the city (after Start has read the level).
		menu.CITY_LOC = Build.Obj("CITY_LOC", active: false);
		Build.Place<LEVEL_GROUP_CHECKER>("CITY_GROUP", c => c.NEED_LEVEL = 10, menu.CITY_LOC);
	}

	static void LangLabel(string name, string eng, string rus, GameObject parent = null)
	{
		GameObject label = Build.Obj(name, parent);
		label.Add<Text>();
		label.Add<LANG_>(l => { l.ENG = eng; l.RUS = rus; });
	}

	static partial void WorldProps(bool city)
	{
		// The map's middle, among its start points.
		float x = city ? 470 : 330, z = city ? 670 : 600;
		GameObject water = Build.Obj("WATER").At(x, 0, z);
		water.Add<WATER_QUALITY>(w =>
		{
			w.WATER_LOW = Build.Obj("WATER_LOW", water, active: false);
			w.WATER_MED = Build.Obj("WATER_MED", water, active: false);
			w.WATER_HIGH = Build.Obj("WATER_HIGH", water, active: false);
			w.WATER_MAX = Build.Obj("WATER_MAX", water, active: false);
		});

		// Trigger props, entered by the player's car.
		Build.Place<OIL_ZONE>("OIL_ZONE");
		GameObject sea = Build.Obj("SEA_SHORE");
		AudioSource surf = sea.Add<AudioSource>(a => a.enabled = false);
		sea.Add<Sea_TRIGGER>(s => s.AUDIOSOURCE_ = surf);
		GameObject stop = Build.Obj("STOP_GATE");
		stop.Add<BoxCollider>(b => b.isTrigger = true);
		stop.Add<STOP_TRIGGER>();
		GameObject crystal = Build.Obj("CRYSTAL").At(x + 20, 0, z);
		crystal.Add<CRYSTAL_>(c => c.FX = Build.Obj("FX", crystal, active: false));
		GameObject fuel = Build.Obj("FUEL");
		fuel.Add<BoxCollider>();
		fuel.Add<MeshRenderer>();
		fuel.Add<FUEL_HIDE>();
		GameObject repair = Build.Obj("REPAIR");
		repair.Add<BoxCollider>();
		repair.Add<MeshRenderer>();
		repair.Add<RE_ENABLE>();
		GameObject bomb = Build.Obj("BOMB");
		bomb.Add<MeshRenderer>();
		bomb.Add<BOMB_>(b => b.FX = Build.Prefab("BOMB_FX"));
		Devil();
		Build.Place<TORNADO>("TORNADO").gameObject.At(x - 40, 0, z + 40);
		Build.Place<SEAGULL>("SEABIRD").gameObject.At(x + 30, 35, z + 60);
		Build.Place<CHECK_BRIDGE>("BRIDGE");
		GameObject ramp = Build.Obj("TRAMPLINE");
		ramp.Add<TRAMPLINE_AI>(t => t.OBJ = Build.Many(7, i => Build.Obj("ARROW_" + i, ramp)));
		Build.Place<SEED_GEN>("SEED_GEN").gameObject.At(x - 20, 30, z);

		// Movers, scrollers and looks.
		Build.Place<AIRPLANE>("PLANE", a => a.yy = 30).gameObject.At(x, 150, z);
		Build.Place<AIRPLANE2>("JET").gameObject.At(x - 500, 180, z);
		Build.Place<NAME_POS>("NAME").gameObject.At(x + 10, 36, z + 10);
		Rendered<EmissiveOscillator>("LAMP");
		GameObject eyes = Build.Obj("EYES");
		eyes.Add<SkinnedMeshRenderer>();
		eyes.Add<EYES_>();
		Rendered<line>("LINE");
		Rendered<sky_move>("SKY");
		Build.Place<layer_>("MAP_ICON");
		GameObject news = Build.Obj("NEWS_TXT");
		news.Add<RectTransform>();
		news.Add<Text>();
		news.Add<MOVE_TEXT>();
		GameObject trees = Build.Obj("TREES").At(x, 30, z);
		trees.Add<DISTANCE_DESTROYER>(d => d.START = trees);
		GameObject bushes = Build.Obj("BUSHES").At(x, 30, z);
		bushes.Add<DISTANCE_DESTROYER2>(d => { d.START = bushes; d.MORE_DISTANCE = true; });

		// Debug tools.
		GameObject cube = Build.Prefab("CUBE");
		cube.Add<MeshRenderer>();
		Build.Place<GPUInstancingTest>("GPU_TEST", g => { g.prefab = cube.transform; g.instances = 100; }).gameObject.At(x, 300, z);
		GameObject tangents = Build.Obj("TANGENTS");
		tangents.Add<MeshFilter>();
		tangents.Add<TangentSpaceVisualizer>();
		Build.Place<TestIntenseVibration>("VIBRATION_TEST");
	}

	static void Rendered<T>(string name) where T : Component
	{
		GameObject go = Build.Obj(name);
		go.Add<MeshRenderer>();
		go.Add<T>();
	}

	static partial void Effects(GameObject game)
	{
		GAME_MANAGER manager = game.GetComponent<GAME_MANAGER>();
		manager.SEED_OBJ = Build.Prefab("SEED");
		manager.SEED_OBJ.Add<Rigidbody>();
		manager.SEED_OBJ.Add<SEED>();
		manager.FRUIT_SCR_FX = Build.Prefab("FRUIT_SCR_FX");
		manager.FRUIT_SCR_FX.Add<SpriteRenderer>();
		manager.FRUIT_SCR_FX.Add<Fruit_screen_Fx>();
		// The screen effects sit before the camera, shut until the code (or a button) opens them.
		GameObject black = Build.Obj("BLACK_FX", manager.RCC_CAMERA, active: false);
		black.Add<SpriteRenderer>();
		black.Add<FX_BLACKSCREEN>();
		game.GetComponent<MEDIC_MANAGER>().BLACK_FX = game.GetComponent<TAXI_MANAGER>().BLACK_FX = black;
		GameObject green = Build.Obj("GREEN_FX", manager.RCC_CAMERA, active: false);
		green.Add<SpriteRenderer>();
		green.Add<FX_GREENSCREEN>();
		// The pickup and boost flashes.
		manager.CAM_FX = Build.Place<SpriteRenderer>("CAM_FX", parent: manager.RCC_CAMERA, active: false).gameObject;
		manager.CAM_FX2 = Build.Place<SpriteRenderer>("CAM_FX2", parent: manager.RCC_CAMERA, active: false).gameObject;
		GameObject box = Build.Obj("DROPPED_BOX");
		box.Add<Rigidbody>();
		box.Add<DDS>();
	}

	static partial void SchoolProps()
	{
		Devil().At(250, 0, 150);
	}

	static GameObject Devil()
	{
		GameObject devil = Build.Obj("DEVIL");
		devil.Add<MeshRenderer>();
		devil.Add<AudioSource>();
		devil.Add<DEVIL>();
		return devil;
	}
}
