/*
 * Marks a race start point in the world. On enable, it either supplies the spawn position and
 * heading to GAME_MANAGER when a race is launched from the menu for its INDEX, or hides itself
 * once its saved entry reads 1. When the player rests in the trigger at low speed with no
 * conflicting state, it copies its race settings and prizes into the static fields, which RACE_UI
 * reads, and sets GAME_MANAGER.IN_RACE_POINT. The ENTER latch holds that off until exit or ten
 * real seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RACE_TRIGGER : MonoBehaviour
{
	public Vector3 PLAYER_POSITION, AI1_POSITION, AI2_POSITION, AI3_POSITION;
	public static Vector3 _PLAYER_POSITION, _AI1_POSITION, _AI2_POSITION, _AI3_POSITION;
	private void OnEnable()
	{
		if (GAME_MANAGER.START_RACE_FROM_MENU)
		{
			if (GAME_MANAGER.NEED_INDEX == this.INDEX)
			{
				// A point is used only when its traffic flag matches GAME_MANAGER.RACE_TYPE, so an
				// ordinary point and a traffic point with the same INDEX do not both write the
				// spawn.
				if (this.TRAFFIC_RACE == true & GAME_MANAGER.RACE_TYPE == true)
				{
					GAME_MANAGER.PL_X = gameObject.transform.position.x;
					GAME_MANAGER.PL_Y = gameObject.transform.position.y + 1f;
					GAME_MANAGER.PL_Z = gameObject.transform.position.z;
					GAME_MANAGER.PL_ROT = gameObject.transform.eulerAngles.y;
				}
				else if (!this.TRAFFIC_RACE & !GAME_MANAGER.RACE_TYPE)
				{
					GAME_MANAGER.PL_X = gameObject.transform.position.x;
					GAME_MANAGER.PL_Y = gameObject.transform.position.y + 1f;
					GAME_MANAGER.PL_Z = gameObject.transform.position.z;
					GAME_MANAGER.PL_ROT = gameObject.transform.eulerAngles.y;
				}
			}
		}
		else if (this.TRAFFIC_RACE)
		{
			// Traffic points read their own save key, so a cleared traffic race and a cleared
			// ordinary race with the same INDEX are tracked apart.
			if (ES2.Load<int>("RACE_TRAFFIC" + this.INDEX) == 1)
			{
				gameObject.SetActive(false);
			}
		}
		else if (ES2.Load<int>("RACE_" + this.INDEX) == 1)
		{
			gameObject.SetActive(false);
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// Every condition is evaluated because & does not short-circuit. IN_RACE_POINT must be 0,
		// so a point stays silent while another offer is open.
		if (other.tag == "Player" & !GAME_MANAGER.IN_MISSION & RCC_CarControllerV3.SPEED < 15f & GAME_MANAGER.IN_RACE_POINT == 0 & !this.ENTER & !GAME_MANAGER.TAXI_DRIVER & !GAME_MANAGER.MEDIC_DRIVER & !GAME_MANAGER.COP_DRIVER & !GAME_MANAGER.CAR_WATER_ & GAME_MANAGER.PLAYER_FUEL > 0.1f)
		{
			RACE_TRIGGER._AI_RACE = false;
			RACE_TRIGGER._SPEED_RACE = false;
			RACE_TRIGGER._TIME_RACE = false;
			RACE_TRIGGER._TRAFFIC_RACE = false;
			// The later flag wins: a point with both AI_RACE and TIME_RACE set ends with code 3.
			if (this.AI_RACE)
			{
				GAME_MANAGER.IN_RACE_POINT = 1;
			}
			if (this.SPEED_RACE)
			{
				GAME_MANAGER.IN_RACE_POINT = 2;
			}
			if (this.TIME_RACE)
			{
				GAME_MANAGER.IN_RACE_POINT = 3;
			}
			if (this.TRAFFIC_RACE)
			{
				GAME_MANAGER.IN_RACE_POINT = 4;
				// The distance handed on is 500 short of the setting: 2000 becomes 1500.
				RACE_TRIGGER._TRAFFIC_DISTANCE = this.TRAFFIC_DISTANCE - 500;
			}
			RACE_TRIGGER._INDEX = this.INDEX;
			RACE_TRIGGER._1ST_AWARD_ = this._1ST_AWARD;
			RACE_TRIGGER._2ST_AWARD_ = this._2ST_AWARD;
			RACE_TRIGGER._3ST_AWARD_ = this._3ST_AWARD;
			if (this.TRAFFIC_RACE)
			{
				// A repeated race pays half: the prizes handed on are halved, once each offer; the
				// point's own fields keep their values.
				if (ES2.Load<int>("RACE_TRAFFIC" + this.INDEX) == 1)
				{
					RACE_TRIGGER._1ST_AWARD_ /= 2;
				}
			}
			else
			{
				if (ES2.Load<int>("RACE_" + this.INDEX) == 1)
				{
					RACE_TRIGGER._1ST_AWARD_ /= 2;
					RACE_TRIGGER._2ST_AWARD_ /= 2;
					RACE_TRIGGER._3ST_AWARD_ /= 2;
				}
				// For ordinary races, the saved value picks which prizes are cut: with 1000, 500
				// and 250, a stored 2 gives 1000, 250 and 125. Integer division drops halves.
				if (ES2.Load<int>("RACE_" + this.INDEX) == 2)
				{
					RACE_TRIGGER._2ST_AWARD_ /= 2;
					RACE_TRIGGER._3ST_AWARD_ /= 2;
				}
				if (ES2.Load<int>("RACE_" + this.INDEX) == 3)
				{
					RACE_TRIGGER._3ST_AWARD_ /= 2;
				}
			}
			RACE_TRIGGER._PLAYER_POSITION = this.PLAYER_POSITION;
			RACE_TRIGGER._AI1_POSITION = this.AI1_POSITION;
			RACE_TRIGGER._AI2_POSITION = this.AI2_POSITION;
			RACE_TRIGGER._AI3_POSITION = this.AI3_POSITION;
			RACE_TRIGGER._RACE_CIRCUIT = this.RACE_CIRCUIT;
			RACE_TRIGGER._RACE_CIRCUIT_LAPS = this.RACE_CIRCUIT_LAPS;
			RACE_TRIGGER._RACE_SPRINT = this.RACE_SPRINT;
			RACE_TRIGGER._AI_RACE = this.AI_RACE;
			RACE_TRIGGER._SPEED_RACE = this.SPEED_RACE;
			RACE_TRIGGER._TIME_RACE = this.TIME_RACE;
			RACE_TRIGGER._TRAFFIC_RACE = this.TRAFFIC_RACE;
			GAME_MANAGER.PL_X = gameObject.transform.position.x;
			// This spawn is lifted 0.1 above the point, against 1 in the menu path of OnEnable.
			GAME_MANAGER.PL_Y = gameObject.transform.position.y + 0.1f;
			GAME_MANAGER.PL_Z = gameObject.transform.position.z;
			GAME_MANAGER.PL_ROT = gameObject.transform.eulerAngles.y;
			this.ENTER = true;
			StartCoroutine(this.DELAY());
		}
	}

	private IEnumerator DELAY()
	{
		// This wait uses real time, so the ten seconds pass even while Time.timeScale is 0; a new
		// offer still needs IN_RACE_POINT back at 0.
		yield return new WaitForSecondsRealtime(10f);
		this.ENTER = false;
		yield break;
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			this.ENTER = false;
			GAME_MANAGER.IN_RACE_POINT = 0;
		}
	}

	public int INDEX;

	public static int _INDEX;

	[Header("ТИП ГОНОК")]
	public bool AI_RACE;

	public bool SPEED_RACE;

	public bool TIME_RACE;

	public bool TRAFFIC_RACE;

	public int TRAFFIC_DISTANCE;

	public static bool _AI_RACE;

	public static bool _SPEED_RACE;

	public static bool _TIME_RACE;

	public static bool _TRAFFIC_RACE;

	public static int _TRAFFIC_DISTANCE;

	[Header("НАГРАДЫ")]
	public int _1ST_AWARD;

	public int _2ST_AWARD;

	public int _3ST_AWARD;

	public static int _1ST_AWARD_;

	public static int _2ST_AWARD_;

	public static int _3ST_AWARD_;

	[Header("НАСТРОЙКА ГОНКИ С ИИ")]
	public bool RACE_CIRCUIT;

	public int RACE_CIRCUIT_LAPS;

	public bool RACE_SPRINT;

	public static bool _RACE_CIRCUIT;

	public static int _RACE_CIRCUIT_LAPS;

	public static bool _RACE_SPRINT;

	private bool ENTER;
}
