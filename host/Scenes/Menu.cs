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

	// The daily bonus screen with its 20 day buttons, hidden at start (their OnEnable reads BONUS_DAY).
	static partial void MenuScreens(MENU_MANAGER menu)
	{
		menu.BONUSMENU_UI = Build.Obj("BONUSMENU_UI", active: false);
		for (int i = 0; i < 20; i++)
		{
			int day = i;
			GameObject button = Build.Obj("DAY_" + day, menu.BONUSMENU_UI);
			button.Add<Image>();
			button.Add<Button>();
			button.Add<CHECK_DAY>(c => { c.DAY = day; c.MONEY = 500 * (day + 1); });
		}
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
