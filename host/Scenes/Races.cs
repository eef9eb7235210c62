// Scene 1's races: the race points (RACE_TRIGGER) of each map under its 3D points, which the race and
// traffic managers hide and show, and which must be in scene 1 itself, since a race started from the
// menu loads no static scene; the race courses (RACE_MANAGER.RACE_PREFAB) and the rival cars; the
// traffic race's prefabs and its additive TRAFFIC scene; the open-world traffic spawners (TRAFFIC_POINT,
// TRAFFIC_POINT1) in FARM_STATIC and CITY_STATIC.
// A point for every race the menu offers (RACE_0..82, RACE_TRAFFIC0..61), on the map its menu season
// loads (host/Scenes/Garage.cs: seasons 1, 3 and 5 the farm, 2, 4 and 6 the city). Kinds take turns
// by index: AI circuit (2 laps), AI sprint, time race, speed race. Prizes grow by season, as do
// traffic distances (1000 in season 1 to 6000 in season 6).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	static partial void Races(GameObject game)
	{
		Engine.RegisterScene("TRAFFIC", TrafficRoad);
		GAME_MANAGER manager = game.GetComponent<GAME_MANAGER>();
		RACE_MANAGER race = manager.RACE_MANGER_.GetComponent<RACE_MANAGER>();
		TRAFFIC_MANAGER traffic = game.GetComponent<TRAFFIC_MANAGER>();
		race.gameObject.Add<AudioSource>();
		race.LOADING_CANVAS.Add<AudioSource>();

		GameObject farm = traffic.RACEPOINTS = manager.RACE3D_POINTS_FARM;
		GameObject city = traffic.RACEPOINTS2 = manager.RACE3D_POINTS_CITY;
		race.RACE_PREFAB = new GameObject[83];
		int[] first = { 1000, 800, 700, 900 }, checkpoints = { 6, 5, 4, 2 };
		System.Action<RACE_TRIGGER>[] kinds =
		{
			t => { t.AI_RACE = true; t.RACE_CIRCUIT = true; t.RACE_CIRCUIT_LAPS = 2; },
			t => { t.AI_RACE = true; t.RACE_SPRINT = true; },
			t => t.TIME_RACE = true,
			t => t.SPEED_RACE = true,
		};
		for (int i = 0; i < 83; i++)
		{
			int k = i % 4, season = i * 6 / 83, prize = first[k] + 500 * season;
			float x = 330 + 90 * (i % 10), z = 560 + 60 * i;
			RacePoint(season % 2 == 1 ? city : farm, i, x, z, prize, k < 2 ? prize * 3 / 5 : 0, k < 2 ? prize * 3 / 10 : 0, kinds[k]);
			race.RACE_PREFAB[i] = Course(i, x, z + 40, checkpoints[k], k == 2, k == 3, k == 0);
		}
		for (int i = 0; i < 62; i++)
		{
			int season = i * 6 / 62;
			RacePoint(season % 2 == 1 ? city : farm, i, 300 + 90 * (i % 10), 420 + 60 * i, 1000 + 500 * season, 0, 0, t => { t.TRAFFIC_RACE = true; t.TRAFFIC_DISTANCE = 1000 * (season + 1); });
		}

		// The offer's other backgrounds show for time and speed races.
		RACE_UI offer = Build.Place<RACE_UI>("RACE_UI", active: false);
		race.RACE_UI = offer.gameObject;
		offer.BKG_1 = Shut("BKG_1", race.RACE_UI); offer.BGK_2 = Shut("BGK_2", race.RACE_UI);
		race.FINISH_UI = Build.Obj("FINISH_UI", active: false);
		race.FINISH_1MESTO = Shut("FINISH_1MESTO", race.FINISH_UI); race.FINISH_2MESTO = Shut("FINISH_2MESTO", race.FINISH_UI); race.FINISH_3MESTO = Shut("FINISH_3MESTO", race.FINISH_UI);
		race.FALIED_UI = Build.Obj("FALIED_UI", active: false);
		// A race's loading screen, countdown, dashboard, HUD, notices and tutorials, shown while it runs.
		race.LOADING_OBJ_ = Shut("LOADING_OBJ_", race.LOADING_CANVAS); race.START_OBJ_ = Shut("START_OBJ_", race.LOADING_CANVAS);
		race.START_OBJ = Shut("START_OBJ"); race.RACING_DASHBOARD_UI = Shut("RACING_DASHBOARD_UI");
		race.RACE_UI_ = Shut("RACE_UI_"); race.RACE_PROGRESS = Shut("RACE_PROGRESS"); race.RACE_LAP_ = Shut("RACE_LAP_");
		race.RACE_PLACE_ = Shut("RACE_PLACE_"); race.RACE_TIME_ = Shut("RACE_TIME_");
		race.RACE_SPEED_ = Build.Place<AudioSource>("RACE_SPEED_", active: false).gameObject;
		race.LASTLAP_UI = Shut("LASTLAP_UI"); race.NEW_LAP_FX = Shut("NEW_LAP_FX"); race.ADD_TIME = Shut("ADD_TIME");
		race.CHECKPOINT_FX = Build.Place<SpriteRenderer>("CHECKPOINT_FX", active: false).gameObject;
		race.TUTORIAL_7 = Shut("TUTORIAL_7"); race.TUTORIAL_8 = Shut("TUTORIAL_8"); race.TUTORIAL_9 = Shut("TUTORIAL_9");
		race.COINS_MANAGER = manager.COINS_MANAGER_FARM;
		race.RACE_AI_CARS = Build.Many(3, i =>
		{
			GameObject car = Build.Prefab(i == 0 ? "AI_RACE_CAR" : "AI_RACE_CAR" + (i + 1), "AI_" + (i + 1));
			car.Add<RCC_CarControllerV3>();
			car.Add<RCC_AICarController>(a => a.REAL_SPD = 100);
			return car;
		});

		traffic.RACE_FALIED_UI = Build.Obj("RACE_FALIED_UI", active: false);
		// Its three reasons, of which the code shows one (damage when neither time nor fuel is shown).
		traffic.RACE_FALIED_DAMAGE = Shut("RACE_FALIED_DAMAGE", traffic.RACE_FALIED_UI);
		traffic.RACE_FALIED_TIME = Shut("RACE_FALIED_TIME", traffic.RACE_FALIED_UI);
		traffic.RACE_FALIED_FUEL = Shut("RACE_FALIED_FUEL", traffic.RACE_FALIED_UI);
		traffic.RACE_COMPLETE_UI = Build.Obj("RACE_COMPLETE_UI", active: false);
		// The traffic race's loading screen, countdown, HUD, notices and tutorial.
		traffic.START_BUTTON = Shut("START_BUTTON", traffic.LOADING_CANVAS); traffic.LAODING_FIIL = Shut("LAODING_FIIL", traffic.LOADING_CANVAS);
		traffic.START_OBJ = Shut("TRAFFIC_START_OBJ"); traffic.TRAFFIC_UI = Shut("TRAFFIC_UI"); traffic.TRAFFIC_UI2 = Shut("TRAFFIC_UI2");
		traffic.WRONG_WAY = Shut("WRONG_WAY"); traffic.SHOW_GAS = Shut("SHOW_GAS"); traffic.TUTORIAL_6 = Shut("TRAFFIC_TUTORIAL_6");
		// Locked until the prize is counted in (each race start locks it again in code).
		traffic.FINISH_CLOSE = Build.Place<Button>("FINISH_CLOSE", b => b.interactable = false, traffic.RACE_COMPLETE_UI);
		traffic.ROAD_PREFAB = Build.Many(4, i => Road(i == 0 ? "ROAD_GAS" : "ROAD_" + i, i == 0));
		traffic.TRAFFIC_CAR = Build.Many(3, i =>
		{
			GameObject car = Build.Prefab("TRAFFIC_CAR_" + (i + 1), "TRAFFIC");
			car.Add<Rigidbody>();
			car.Add<TRAFFIC_MOVE>();
			return car;
		});
		traffic.TIME_PREFAB = Build.Prefab("TIME", "TRAFFIC");
		traffic.TIME_PREFAB.Add<TIME_PICKUP>();
		traffic.GUARD_PREFAB = Build.Prefab("GUARD", "TRAFFIC");
		traffic.GUARD_PREFAB.Add<GUARD>();
		traffic.COIN_PREFAB = Build.Prefab("COIN", "COIN2");
		traffic.NITRO_PREFAB = Build.Prefab("NITRO", "NUTRO");
		// What the car drives past goes once it is 70 behind; not a road piece, placed at its start,
		// which the car is still on then.
		foreach (GameObject passed in traffic.TRAFFIC_CAR.Concat(new[] { traffic.TIME_PREFAB, traffic.GUARD_PREFAB, traffic.COIN_PREFAB, traffic.NITRO_PREFAB }))
			passed.Add<TRAFFIC_DESTROYS>();
	}

	/// <summary>A race point; x and z its place, the y of each start position the heading.</summary>
	static void RacePoint(GameObject map, int index, float x, float z, int first, int second, int third, System.Action<RACE_TRIGGER> kind)
	{
		GameObject go = Build.Obj("RACE_POINT_" + index, map).At(x, 32, z);
		RACE_TRIGGER point = go.Add<RACE_TRIGGER>(kind);
		if (point.TRAFFIC_RACE) go.name = "RACE_TRAFFIC_POINT_" + index;
		point.INDEX = index;
		point._1ST_AWARD = first; point._2ST_AWARD = second; point._3ST_AWARD = third;
		point.PLAYER_POSITION = new Vector3(x + 6, 0, z + 20);
		point.AI1_POSITION = new Vector3(x + 2, 0, z + 20);
		point.AI2_POSITION = new Vector3(x - 2, 0, z + 20);
		point.AI3_POSITION = new Vector3(x - 6, 0, z + 20);
	}

	/// <summary>
	/// A race course, ahead of its start grid: checkpoints CHEKPOINT_0.. (the digits in the name give
	/// the order), adding time on a time race; speed points between them on a speed race; the
	/// START-tagged FINISH_LINE, at the grid on a circuit, at the end otherwise; a RETURN_ZONE beside the
	/// road.
	/// </summary>
	static GameObject Course(int index, float x, float z, int checkpoints, bool time, bool speed, bool circuit)
	{
		GameObject course = Build.Prefab("RACE_" + index, "RACE_PREFAB").At(x, 32, z);
		for (int k = 0; k < checkpoints; k++)
		{
			GameObject cp = Build.Obj("CHEKPOINT_" + k, course, "CHEKPOINT").At(x, 32, z + 100 * (k + 1));
			cp.Add<RACE_CHECKPOINT>();
			if (time) cp.Add<CHECKPOINT_TIMEADD>(t => t.TIME_ADD = 15);
			if (speed) Build.Place<SPEED_>("SPEED_" + k, parent: course).gameObject.At(x, 32, z + 100 * k + 50);
		}
		Build.Place<FINISH_POINT>("FINISH_LINE", f => f.FINISH_FOR_SPEEDRACE = speed, course, "START")
			.gameObject.At(x, 32, circuit ? z : z + 100 * (checkpoints + 1));
		Build.Place<RETURN_TRIGGER>("RETURN_ZONE", parent: course).gameObject.At(x + 30, 20, z + 150);
		return course;
	}

	/// <summary>A traffic-race road piece: its trigger asks for the next piece 564.2 past this one.</summary>
	static GameObject Road(string name, bool gas)
	{
		GameObject road = Build.Prefab(name, "TRAFFIC");
		Build.Place<TRAFFIC_TRIGGER>("ROAD_TRIGGER", t => t.POINT = road, road).transform.localPosition = new Vector3(30, 21, 200);
		if (gas) Build.Place<TIME_PICKUP>("FUEL", t => t.IS_FUEL = true, road).transform.localPosition = new Vector3(27, 21, 280);
		return road;
	}

	/// <summary>The TRAFFIC scene: the start of the road the traffic race runs on.</summary>
	static void TrafficRoad()
	{
		GameObject road = Build.Obj("ROAD_START").At(-1914, 12, -1700);
		Build.Place<TRAFFIC_TRIGGER>("ROAD_TRIGGER_START", t => t.POINT = road, road).gameObject.At(-1884, 33, -1500);
	}

	/// <summary>Open-world traffic: spawners on the roads of each map, with their cars.</summary>
	static partial void RacePoints(bool city)
	{
		GameObject[] cars = Build.Many(3, i =>
		{
			GameObject car = Build.Prefab("AI_CAR_" + (i + 1), "TRAFFIC");
			car.Add<MeshRenderer>();
			car.Add<AI_Traffic_Car_PRO>();
			car.Add<AI_TYPE_RANDOM>();
			car.Add<TRAFFIC_DESTROY>();
			car.Add<COLLIDER_CHECK>();
			return car;
		});
		for (int i = 0; i < 4; i++)
		{
			GameObject point = Build.Obj("TRAFFIC_POINT_" + (i + 1)).At((city ? 380 : 280) + 60 * i, 32, (city ? 620 : 500) + 40 * i);
			point.Add<BoxCollider>();
			point.Add<TRAFFIC_POINT>(t => { t.TRAFFIC_CARS = cars; t.CURRENT_WAYPOINT = 5 * i; t.WAYPOINT_LINE1 = i % 2 == 0; t.WAYPOINT_LINE2 = i % 2 == 1; });
			point.Add<TRAFFIC_POINT1>(t => t.TRAFFIC_CARS = cars);
		}
	}
}
