// Scene 0, the main menu: MENU_MANAGER with its cameras, terrain, characters and garage cars.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static void Menu()
	{
		Build.Place<Terrain>("TERRAIN");
		MENU_MANAGER menu = Build.Obj("MENU_MANAGER").Add<MENU_MANAGER>();
		menu.gameObject.Add<AudioSource>();
		menu.GAMECAMERA = MenuCamera("GAMECAMERA");
		menu.MAINCAMERA = MenuCamera("MAINCAMERA");
		menu.DRIVERCAMERA = MenuCamera("DRIVERCAMERA", false);
		menu.GARAGECAMERA = MenuCamera("GARAGECAMERA", false);
		menu.FARMCAMERA = MenuCamera("FARMCAMERA", false);
		menu.SHOPCAMERA = MenuCamera("SHOPCAMERA", false);
		menu.CHARACTERS = Build.Many(15, i => Character("CHARACTER_" + i));
		menu.GARAGE_CARS = Build.Many(10, i => Car("CAR_" + (i + 1), i + 1));
		MenuScreens(menu);
		GarageScreens(menu);
		OptionsScreen(menu);
		FarmScreen(menu);
		MenuProps(menu);
	}

	// The menu scene's cameras fade between screens, with bloom for BLOOMFX.
	static GameObject MenuCamera(string name, bool active = true)
	{
		GameObject camera = Build.Camera(name, active);
		camera.Add<ScreenFader>();
		camera.Add<FxPro>();
		return camera;
	}

	// The daily bonus screen with its 20 day buttons, hidden at start (their OnEnable reads BONUS_DAY
	// and makes only the current day clickable, so they start greyed). The menu's other panels, popups
	// and toggles are shut until the code opens them.
	static partial void MenuScreens(MENU_MANAGER menu)
	{
		menu.BONUSMENU_UI = Build.Obj("BONUSMENU_UI", active: false);
		for (int i = 0; i < 20; i++)
		{
			int day = i;
			GameObject button = Build.Obj("DAY_" + day, menu.BONUSMENU_UI);
			button.Add<Image>();
			button.Add<Button>(b => b.interactable = false);
			button.Add<CHECK_DAY>(c => { c.DAY = day; c.MONEY = 500 * (day + 1); });
		}
		menu.BONUSGET_UI = Shut("BONUSGET_UI");

		// The first run's language screen: CONTINUE waits until SELECT_ENG_ or SELECT_RUS_ shows a toggle.
		menu.START_UI = Shut("START_UI");
		menu.SELECT_ENG = Shut("SELECT_ENG", menu.START_UI);
		menu.SELECT_RUS = Shut("SELECT_RUS", menu.START_UI);
		menu.CONTINUE_BUTTON = Build.Place<Button>("CONTINUE_BUTTON", b => b.interactable = false, menu.START_UI);
		menu.GDPR_UI = Shut("GDPR_UI");
		menu.GDPC_ACCEPT_UI = Shut("GDPC_ACCEPT_UI");
		menu.GDPC_CANCEL_UI = Shut("GDPC_CANCEL_UI");

		menu.QUIT_MENU = Shut("QUIT_MENU");
		menu.RATE_GAME_UI = Shut("RATE_GAME_UI");
		menu.FREE_DETAIL_UI = Shut("FREE_DETAIL_UI");
		menu.BIRD_UI = Shut("BIRD_UI");
		menu.ACHIV_MENU = Shut("ACHIV_MENU");
		menu.BUY_CAR_BEFORE = Shut("BUY_CAR_BEFORE");
		menu.FARM_NO_AVAILBE = Shut("FARM_NO_AVAILBE");
		menu.TUTORIAL = Shut("TUTORIAL");
		menu.TUTORIAL2 = Shut("TUTORIAL2");
		menu.TUTORIAL3 = Shut("TUTORIAL3");
		menu.TUTORIAL4 = Shut("TUTORIAL4");
		menu.TUTORIAL5 = Shut("TUTORIAL5");
		menu.TUTORIAL6 = Shut("TUTORIAL6");
		menu.TUTORIAL7 = Shut("TUTORIAL7");

		// The game menu, its location picker (whose first page, FARM_LOC, is shown) and the driving school's
		// three course pages with their badges.
		menu.GAMEMENU_UI = Shut("GAMEMENU_UI");
		menu.STARTMENU_UI = Shut("STARTMENU_UI");
		menu.CITYLOCKED_UI = Shut("CITYLOCKED_UI");
		menu.SCHOOL_MENU = Shut("SCHOOL_MENU");
		menu.SCHOOL_TAXI = Shut("SCHOOL_TAXI", menu.SCHOOL_MENU);
		menu.TAXI_AVAIBLE = Shut("TAXI_AVAIBLE", menu.SCHOOL_TAXI);
		menu.TAXI_NO_AVAIBLE = Shut("TAXI_NO_AVAIBLE", menu.SCHOOL_TAXI);
		menu.TAXI_PROGRESS = Shut("TAXI_PROGRESS", menu.SCHOOL_TAXI);
		menu.TAXI_COMPLETE = Shut("TAXI_COMPLETE", menu.SCHOOL_TAXI);
		menu.SCHOOL_MEDIC = Shut("SCHOOL_MEDIC", menu.SCHOOL_MENU);
		menu.MED_AVAIBLE = Shut("MED_AVAIBLE", menu.SCHOOL_MEDIC);
		menu.MED_NO_AVAIBLE = Shut("MED_NO_AVAIBLE", menu.SCHOOL_MEDIC);
		menu.MED_PROGRESS = Shut("MED_PROGRESS", menu.SCHOOL_MEDIC);
		menu.MED_COMPLETE = Shut("MED_COMPLETE", menu.SCHOOL_MEDIC);
		menu.SCHOOL_COP = Shut("SCHOOL_COP", menu.SCHOOL_MENU);
		menu.COP_AVAIBLE = Shut("COP_AVAIBLE", menu.SCHOOL_COP);
		menu.COP_NO_AVAIBLE = Shut("COP_NO_AVAIBLE", menu.SCHOOL_COP);
		menu.COP_PROGRESS = Shut("COP_PROGRESS", menu.SCHOOL_COP);
		menu.COP_COMPLETE = Shut("COP_COMPLETE", menu.SCHOOL_COP);

		// The garage and its car info, buy dialog and popups.
		menu.GARAGEMENU_UI = Shut("GARAGEMENU_UI");
		menu.CARINFO_UI = Shut("CARINFO_UI");
		menu.BUYCAR_UI = Shut("BUYCAR_UI");
		menu.NEWCAR_POPUP = Shut("NEWCAR_POPUP");
		menu.NEED_LEVEL_POPUP = Shut("NEED_LEVEL_POPUP");
		// What is set for the car shown once it appears: its buy button (greyed unless the car can be
		// bought), current mark, select button, lock, price or bought mark, upgrade and tuning buttons;
		// the purchase effect; the shop's gear page (SELECT_GEARS).
		menu.BUYCAR_BUTTON = Build.Place<Button>("BUYCAR_BUTTON", b => b.interactable = false, active: false).gameObject;
		menu.BUYCAR_BUTTON.Add<Image>();
		menu.CURRENT_CAR = Shut("CURRENT_CAR"); menu.SELECT_BUTTON = Shut("SELECT_BUTTON"); menu.ZAMOK_IMAGE = Shut("ZAMOK_IMAGE");
		menu.COST_OBJ = Shut("COST_OBJ"); menu.BYED_OBJ = Shut("BYED_OBJ"); menu.UPGARDE_OBJ = Shut("UPGARDE_OBJ"); menu.TUNING_OBJ = Shut("TUNING_OBJ");
		menu.BUY_FX = Shut("BUY_FX");
		menu.SHOP_GEAR_MENU = Shut("SHOP_GEAR_MENU");
	}

	static GameObject Character(string name)
	{
		GameObject character = Build.Prefab(name, "CHARACTER");
		character.Add<Mouse_drag_rotate_scale_control>();
		return character;
	}

	/// <summary>A player's car prefab (CAR index 1..10): the controller, its wheels and the car's own scripts.</summary>
	static GameObject Car(string name, int index = 1)
	{
		GameObject car = Build.Prefab(name, "Player");
		car.Add<BoxCollider>();
		car.Add<Rigidbody>();
		car.Add<RCC_CarControllerV3>();
		car.Add<TRAIL_CONTROLLER>();
		car.Add<CUSTOMIZER_>(c => c.CAR_INDEX = index);
		car.Add<SPLASH_>();
		car.Add<Mouse_drag_rotate_scale_control>();
		return car;
	}
}
