// Scene 1's races: the race points (RACE_TRIGGER) of each map under its 3D points, which the race and
// traffic managers hide and show, and which must be in scene 1 itself, since a race started from the
// menu loads no static scene; the race courses (RACE_MANAGER.RACE_PREFAB) and the rival cars; the
// traffic race's prefabs and its additive TRAFFIC scene; the open-world traffic spawners (TRAFFIC_POINT,
// TRAFFIC_POINT1) in FARM_STATIC and CITY_STATIC.
// Farm: AI circuit 0 (2 laps), AI sprint 1, time race 2, speed race 3, traffic race 0. City: AI sprint
// 14, traffic race 11. Indices match the menu's seasons (farm 0-13 and traffic 0-10, city 14-27 and
// traffic 11-20).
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
		RacePoint(farm, 0, 330, 560, 1000, 600, 300, t => { t.AI_RACE = true; t.RACE_CIRCUIT = true; t.RACE_CIRCUIT_LAPS = 2; });
		RacePoint(farm, 1, 420, 620, 800, 500, 250, t => { t.AI_RACE = true; t.RACE_SPRINT = true; });
		RacePoint(farm, 2, 260, 700, 700, 0, 0, t => t.TIME_RACE = true);
		RacePoint(farm, 3, 500, 450, 900, 0, 0, t => t.SPEED_RACE = true);
		RacePoint(farm, 0, 300, 420, 1000, 0, 0, t => { t.TRAFFIC_RACE = true; t.TRAFFIC_DISTANCE = 1000; });
		RacePoint(city, 14, 360, 700, 1200, 700, 350, t => { t.AI_RACE = true; t.RACE_SPRINT = true; });
		RacePoint(city, 11, 520, 580, 1500, 0, 0, t => { t.TRAFFIC_RACE = true; t.TRAFFIC_DISTANCE = 2000; });

		race.RACE_UI = Build.Place<RACE_UI>("RACE_UI", active: false).gameObject;
		race.FINISH_UI = Build.Obj("FINISH_UI", active: false);
		race.FALIED_UI = Build.Obj("FALIED_UI", active: false);
		race.COINS_MANAGER = manager.COINS_MANAGER_FARM;
		race.RACE_PREFAB = new GameObject[15];
		race.RACE_PREFAB[0] = Course(0, 330, 600, 6, false, false, true);
		race.RACE_PREFAB[1] = Course(1, 420, 660, 5, false, false, false);
		race.RACE_PREFAB[2] = Course(2, 260, 740, 4, true, false, false);
		race.RACE_PREFAB[3] = Course(3, 500, 490, 2, false, true, false);
		race.RACE_PREFAB[14] = Course(14, 360, 740, 5, false, false, false);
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
		// Locked until the prize is counted in (the race manager locks its own in code).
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
