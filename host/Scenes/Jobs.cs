// Scene 1, the driver jobs on the GAME object: the taxi's and medic's passenger and drop-off points
// (farm, then city: x and z, y the heading of a passenger), their passengers and drop-off zones, the
// cop's suspect starts with their waypoints and the suspect cars; the siren light on the player's cars.
using UnityEngine;

static partial class Scenes
{
	static partial void Jobs(GameObject game)
	{
		foreach (GameObject car in game.GetComponent<GAME_MANAGER>().PLAYER_PREFAB)
			car.GetComponent<TRAIL_CONTROLLER>().COP_LIGHT = Build.Obj("COP_LIGHT", car, active: false);

		TAXI_MANAGER taxi = game.GetComponent<TAXI_MANAGER>();
		taxi.PASSENGER_POSITION = new[] { new Vector3(330, 90, 580), new Vector3(400, 180, 660), new Vector3(270, 0, 700) };
		taxi.PASSENGER_POSITION2 = new[] { new Vector3(380, 270, 640), new Vector3(520, 90, 600), new Vector3(610, 0, 760) };
		taxi.TARGET_POSITION = new[] { new Vector3(450, 32, 760), new Vector3(260, 32, 520), new Vector3(380, 32, 820) };
		taxi.TARGET_POSITION2 = new[] { new Vector3(560, 32, 820), new Vector3(330, 32, 560), new Vector3(470, 32, 700) };
		taxi.PASSENGER_PREFAB = new[] { Passenger("TAXI_PASSENGER_WOMAN", false), Passenger("TAXI_PASSENGER_MAN", true) };
		taxi.TARGET_PREFAB = Target("TAXI_TARGET");
		taxi.TAXI_UI_NEW_CLIENT = Shut("TAXI_UI_NEW_CLIENT");
		taxi.TAXI_UI_START = Shut("TAXI_UI_START");
		taxi.TAXI_UI_NEW_LEVEl = Shut("TAXI_UI_NEW_LEVEL");
		taxi.TAXI_UI_COMPLETE = Shut("TAXI_UI_COMPLETE");
		taxi.TAXI_UI_CONTROL = Shut("TAXI_UI_CONTROL");
		taxi.TAXI_UI_FAIL = Shut("TAXI_UI_FAIL");
		taxi.FALIED_TIME_UI = Shut("TAXI_FALIED_TIME_UI");
		taxi.TIME_OBJ = Shut("TAXI_TIME");
		taxi.STOP_ = Shut("TAXI_STOP");
		taxi.STOP2_ = Shut("TAXI_STOP2");

		MEDIC_MANAGER medic = game.GetComponent<MEDIC_MANAGER>();
		medic.PASSENGER_POSITION = new[] { new Vector3(350, 0, 620), new Vector3(290, 90, 760), new Vector3(430, 270, 560) };
		medic.PASSENGER_POSITION2 = new[] { new Vector3(420, 180, 700), new Vector3(580, 90, 640), new Vector3(360, 0, 780) };
		medic.TARGET_POSITION = new[] { new Vector3(300, 32, 600) };
		medic.TARGET_POSITION2 = new[] { new Vector3(500, 32, 680) };
		medic.PASSENGER_PREFAB = new[] { Passenger("PATIENT_WOMAN", false), Passenger("PATIENT_MAN", true) };
		medic.TARGET_PREFAB = Target("HOSPITAL");
		medic.MEDIC_UI_NEW_CLIENT = Shut("MEDIC_UI_NEW_CLIENT");
		medic.MEDIC_UI_START = Shut("MEDIC_UI_START");
		medic.MEDIC_UI_NEW_LEVEl = Shut("MEDIC_UI_NEW_LEVEL");
		medic.MEDIC_UI_COMPLETE = Shut("MEDIC_UI_COMPLETE");
		medic.MEDIC_UI_CONTROL = Shut("MEDIC_UI_CONTROL");
		medic.MEDIC_UI_FAIL = Shut("MEDIC_UI_FAIL");
		medic.FALIED_TIME_UI = Shut("MEDIC_FALIED_TIME_UI");
		medic.TIME_OBJ = Shut("MEDIC_TIME");
		medic.STOP_ = Shut("MEDIC_STOP");
		medic.STOP2_ = Shut("MEDIC_STOP2");

		COP_MANAGER cop = game.GetComponent<COP_MANAGER>();
		cop.PASSENGER_POSITION = new[] { new Vector3(360, 90, 600), new Vector3(250, 0, 650), new Vector3(440, 180, 720) };
		cop.PASSENGER_WAYPOINT = new[] { 4, 17, 29 };
		cop.PASSENGER_POSITION2 = new[] { new Vector3(400, 270, 620), new Vector3(560, 0, 700), new Vector3(620, 90, 820) };
		cop.PASSENGER_WAYPOINT2 = new[] { 8, 21, 35 };
		cop.PASSENGER_PREFAB = new[] { Suspect("SUSPECT_CAR_1", true), Suspect("SUSPECT_CAR_2", false) };
		cop.COP_UI_NEW_CLIENT = Shut("COP_UI_NEW_CLIENT");
		cop.COP_UI_START = Shut("COP_UI_START");
		cop.COP_UI_NEW_LEVEl = Shut("COP_UI_NEW_LEVEL");
		cop.COP_UI_COMPLETE = Shut("COP_UI_COMPLETE");
		cop.COP_UI_CONTROL = Shut("COP_UI_CONTROL");
		cop.COP_UI_CONTROL_2 = Shut("COP_UI_CONTROL_2");
		cop.COP_UI_FAIL = Shut("COP_UI_FAIL");
		cop.STOP_ = Shut("COP_STOP");
		cop.STOP2_ = Shut("COP_STOP2");
		cop.NEAR_SND = Shut("COP_NEAR_SND");
		// Empty in the scene: the first SWITCH_ takes the light of the player's car.
		Engine.LeaveEmpty(cop, "COP_LIGHT");
	}

	/// <summary>A waiting passenger: picked up when the car stops at them, turning to face it.</summary>
	static GameObject Passenger(string name, bool man)
	{
		GameObject passenger = Build.Prefab(name, "PASSENGER_PREFAB");
		passenger.Add<PASSENGER_TRIGGER>(p => { p.OBJ = passenger; p.MAN = man; });
		passenger.Add<LOOK_AT>();
		return passenger;
	}

	/// <summary>A drop-off zone: the ride ends when the car stops in it.</summary>
	static GameObject Target(string name)
	{
		GameObject target = Build.Prefab(name, "PASSENGER_TARGET");
		target.Add<PASSENGER_TRIGGER>(p => { p.OBJ = target; p.IS_TARGET = true; });
		return target;
	}

	/// <summary>A suspect's car: driven along the waypoints, smoking as it is worn down.</summary>
	static GameObject Suspect(string name, bool man)
	{
		GameObject suspect = Build.Prefab(name, "PASSENGER_PREFAB");
		suspect.Add<RCC_AICarController>();
		suspect.Add<SMOKE_>(s => s.GENFDER = man);
		return suspect;
	}
}
