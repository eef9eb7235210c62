// Scene 0, the main menu: MENU_MANAGER with its cameras, terrain, characters and garage cars.
using UnityEngine;

static partial class Scenes
{
	static void Menu()
	{
		Build.Place<Terrain>("TERRAIN");
		MENU_MANAGER menu = Build.Obj("MENU_MANAGER").Add<MENU_MANAGER>();
		menu.gameObject.Add<AudioSource>();
		menu.GAMECAMERA = Build.Camera("GAMECAMERA");
		menu.MAINCAMERA = Build.Camera("MAINCAMERA");
		menu.DRIVERCAMERA = Build.Camera("DRIVERCAMERA", false);
		menu.GARAGECAMERA = Build.Camera("GARAGECAMERA", false);
		menu.FARMCAMERA = Build.Camera("FARMCAMERA", false);
		menu.SHOPCAMERA = Build.Camera("SHOPCAMERA", false);
		foreach (GameObject camera in new[] { menu.GAMECAMERA, menu.MAINCAMERA, menu.DRIVERCAMERA, menu.GARAGECAMERA, menu.FARMCAMERA, menu.SHOPCAMERA }) camera.Add<ScreenFader>();
		menu.CHARACTERS = Build.Many(15, i => Character("CHARACTER_" + i));
		menu.GARAGE_CARS = Build.Many(10, i => Car("CAR_" + (i + 1)));
		MenuScreens(menu);
		GarageScreens(menu);
		OptionsScreen(menu);
		FarmScreen(menu);
	}

	static GameObject Character(string name)
	{
		GameObject character = Build.Prefab(name, "CHARACTER");
		character.Add<Mouse_drag_rotate_scale_control>();
		return character;
	}

	/// <summary>A player's car prefab: the controller, its wheels and the car's own scripts.</summary>
	static GameObject Car(string name)
	{
		GameObject car = Build.Prefab(name, "Player");
		car.Add<BoxCollider>();
		car.Add<Rigidbody>();
		car.Add<RCC_CarControllerV3>();
		car.Add<TRAIL_CONTROLLER>();
		car.Add<CUSTOMIZER_>();
		car.Add<SPLASH_>();
		car.Add<Mouse_drag_rotate_scale_control>();
		return car;
	}
}
