// Registers a builder for each scene the game loads: build indices and additive scene names.
// Each area of the game places its scripts in a file of its own, through the hooks below.
using UnityEngine;

static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, Menu);
		RegisterGame();
		RegisterSchool();
		RegisterBenchmark();
		RegisterBird();
	}

	// Scene 1 and its additive scenes (FARM_STATIC, CITY_STATIC, TRAFFIC); scenes 5, 6 and 7.
	static partial void RegisterGame();
	static partial void RegisterSchool();
	static partial void RegisterBenchmark();
	static partial void RegisterBird();

	// The screens of scene 0, each opened by a MENU_MANAGER button.
	static partial void MenuScreens(MENU_MANAGER menu);
	static partial void GarageScreens(MENU_MANAGER menu);
	static partial void OptionsScreen(MENU_MANAGER menu);
	static partial void FarmScreen(MENU_MANAGER menu);

	// Scene 1: what the jobs, side missions and races add to the GAME object, and what they and the
	// world's props place in each map's static scene (FARM_STATIC, or CITY_STATIC when city).
	static partial void Jobs(GameObject game);
	static partial void Missions(GameObject game);
	static partial void Races(GameObject game);
	static partial void Effects(GameObject game);
	static partial void MissionPoints(bool city);
	static partial void RacePoints(bool city);
	static partial void WorldProps(bool city);
	// The world's props in the other scenes.
	static partial void MenuProps(MENU_MANAGER menu);
	static partial void SchoolProps();
	static partial void BirdProps();

	/// <summary>Shut when the scene starts: the code opens it. Used by every area's builder.</summary>
	static GameObject Shut(string name, GameObject parent = null)
	{
		return Build.Obj(name, parent, active: false);
	}
}
