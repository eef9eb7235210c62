/*
 * Runs one session of the driving scene and serves as the hub other scripts talk to through its
 * public static fields. Awake reads saved settings, character perks and progress from ES2 keys,
 * builds the farm or city map chosen by MENU_MANAGER.LOADING_LEVEL and scatters pickups; Start
 * clears cross-scene flags and creates the car, whose handling CREATE_PLAYER derives from a
 * per-car stat table and saved upgrades. Other scripts raise one-shot statics such as
 * MONEY_DESTROY, HIT_SND or CHECK_LETTER and state flags such as IN_DRIFT or IN_DEEP_WATER, which
 * Update reads each frame through PLAYER_EVENTS, PICKUP, UI and FX, clearing the one-shots once
 * handled. Daily missions, the word of the day, house rewards and XP live in ES2 keys that are
 * read and rewritten on demand, and UI button handlers pause, resume, restart or leave the scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GAME_MANAGER : MonoBehaviour
{

	//START POINTS (x and z the spawn point, y the heading)
	public Vector3[] START_POSITION_FARM;
	public Vector3[] START_POSITION_CITY;

	//MISSIONS
	public GameObject MISSION_UI;
	public Text AV_MISSIONS_TXT;
	public GameObject DRIFT_REC_UI;
	public GameObject AIR_REC_UI;
	public GameObject DESTROY_REC_UI;
	public Text DRIFT_REC_TXT;
	public Text AIR_REC_TXT;
	public Text DESTROY_REC_TXT;
	/// <summary>
	/// Best combo multiplier per event type, loaded from ES2 in Awake and raised by PLAYER_EVENTS
	/// when a finished combo's multiplier, cast to int, exceeds it; the new value is then saved and
	/// its banner shown.
	/// </summary>
	int DRIFT_REC;
	int AIR_REC;
	int DESTROY_REC;


	// TUTORIAL
	public static bool RND_POS;
	public GameObject TUTORIAL_1;
	public GameObject TUTORIAL_2;
	public GameObject TUTORIAL_3;
	public GameObject TUTORIAL_4;
	public GameObject TUTORIAL_5;
	public GameObject TUTORIAL_6;

	//ROAD
	public GameObject ROAD_CLOSED_ui;
	public GameObject ROAD_OPEN_ui;
	public GameObject ROAD_CLOSED_ui_RUS;
	public GameObject ROAD_OPEN_ui_RUS;
	/// <summary>
	/// Mirrors the ES2 key "ROAD_INFO": it becomes 1 once the closed-road notice is queued below
	/// level 10 and returns to 0 when the open-road notice is queued at level 10 or more, so each
	/// notice appears once per crossing.
	/// </summary>
	int ROAD_INFO;


	/// <summary>
	/// Coins picked since the last flush; PICKUP adds one per coin and Update adds the total to the
	/// ES2 "ALL_MONEY" key and zeroes it.
	/// </summary>
	int ADD_COINS;

	//PERSON
	public static int NITRO_VOLUME;
	int MORE_XP;
	public static int MORE_BENZIN;
	int MORE_COIN;
	public static int MORE_GEAR;
	int MORE_WATER;
	int MORE_SEED;
	/// <summary>
	/// One-frame requests raised when a coin or seed is collected; Update uses CHECK_COIN to flush
	/// ADD_COINS, then each advances a matching daily mission 1 by one step and is cleared.
	/// </summary>
	public static bool CHECK_COIN;
	public static bool CHECK_SEED;
	/// <summary>
	/// Set by PLAYER_EVENTS when a drift, air or destroy meter fills; Update turns each into one
	/// step of daily mission 3 when that is the saved mission type, then clears it.
	/// </summary>
	bool CHECK_DRIFT;
	bool CHECK_AIR;
	bool CHECK_DESTROY;


	/// <summary>
	/// When true, Awake skips building the map, loading the static scene and spawning pickups,
	/// notices and tutorials, and CREATE_PLAYER moves the car to a fixed test position last.
	/// </summary>
	public bool DEVELOPEMENT_MODE;

	/// <summary>
	/// True from the point in a rain spell where road reflection passes 0.1 until the road tint has
	/// recovered; meanwhile the car's angular drag is 0 instead of 0.1 and FX hides CAM_PARTICLES.
	/// </summary>
	public static bool IN_RAIN;

	public GameObject COMPLETE_1_MISSION;
	public GameObject COMPLETE_2_MISSION;
	public GameObject COMPLETE_3_MISSION;

	public Material ROAD;
	public Shader MOBILE_SHADER;
	public Shader RAIN_SHADER;
	public Cubemap CUBEMAP;
	public GameObject RAIN_FX;

	/// <summary>
	/// Car position and yaw that CREATE_PLAYER applies instead of a random start when a race was
	/// started from the menu or is being restored after a restart; they are written elsewhere.
	/// </summary>
	public static float PL_X;
	public static float PL_Y;
	public static float PL_Z;
	public static float PL_ROT;


	public static int NEED_INDEX;
	public static bool RACE_TYPE;
	public static bool SHOW_WORD_TODAY;
	public static int SKIDMARK;
	public static int VIBRATE;

	//HOUSE
	public GameObject HOUSE_BUY_UI;
	public Button HOUSE_BUY_BUTTON;
	public Text HOUSE_BUY_COST;
	public Text HOUSE_BUY_PERCENT;
	public Text HOUSE_BUY_NAME;
	public AudioClip AWARD_SND;

	public GameObject HOUSE_AWARD_UI;
	public Text HOUSE_AWARD_COST;
	public GameObject HOUSE_AWARD_AVAIBLE;
	public GameObject HOUSE_AWARD_NOT_AVAIBLE;


	//HUD
	public GameObject CURRENT_GEAR_UI;
	public Text CUR_GEAR_TXT;
	public GameObject DAILY_COMPLETE;
	public Text DAILY_COMPLETE_AWARD;
	public GameObject DPART_COMPLETE;
	public GameObject DAILY_MISSIONS;

	//MENT MISSIONS
	public Image DM_1_IMG;
	public Image DM_1_IMG_FILL;
	public Text DM_1_TXT;
	public GameObject DM_1_CMP;

	public Image DM_2_IMG;
	public Image DM_2_IMG_FILL;
	public Text DM_2_TXT;
	public GameObject DM_2_CMP;

	public Image DM_3_IMG;
	public Image DM_3_IMG_FILL;
	public Text DM_3_TXT;
	public GameObject DM_3_CMP;
	public Text DM_AWARD;

	public GameObject RACE3D_POINTS_FARM;
	public GameObject RACE3D_POINTS_CITY;


	//BLUR
	public CameraFilterPack_Blur_Radial_Fast BLUR_;



	//SKY
	public Material SKY_DAY;


	//in_drift
	public GameObject DRIFT_COMPLETE_UI;
	public GameObject DRIFT_UI;
	public Image DRIFT_IMG_LV;
	public Text DRIFT_MULT;
	public Text DRIFT_AWARD;


	public GameObject DESTROY_COMPLETE_UI;
	public GameObject DESTROY_UI;
	public Image DESTROY_IMG_LV;
	public Text DESTROY_MULT;
	public Text DESTROY_AWARD;

	public GameObject AIR_COMPLETE_UI;
	public GameObject AIR_UI;
	public Image AIR_IMG_LV;
	public Text AIR_MULT;
	public Text AIR_AWARD;

	/// <summary>
	/// Fill of each event meter, rising from 0 and reset to 0 when the meter completes.
	/// </summary>
	float PLAYER_DESTROYER_LEVEL;
	float PLAYER_AIR_LEVEL;
	float PLAYER_DRIFT_LEVEL;

	/// <summary>
	/// Steps that grow with each completed meter in this session, lengthening the next fill and
	/// raising its coin award: drift and destroy by 1, air by 5.
	/// </summary>
	int PLAYER_DESTROYER_LEVEL_X = 1;
	int PLAYER_AIR_LEVEL_X = 5;
	int PLAYER_DRIFT_LEVEL_X = 1;


	//in_drift


	//GAME_SCENE
	public GameObject HUD_ICON_FARM;
	public GameObject HUD_ICON_CITY;
	public GameObject COINS_MANAGER_FARM;
	public GameObject COINS_MANAGER_CITY;
	public GameObject TERRAIN_FARM;
	public GameObject TERRAIN_CITY;
	public GameObject GEAR_OBJ;
	public GameObject XP_OBJ;
	public GameObject XP_OBJ2;

	//FIND_WORD
	public GameObject FIND_WORD_UI;
	public GameObject LETTER_OBJ;
	public GameObject WORD_OF_DAY_UI;

	//PAUSE_MENU
	public GameObject PAUSE_CANVAS;
	public GameObject PAUSE_MAIN;
	public GameObject PAUSE_EXIT;
	public GameObject PAUSE_RESTART;
	public GameObject OPTIONS_;
	public GameObject MAIN_;
	public GameObject CANVAS_;
	public GameObject CANVAS_2;
	/// <summary>
	/// Enabled in Awake and disabled again by FX about 0.05 seconds into play, once per scene.
	/// </summary>
	public GameObject[] LAGSFREE_OBJECTS;
	public GameObject FUEL_END_UI;


	//PLAYER
	public GameObject[] PLAYER_PREFAB;
	public GameObject RCC_CAMERA;

	//POINT_CAM
	public GameObject CAM_PARTICLES;
	public GameObject POINT_CAM_FX;
	public GameObject CAM_FX;
	public GameObject CAM_FX2;
	public GameObject WATER_END_UI;


	//NEW_LEVEL_XP
	public GameObject NEW_LEVEL_XP_UI;

	//CURRENT_XP
	public GameObject XP_UI;


	public GameObject RACE_MANGER_;

	public GameObject VOICE_OBJ;
	public GameObject RADIO_UI;


	public Button FUEL_END_BUTTON;
	public Button FUEL_END_BUTTON_ADS;
	public Button WATER_END_BUTTON_ADS;
	public Button WATER_END_BUTTON;

	public Text NEW_LEVEL_XP_LEVEL;

	public Text NEW_LEVEL_XP_AWARD;

	public Text FIND_WORD_WORD_TEXT;
	public Text FIND_WORD_MONEY_TEXT;

	public Text CURRENT_XP_TXT;
	public Text WORD_TEXT;

	public Image CURRENT_XP_IMG;
	public Image CONTROL;

	//UI
	public Image FUEL_IMG;
	public Slider MAIN_VOLUME_SLIDER;
	public Slider MUSIC_VOLUME_SLDIER;
	public Slider DISPLAY_RES_SLIDER;


	//VOICE
	public AudioClip FUEL_SND;
	public AudioClip UI_CLICK;
	public AudioClip UI_CLICK2;
	public AudioClip[] VOICE_FUEL;
	public AudioClip[] VOICE_EVENT;


	/// <summary>
	/// Alphas of the pickup flash (CAM_FX) and the boost flash (CAM_FX2); UI fades each toward 0
	/// and hides its sprite below 0.02.
	/// </summary>
	float cam_fx_alpha;
	float cam_fx_alpha2;
	float blur_int;
	float sky_rotate;
	/// <summary>
	/// Set when the resolution slider moves; TO_MAIN calls Screen.SetResolution only when it is
	/// set, then clears it.
	/// </summary>
	bool DISP_CHANGE;



	//MONEY
	public static int PLAYER_SEED;
	public static int PLAYER_MONEY;
	public static int PLAYER_LEVEL;
	public static float PLAYER_LEVEL_PROGRESS;
	public static float PLAYER_FUEL;
	public static float PLAYER_NITRO_CONSUM;
	public static float PLAYER_MAXIMUM_SPEED;
	public static float PLAYER_CONTROL_SUSPENSION;
	public static float PLAYER_MAXIMUM_NITRO;




	public static float MUSIC_VOLUME;
	public static float RADIO_VOLUME;
	public static float MAIN_VOLUME;
	public static float DISPLAY_RESOLUTION;
	public static bool TAXI_DRIVER;
	public static int TAXI_DRIVER_LEVEL;
	public static float TAXI_DRIVER_PROGRESS;
	public static bool MEDIC_DRIVER;
	public static int MEDIC_DRIVER_LEVEL;
	public static float MEDIC_DRIVER_PROGRESS;
	public static bool COP_DRIVER;
	public static int COP_DRIVER_LEVEL;
	public static float COP_DRIVER_PROGRESS;

	/// <summary>
	/// 0 when the car is not at a race point, otherwise 1, 2 or 3, which FX maps to cyan, orange
	/// and green tints of POINT_CAM_FX.
	/// </summary>
	public static int IN_RACE_POINT;
	public static bool IN_RACE;
	public static bool SHOW_XP;
	public static bool IN_HOUSE_POINT;
	public static bool SHOW_WORD;
	public static int FIND_LETTER;
	public static bool CHECK_LETTER;

	public static int TRAFFIC_CURRENT;
	public static int TRAFFIC_MAXIMUM;


	/// <summary>
	/// Impact sound request: PICKUP plays a clip from the matching array for codes 1 to 7 and 9,
	/// then resets it to 0; other codes play nothing.
	/// </summary>
	public static int HIT_SND;
	public static bool IN_WATER;
	public static bool IN_DEEP_WATER;
	public static bool CAR_WATER_;
	public static bool IN_AIR;
	public static bool IN_DRIFT;
	public static bool FUEL_DESTROY;
	public static bool SEED_DESTROY;
	public static bool MONEY_DESTROY;
	public static bool AFTER_RACE;
	public static bool NEW_LVL_XP;
	public static bool RESTORE_RACE;
	public static int REG_ID;
	public static bool IN_MISSION;
	public static bool IN_MISSION_POINT;
	/// <summary>
	/// Saved weather setting; the rain cycle in PLAYER_EVENTS runs only when it is 1.
	/// </summary>
	int RAIN;
	public static int AV_MISSIONS;

	//PLAYER_EVENTS
	public static bool PLAYER_DESTROY_;
	/// <summary>
	/// Combo multipliers and wind-down timers of the destroy, drift and air events; a multiplier of
	/// -100 marks a combo whose meter has just completed.
	/// </summary>
	float PLAYER_DESTROY_X;
	float PLAYER_DESTROY_TIMER;
	float PLAYER_DRIFT_TIMER;
	float PLAYER_AIR_X;
	float PLAYER_AIR_TIMER;
	float PLAYER_DRIFT_X;

	/// <summary>
	/// Each static twin here is assigned from its inspector field in Awake, so other scripts can
	/// reach these prefabs through the class without an instance.
	/// </summary>
	public GameObject FRUIT1_FX_;
	public static GameObject FRUIT2_FX;
	public GameObject FRUIT2_FX_;
	public static GameObject FRUIT1_FX;
	public GameObject FRUIT3_FX_;
	public static GameObject FRUIT3_FX;
	public GameObject FRUIT_SCR_FX;
	public static int SCREEN_FRUIT_FX;

	public GameObject SEED_FX;
	public static GameObject SEED_FX_;
	public GameObject SEED_OBJ;
	public static GameObject SEED_OBJ_;
	public static GameObject PICKUP_OBJ_;
	public GameObject PICKUP_OBJ;
	public static GameObject PICKUP_OBJ2_;
	public GameObject PICKUP_OBJ2;
	public static GameObject PICKUP_OBJ3_;
	public GameObject PICKUP_OBJ3;
	public static GameObject PICKUP_OBJ4_;
	public GameObject PICKUP_OBJ4;
	public static GameObject PICKUP_OBJ5_;
	public GameObject PICKUP_OBJ5;
	public GameObject HYDRANT_FX;
	public static GameObject HYDRANT_FX_;

	public GameObject WATER_SCREEN;
	public GameObject LOW_FUEL_OBj;



	/// <summary>
	/// Phase of the low-fuel blink, advancing at half game speed; past 1 the warning sound plays
	/// and it restarts at 0.
	/// </summary>
	float fuel_level_timer;
	/// <summary>
	/// Height of the water overlay: it rises in deep water, drains outside it, and places
	/// WATER_SCREEN at y = -1.45 + water_level.
	/// </summary>
	float water_level;
	/// <summary>
	/// Listener volume as tracked here; FX raises it toward MAIN_VOLUME by a third per second and
	/// writes it to AudioListener.volume, so setting it to 0 produces a fade-in.
	/// </summary>
	float AUDIOLISTENER_volume;


	public AudioClip WATER_SND;
	public AudioClip LOW_FUEL;
	public AudioClip SPLAT_1;
	public AudioClip SPLAT_2;
	public AudioClip[] FENCE_;
	public AudioClip[] TRASH_;
	public AudioClip[] LIGHT_;
	public AudioClip[] STRAW_;
	public AudioClip[] BARREL_;
	public AudioClip[] BOX_;
	public AudioClip[] PICKUP_SND;
	public AudioClip METAL_1;
	public AudioClip HYDRANT_SND;




	float LAGFREE_timer;
	public static bool GET_GEAR;
	public static bool GET_HEL;
	public static bool DTAST_COMPELTE;
	public static bool ZOOM_MAP;
	/// <summary>
	/// Index into PICKUP_SND: each coin raises it, capped at 7, before playing, and MONEY_COUR
	/// lowers it by one two seconds later, so quick runs of coins step through later clips.
	/// </summary>
	int PICKUP_INT;

	int HIT_RND;
	int SPLAT_RND;

	public GameObject TAXI_JOB_;
	public GameObject MED_JOB_;
	public GameObject COP_JOB_;


	GameObject PLAYER_;
	/// <summary>
	/// Saved full screen size used as the 100 % base when TO_MAIN rescales the resolution.
	/// </summary>
	int SCR_X;
	int SCR_Y;
	/// <summary>
	/// Set by other scripts; while above 0, Update decays it at 4 per second and rolls the camera,
	/// then levels the camera once it drops below 0.01.
	/// </summary>
	public static float DEVIL_TIMER;
	public Text MONEY_TEXT;
	public Image MONEY_IMG;
	public Image NOS_IMG;
	public Text SEED_TEXT;

	public static bool START_RACE_FROM_MENU;
	public Image SEED_IMG;

	float NOS_alpha;
	public GameObject NOS_FULL_IMG;

	/// <summary>
	/// NEW_XP is the progress after the latest gain; OLD_PROGRESS is the bar position that CHECK_XP
	/// animates up toward PLAYER_LEVEL_PROGRESS.
	/// </summary>
	float NEW_XP;
	float OLD_PROGRESS;

	int AWARD_NEW_LEVEL;
	int AWARD_FIND_WORD;


	/// <summary>
	/// Starts at 0; below 10 Update runs the start-of-session XP display, and once above 10 (Update
	/// jumps it to 999) CHECK_XP runs every frame.
	/// </summary>
	float xp_timer;
	int SELECTED_CAR;
	float XP_DIVISOR;

	string WORD;
	string WORD_;
	/// <summary>
	/// Rich-text entry per letter built by LETTER; it needs at least as many slots as the longest
	/// word in LETTER's list, nine letters.
	/// </summary>
	public string[] LETTER_;


	bool FUEL_VOICE_PLAYED;
	float AIR_TICK_TIMER;
	float DRIFT_TICK_TIMER;
	int POWER_LEVEL;
	int SPEED_LEVEL;
	int CONTROL_LEVEL;
	/// <summary>
	/// Coins per pickup from level 10 up, set in Awake from level bands.
	/// </summary>
	int COIN_MULTIPLAYER;


	/// <summary>
	/// RAIN_TIME counts down a rain spell from 100 seconds; RAIN_PAUSE counts down the dry gap
	/// before the next spell.
	/// </summary>
	float RAIN_TIME;
	float RAIN_PAUSE;
	/// <summary>
	/// Road tint channels written to the material's _Color; R_ also decides when drying has
	/// finished.
	/// </summary>
	float R_;
	float G_;
	float B_;
	float A_;
	/// <summary>
	/// REFLECT_ALPHA and REFLECT_LEVEL build the road's _ReflectColor; REFLECT_LEVEL above 0.1 is
	/// what switches IN_RAIN on.
	/// </summary>
	float REFLECT_ALPHA;
	float REFLECT_LEVEL;
	int DRIFT_FILL_TIME;
	float RAIN_COLOR;
	/// <summary>
	/// Handle of the running word banner coroutine, kept so LETTER can stop it when the word is
	/// already complete.
	/// </summary>
	IEnumerator WORD_OF_DAY_COUR;

	//*************** START

	void Start()
	{


		// Statics keep their values across scene loads, so race, traffic, job and quit flags left
		// by an earlier session are cleared here before the first Update.
		TRAFFIC_CURRENT = 0;
		IN_MISSION = false;
		IN_MISSION_POINT = false;

		CAR_WATER_ = false;
		//TRAFFIC
		TRAFFIC_MANAGER.COMPLETE = false;
		TRAFFIC_MANAGER.FALIED = false;
		//XP
		NEW_LVL_XP = false;
		//RACE
		RACE_MANAGER.START_RACE = false;
		IN_RACE_POINT = 0;
		//TAXI
		TAXI_MANAGER.PASSENGER_COMPLETE = false;
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		TAXI_MANAGER.PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_COMPLETE = false;
		//QUIT
		RACE_MANAGER.NEED_QUIT = false;
		TRAFFIC_MANAGER.NEED_QUIT = false;

		TRAFFIC_MANAGER.TRAFFIC_MODE = false;
		IN_RACE = false;
		TRAFFIC_MANAGER.FALIED = false;
		RACE_MANAGER.START_RACE = false;
		IN_RACE_POINT = 0;
		CHECK_COIN = false;
		CHECK_SEED = false;

		//CU TEMP
		GameObject cu_temp = GameObject.FindGameObjectWithTag("Player");
		// A car is created only when no object tagged Player exists; CREATE_PLAYER sets PLAYER_,
		// which the next lines and the rain code use.
		if (cu_temp == null) {
			CREATE_PLAYER ();
		}
		//CU TEMP


		IN_RAIN = false;
		// The road starts dry on the mobile shader with the dry angular drag of 0.1; the rain
		// cycle swaps in RAIN_SHADER and drag 0 and restores both when it ends.
		ROAD.shader = MOBILE_SHADER;
		PLAYER_.GetComponent<Rigidbody> ().angularDrag = 0.1f;
		// The first rain can begin 200 to 399 seconds after the scene starts, counted in game time
		// by PLAYER_EVENTS.
		RAIN_PAUSE = Random.Range (200, 400);
		RAIN_TIME = 0;

		DISPLAY_MISSION_TXT();

		if (VIBRATE == 1) {
			IntenseVibration.Instance.Vibrate (1);
		}
	}

	/// <summary>
	/// Counter for the missions badge: CHECK_MISSIONS_ adds one and CHECK_MISSIONS removes one; any
	/// count above 9 is shown as "+".
	/// </summary>
	public void CHECK_MISSIONS_()
	{
		AV_MISSIONS++;
		AV_MISSIONS_TXT.text = ""+AV_MISSIONS;
		if (AV_MISSIONS > 9) {
			AV_MISSIONS_TXT.text = "+";
		}
	}

	public void CHECK_MISSIONS()
	{
		AV_MISSIONS--;
		AV_MISSIONS_TXT.text = ""+AV_MISSIONS;
		if (AV_MISSIONS > 9) {
			AV_MISSIONS_TXT.text = "+";
		}
	}

	//*************** AWAKE
	void Awake()
	{
		// Runs before Start, so the map, settings, perks and stats loaded here are in place before
		// the car is created.
		AV_MISSIONS = 0;
		if (DEVELOPEMENT_MODE == false) {
			
			// ON MENU

			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				// LOADING_LEVEL 0 builds the farm and 1 the city: the terrain is instantiated from
				// its prefab, the matching static scene is loaded additively and asynchronously,
				// and only that map's HUD icons and race markers are shown.
				GameObject TERRAIN_FARM_TEMP = Instantiate (TERRAIN_FARM, TERRAIN_FARM.transform.position, TERRAIN_FARM.transform.rotation);
				// When a race is started from the menu, the static scene is not loaded. The records
				// are loaded either way, so a smaller combo never overwrites a saved one.
				if (START_RACE_FROM_MENU == false) {
					SceneManager.LoadSceneAsync ("FARM_STATIC", LoadSceneMode.Additive);
				}
				DRIFT_REC = ES2.Load<int>("DRIFT_REC");
				AIR_REC = ES2.Load<int>("AIR_REC");
				DESTROY_REC = ES2.Load<int>("DESTROY_REC");
				HUD_ICON_FARM.SetActive (true);
				HUD_ICON_CITY.SetActive (false);
				RACE3D_POINTS_FARM.SetActive (true);
				RACE3D_POINTS_CITY.SetActive (false);
			}

			if (MENU_MANAGER.LOADING_LEVEL == 1) {
				GameObject TERRAIN_CITY_TEMP = Instantiate (TERRAIN_CITY, TERRAIN_CITY.transform.position, TERRAIN_CITY.transform.rotation);
				if (START_RACE_FROM_MENU == false) {
					SceneManager.LoadSceneAsync ("CITY_STATIC", LoadSceneMode.Additive);
				}
				DRIFT_REC = ES2.Load<int>("DRIFT_REC");
				AIR_REC = ES2.Load<int>("AIR_REC");
				DESTROY_REC = ES2.Load<int>("DESTROY_REC");
				HUD_ICON_FARM.SetActive (false);
				HUD_ICON_CITY.SetActive (true);
				RACE3D_POINTS_FARM.SetActive (false);
				RACE3D_POINTS_CITY.SetActive (true);
			}

		}

		// ON MENU

		if (ES2.Load<int> ("SELECT_CHARACTER") == 1) {
			NITRO_VOLUME = 1;
		} else {
			NITRO_VOLUME = 0;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 10) {
			NITRO_VOLUME = 2;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 3) {
			MORE_XP = 1;
		} else {
			MORE_XP = 0;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 13) {
			MORE_XP = 2;
		}

		// Character 4 gets 95, character 14 gets 115, every other character 60.
		if (ES2.Load<int> ("SELECT_CHARACTER") == 4) {
			MORE_BENZIN = 95;
		} else {
			MORE_BENZIN = 60;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 14) {
			MORE_BENZIN = 115;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 7) {
			MORE_COIN = 1;
		} else {
			MORE_COIN = 0;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 11) {
			MORE_GEAR = 1;
		} else {
			MORE_GEAR = 0;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 9) {
			MORE_WATER = 1;
		} else {
			MORE_WATER = 0;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 12) {
			MORE_SEED = 1;
		} else {
			MORE_SEED = 0;
		}

		CAR_WATER_ = false;
	
		IN_WATER = false;
		IN_DEEP_WATER = false;

		IN_AIR = false;
		IN_DRIFT = false;
		FUEL_DESTROY = false;
		SEED_DESTROY = false;
		MONEY_DESTROY = false;
		AFTER_RACE = false;
		NEW_LVL_XP = false;
		ZOOM_MAP = false;
		REG_ID = 0;
		IN_HOUSE_POINT = false;
		for (int xx = 0; xx < LAGSFREE_OBJECTS.Length; xx++) {
			LAGSFREE_OBJECTS [xx].SetActive (true);
		}

		VIBRATE = ES2.Load<int>("VIBRO");
		RAIN = ES2.Load<int>("RAIN");
		SELECTED_CAR = ES2.Load<int>("SELECT_CAR");

		// Removes an object tagged Player if one is present, before Start decides whether to
		// create the car.
		GameObject temp = GameObject.FindGameObjectWithTag("Player");
		Destroy (temp);

		// At most one job giver is enabled, by car index: 0 taxi, 2 medic, 4 cop; other cars get
		// none.
		TAXI_JOB_.SetActive (false);
		MED_JOB_.SetActive (false);
		COP_JOB_.SetActive (false);

		if (SELECTED_CAR == 0) {
			TAXI_JOB_.SetActive (true);
		}

		if (SELECTED_CAR == 2) {
			MED_JOB_.SetActive (true);
		}

		if (SELECTED_CAR == 4) {
			COP_JOB_.SetActive (true);
		}

		// Sound starts muted; FX raises AUDIOLISTENER_volume, which starts at 0, toward
		// MAIN_VOLUME by a third per second, so with MAIN_VOLUME 0.9 full level returns after 2.7
		// seconds.
		AudioListener.volume = 0;
		DISPLAY_RESOLUTION = ES2.Load<float> ("RESOLUTION");
		SCR_X = ES2.Load<int> ("DISPLAY_X");
		SCR_Y = ES2.Load<int> ("DISPLAY_Y");


		MUSIC_VOLUME = ES2.Load<float> ("MUSIC_VOLUME");
		RADIO_VOLUME = ES2.Load<float> ("RADIO_VOLUME");
		MAIN_VOLUME = ES2.Load<float> ("MAIN_VOLUME");

		PLAYER_SEED = ES2.Load<int> ("PLAYER_SEED");
		PLAYER_MONEY = ES2.Load<int> ("PLAYER_MONEY");
		PLAYER_LEVEL = ES2.Load<int> ("PLAYER_LEVEL");
		SKIDMARK = ES2.Load<int> ("SKIDMARK");
		PLAYER_LEVEL_PROGRESS = ES2.Load<float> ("PLAYER_LEVEL_PROGRESS");


		// TRAFFIC settings 0, 1 and 2 set TRAFFIC_MAXIMUM to 4, 7 and 14; any other value leaves
		// the static as it was.
		if (ES2.Load<int> ("TRAFFIC") == 0) {
			TRAFFIC_MAXIMUM = 4;
		}


		if (ES2.Load<int> ("TRAFFIC") == 1) {
			TRAFFIC_MAXIMUM = 7;
		}



		if (ES2.Load<int> ("TRAFFIC") == 2) {
			TRAFFIC_MAXIMUM = 14;
		}


		TRAFFIC_CURRENT = 0;




		// Fuel is full at the start of each session.
		PLAYER_FUEL = 1f;
		IN_RACE = false;
		// Hands the inspector prefabs to their static twins for use by other scripts.
		PICKUP_OBJ5_ = PICKUP_OBJ5;
		PICKUP_OBJ4_ = PICKUP_OBJ4;
		PICKUP_OBJ3_ = PICKUP_OBJ3;
		PICKUP_OBJ2_ = PICKUP_OBJ2;
		PICKUP_OBJ_ = PICKUP_OBJ;
		SEED_OBJ_ = SEED_OBJ;
		SEED_FX_ = SEED_FX;
		FRUIT1_FX = FRUIT1_FX_;
		FRUIT2_FX = FRUIT2_FX_;
		FRUIT3_FX = FRUIT3_FX_;
		HYDRANT_FX_ = HYDRANT_FX;
		NEW_LVL_XP = false;
		TAXI_MANAGER.PASSENGER_PICKUP = false;
		TAXI_MANAGER.PASSENGER_COMPLETE = false;
		MEDIC_MANAGER.PASSENGER_PICKUP = false;
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		COP_MANAGER.PASSENGER_PICKUP = false;
		DTAST_COMPELTE = false;
		ZOOM_MAP = false;
		IN_WATER = false;
		IN_DEEP_WATER = false;




		if (ES2.Load<int> ("BLOOMFX") == 1) {
			Camera.main.GetComponent<FxPro> ().enabled = true;
		}


		if (ES2.Load<int> ("FILTER") == 0) {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		} else {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		}

		// COIN_MULTIPLAYER

		if (PLAYER_LEVEL > 9 & PLAYER_LEVEL < 20) {
			COIN_MULTIPLAYER = 2;
		}

		if (PLAYER_LEVEL > 19 & PLAYER_LEVEL < 30) {
			COIN_MULTIPLAYER = 3;
		}

		if (PLAYER_LEVEL > 29 & PLAYER_LEVEL < 40) {
			COIN_MULTIPLAYER = 4;
		}

		if (PLAYER_LEVEL > 39 & PLAYER_LEVEL < 50) {
			COIN_MULTIPLAYER = 5;
		}

		if (PLAYER_LEVEL > 49 & PLAYER_LEVEL < 60) {
			COIN_MULTIPLAYER = 6;
		}

		if (PLAYER_LEVEL > 59 & PLAYER_LEVEL < 71) {
			COIN_MULTIPLAYER = 7;
		}

		// COIN_MULTIPLAYER


		// VIEW_DISTANCE
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false) {
			// Skipped in traffic mode; each preset puts fog start just inside the far clip plane
			// and fog end beyond it, for example preset 0 clips at 160 with fog from 145 to 170.
			if (ES2.Load<int> ("VIEW_DISTANCE") == 0) {
				RenderSettings.fog = true;
				Camera.main.farClipPlane = 160;
				RenderSettings.fogStartDistance = 145;
				RenderSettings.fogEndDistance = 170;
			}


			if (ES2.Load<int> ("VIEW_DISTANCE") == 1) {
				RenderSettings.fog = true;
				Camera.main.farClipPlane = 170;
				RenderSettings.fogStartDistance = 155;
				RenderSettings.fogEndDistance = 180;
			}

			if (ES2.Load<int> ("VIEW_DISTANCE") == 2) {
				RenderSettings.fog = true;
				Camera.main.farClipPlane = 190;
				RenderSettings.fogStartDistance = 165;
				RenderSettings.fogEndDistance = 200;
			}

			if (ES2.Load<int> ("VIEW_DISTANCE") == 3) {
				RenderSettings.fog = true;
				Camera.main.farClipPlane = 230;
				RenderSettings.fogStartDistance = 215;
				RenderSettings.fogEndDistance = 240;
			}
		}

		// VIEW_DISTANCE


		// TERRAIN

		if (Terrain.activeTerrain != null) {
			// Applied only when a terrain is active; lower heightmap pixel error keeps more
			// terrain detail, from 100 at setting 0 down to 10 at setting 3.
			if (ES2.Load<int> ("TERRAIN") == 0) {
				Terrain.activeTerrain.heightmapPixelError = 100;
				Terrain.activeTerrain.basemapDistance = 270;
			}

			if (ES2.Load<int> ("TERRAIN") == 1) {
				Terrain.activeTerrain.heightmapPixelError = 60;
				Terrain.activeTerrain.basemapDistance = 270;
			}

			if (ES2.Load<int> ("TERRAIN") == 2) {
				Terrain.activeTerrain.heightmapPixelError = 25;
				Terrain.activeTerrain.basemapDistance = 270;
			}

			if (ES2.Load<int> ("TERRAIN") == 3) {
				Terrain.activeTerrain.heightmapPixelError = 10;
				Terrain.activeTerrain.basemapDistance = 270;
			}
		}

		// TERRAIN

		if (DEVELOPEMENT_MODE == false && START_RACE_FROM_MENU == false && RESTORE_RACE == false) {
			// create COINS_MANAGER
			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				// This block runs only for a fresh free-roam session: not development mode, not a
				// race started from the menu and not a restored race. It first adds the current
				// map's coin layout.
				GameObject COINS_MANAGER_FARM_TEMP = Instantiate (COINS_MANAGER_FARM, COINS_MANAGER_FARM.transform.position, COINS_MANAGER_FARM.transform.rotation);
			} else {
				GameObject COINS_MANAGER_CITY_TEMP = Instantiate (COINS_MANAGER_CITY, COINS_MANAGER_CITY.transform.position, COINS_MANAGER_CITY.transform.rotation);
			}
			// add engine parts
			for (int PICK_IND7 = 0, PICK_NUM7 = Random.Range (15, 30); PICK_IND7 < PICK_NUM7; PICK_IND7++) {
				// The count is drawn once when the loop starts: 15 to 29 gears, placed at x 50–899
				// and z 80–949 at height 80.
				GameObject PICK_TEMP7 = Instantiate (GEAR_OBJ, new Vector3 (Random.Range (50, 900), 80, Random.Range (80, 950)), transform.rotation);
			}
			// Random.Range(2, 3) with integer bounds returns 2, so two of each XP pickup are
			// spawned.
			for (int PICK_IND8 = 0; PICK_IND8 < Random.Range (2, 3); PICK_IND8++) {
				GameObject PICK_TEMP8 = Instantiate (XP_OBJ, new Vector3 (Random.Range (50, 900), 80, Random.Range (80, 950)), transform.rotation);
			}

			for (int PICK_IND9 = 0; PICK_IND9 < Random.Range (2, 3); PICK_IND9++) {
				GameObject PICK_TEMP9 = Instantiate (XP_OBJ2, new Vector3 (Random.Range (50, 900), 80, Random.Range (80, 950)), transform.rotation);
			}

			//LEVELSYSTEM
			ROAD_INFO = ES2.Load<int> ("ROAD_INFO");

			// Below level 10 the closed-road notice is queued once and the flag saved; at level 10
			// or more with the flag set, the open-road notice is queued and the flag cleared.
			// CLOSE_NEWLEVEL repeats the second test after a level-up.
			if (PLAYER_LEVEL < 10 & ROAD_INFO == 0) {
				StartCoroutine (ROAD_CLOSED_ ());
				ES2.Save<int> (1, "ROAD_INFO");
			}


			if (PLAYER_LEVEL >= 10 & ROAD_INFO == 1) {
				StartCoroutine (ROAD_OPEN_ ());
				ES2.Save<int> (0, "ROAD_INFO");
				ROAD_INFO = 0;
			}

			//LEVELSYSTEM

			//LETTER

			LETTER();
			//LETTER

			//TUTORIAL
			if (ES2.Load<int> ("TUTORIAL_12") == 0 && START_RACE_FROM_MENU == false & IN_RACE == false) {
				// Each tutorial needs the previous step's key saved as 1 and its own key still 0,
				// so with normal progress at most one is queued per session, in the order 1, 3, 4,
				// 5, 6, each appearing 45 seconds later. Tutorial 2 is started separately by
				// SHOW_TUT.
				StartCoroutine (SHOW_TUTORIAL_1 ());
			}

			if (ES2.Load<int> ("TUTORIAL_14") == 0 & ES2.Load<int> ("TUTORIAL_12") == 1 && START_RACE_FROM_MENU == false & IN_RACE == false) {
				StartCoroutine (SHOW_TUTORIAL_3 ());
			}

			if (ES2.Load<int> ("TUTORIAL_15") == 0 & ES2.Load<int> ("TUTORIAL_14") == 1 && START_RACE_FROM_MENU == false & IN_RACE == false) {
				StartCoroutine (SHOW_TUTORIAL_4 ());
			}


			if (ES2.Load<int> ("TUTORIAL_16") == 0 & ES2.Load<int> ("TUTORIAL_15") == 1 && START_RACE_FROM_MENU == false & IN_RACE == false) {
				StartCoroutine (SHOW_TUTORIAL_5 ());
			}

			if (ES2.Load<int> ("TUTORIAL_21") == 0 & ES2.Load<int> ("TUTORIAL_16") == 1 && START_RACE_FROM_MENU == false & IN_RACE == false) {
				StartCoroutine (SHOW_TUTORIAL_6 ());
			}



		}

		// Time.timeScale is global and pausing or the missions panel sets it to 0, so it is
		// restored here for the new scene.
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Keyboard;

		// A race started from the menu begins with the camera blur enabled.
		if (START_RACE_FROM_MENU) {
			Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = true;
		}

	}
	//*************** AWAKE END

	public void CLOSE_MISSION()
	{
		// Clearing IN_MISSION_POINT stops Update from reopening the panel on the next frame.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		MISSION_UI.SetActive (false);
		IN_MISSION_POINT = false;
	}

	public void ACCEPT_MISSION()
	{
		// IN_MISSION keeps Update from reopening the panel while the mission started on
		// MISSION_MANAGER runs.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		MISSION_UI.SetActive (false);
		IN_MISSION_POINT = false;
		IN_MISSION = true;
		this.gameObject.GetComponent<MISSION_MANAGER> ().START_MISSION ();
	}

	//*************** UPDATE
	void Update()
	{
		// The ads timer in MENU_MANAGER counts down at half game speed, so a value of 40 lasts 80
		// seconds; near 0 it snaps to exactly 0, the value the handlers here test before setting
		// it again.
		if (MENU_MANAGER.APPODEAL_ADS_TIMER > 0) {
			MENU_MANAGER.APPODEAL_ADS_TIMER -= Time.deltaTime / 2;
			if (MENU_MANAGER.APPODEAL_ADS_TIMER < 0.1) {
				MENU_MANAGER.APPODEAL_ADS_TIMER = 0;
			}
		}

		// While the car stands at a mission point with no mission running, the panel is reopened
		// on any frame it is closed.
		if (IN_MISSION_POINT == true & MISSION_UI.activeInHierarchy == false & IN_MISSION == false) {
			MISSION_UI.SetActive (true);
		}

		if (CHECK_COIN) {
			// Adds the coins batched since the last flush to the lifetime total, then moves a
			// COLLECT_COINS mission 1 one step per flag, not per coin, while below target;
			// reaching the target exactly queues the part-complete banner. Example: target 50,
			// count 49 becomes 50 and DTAST_COMPELTE is set.
			ES2.Save<int> (ES2.Load<int> ("ALL_MONEY") + ADD_COINS, "ALL_MONEY");
			ADD_COINS = 0;
			if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_COINS" & ES2.Load<int> ("DAILY_MISSION_1") < ES2.Load<int> ("DAILY_MISSION_1_NEED")) {
				ES2.Save<int> (ES2.Load<int> ("DAILY_MISSION_1") + 1, "DAILY_MISSION_1");
				if (ES2.Load<int> ("DAILY_MISSION_1") == ES2.Load<int> ("DAILY_MISSION_1_NEED")) {

					DTAST_COMPELTE = true;
				}
			}
			CHECK_COIN = false;
		}

		if (CHECK_SEED) {

			if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_SEEDS" & ES2.Load<int> ("DAILY_MISSION_1") < ES2.Load<int> ("DAILY_MISSION_1_NEED")) {
				ES2.Save<int> (ES2.Load<int> ("DAILY_MISSION_1") + 1, "DAILY_MISSION_1");
				if (ES2.Load<int> ("DAILY_MISSION_1") == ES2.Load<int> ("DAILY_MISSION_1_NEED")) {

					DTAST_COMPELTE = true;
				}
			}
			CHECK_SEED = false;
		}

		if (CHECK_DRIFT) {

			// Same pattern for mission 3 with drift, air and destroy completions; the below-target
			// test keeps the count from passing the target.
			if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_DRIFT" & ES2.Load<int> ("DAILY_MISSION_3") < ES2.Load<int> ("DAILY_MISSION_3_NEED")) {
				ES2.Save<int> (ES2.Load<int> ("DAILY_MISSION_3") + 1, "DAILY_MISSION_3");
				if (ES2.Load<int> ("DAILY_MISSION_3") == ES2.Load<int> ("DAILY_MISSION_3_NEED")) {

					DTAST_COMPELTE = true;
				}
			}
			CHECK_DRIFT = false;
		}

		if (CHECK_AIR) {

			if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_AIR" & ES2.Load<int> ("DAILY_MISSION_3") < ES2.Load<int> ("DAILY_MISSION_3_NEED")) {
				ES2.Save<int> (ES2.Load<int> ("DAILY_MISSION_3") + 1, "DAILY_MISSION_3");
				if (ES2.Load<int> ("DAILY_MISSION_3") == ES2.Load<int> ("DAILY_MISSION_3_NEED")) {

					DTAST_COMPELTE = true;
				}
			}
			CHECK_AIR = false;
		}

		if (CHECK_DESTROY) {

			if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_DESTROY" & ES2.Load<int> ("DAILY_MISSION_3") < ES2.Load<int> ("DAILY_MISSION_3_NEED")) {
				ES2.Save<int> (ES2.Load<int> ("DAILY_MISSION_3") + 1, "DAILY_MISSION_3");
				if (ES2.Load<int> ("DAILY_MISSION_3") == ES2.Load<int> ("DAILY_MISSION_3_NEED")) {

					DTAST_COMPELTE = true;
				}
			}
			CHECK_DESTROY = false;
		}

		// Escape opens the pause menu except while RACE_MANAGER.START_RACE is set.
		if (Input.GetKeyUp (KeyCode.Escape) & RACE_MANAGER.START_RACE == false) {
			PAUSE ();
		}




		// Rolls the camera 5 degrees per frame while its z angle is under 180 and snaps it level
		// when the timer ends; a timer of 2 lasts 0.5 seconds.
		if (DEVIL_TIMER > 0) {

			DEVIL_TIMER -= Time.deltaTime * 4;

			if (Camera.main.transform.rotation.eulerAngles.z < 180) {
				Camera.main.transform.Rotate (0, 0, 5, Space.Self);
			}

			if (DEVIL_TIMER < 0.01f) {
				DEVIL_TIMER = 0;
				Camera.main.transform.localRotation = Quaternion.Euler (0, 0, 0);
			}
		}



		if (IN_HOUSE_POINT) {
			// IN_HOUSE_POINT is a one-shot request: on the frame it is seen, the buy panel opens
			// for an unowned house, or the award panel for an owned one in its available or
			// not-available state, and the flag is cleared.
			Camera.main.GetComponent<ScreenFader> ().enabled = false;
			Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = true;
			if (HOUSE_TRIGGER.HOUSE_BUYED == false) {
				HOUSE_BUY_UI.SetActive (true);
				HOUSE_BUY_NAME.text = HOUSE_TRIGGER.NAME_;
				HOUSE_BUY_COST.text = "" + HOUSE_TRIGGER.COST_;
				// Both panels show a twentieth of the price by integer division: a house costing
				// 5000 shows 250.
				HOUSE_BUY_PERCENT.text = "" + HOUSE_TRIGGER.COST_ / 20;
				// Buying is allowed only when the price is strictly below the player's money, so
				// the balance after purchase stays above 0.
				if (HOUSE_TRIGGER.COST_ < PLAYER_MONEY) {
					HOUSE_BUY_BUTTON.interactable = true;
				} else {
					HOUSE_BUY_BUTTON.interactable = false;
				}
			} else {
				if (HOUSE_TRIGGER.GET_AWARD) {
					HOUSE_AWARD_UI.SetActive (true);
					HOUSE_AWARD_AVAIBLE.SetActive (true);
					HOUSE_AWARD_NOT_AVAIBLE.SetActive (false);
					HOUSE_AWARD_COST.text = "+ " + (HOUSE_TRIGGER.COST_ / 20);
				} else {
					HOUSE_AWARD_UI.SetActive (true);
					HOUSE_AWARD_AVAIBLE.SetActive (false);
					HOUSE_AWARD_NOT_AVAIBLE.SetActive (true);
				}
			}
			// Stays set while a house panel is open; GET_HOUSE_AWARD, CLOSE_HOUSE_AWARD and
			// CLOSE_HOUSE_BUY set it back to false.
			COP_MANAGER.PASSENGER_COMPLETE = true;
			IN_HOUSE_POINT = false;
		}

		if (DTAST_COMPELTE) {
			// One banner coroutine per request; clearing the flag keeps it from starting again
			// next frame.
			StartCoroutine (SHOW_TASK_COMPLETE ());
			DTAST_COMPELTE = false;
		}

		if (CHECK_LETTER) {
			// A found letter adds one to the saved LETTERS count, reshows the word banner and lets
			// LETTER rebuild the coloured word, which also opens the award panel once every letter
			// is found.
			SHOW_WORD = false;
			ES2.Save<int> (ES2.Load<int> ("LETTERS") + 1, "LETTERS");
			WORD_OF_DAY_UI.SetActive (true);
			SHOW_WORD_TODAY = false;
			LETTER ();
			CHECK_LETTER = false;
		}

		// The CHECK_* flags these methods raise are handled at the top of the next Update; an
		// early return inside PLAYER_EVENTS skips only the rest of that method.
		PLAYER_EVENTS ();
		PICKUP ();
		UI ();
		FX ();

		if (RND_POS) {
			// Respawn on the current map's start list.
			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				SET_RANDROM_POSITION ();
			} else {
				SET_RANDROM_POSITION2 ();
			}
			RND_POS = false;
		}

		// Once xp_timer exceeds 10, CHECK_XP runs every frame; during the first 10 seconds the
		// block below shows the saved level and progress instead.
		if (xp_timer > 10) {
			CHECK_XP ();
		}


		if (xp_timer < 10) {
			xp_timer += Time.deltaTime;
			// A race point, traffic mode or the radio ends the start-of-session display at once;
			// otherwise it is shown for 9 seconds. Either way xp_timer becomes 999, so this block
			// does not run again until CLOSE_NEWLEVEL resets it to 0.
			if (IN_RACE_POINT != 0 || TRAFFIC_MANAGER.TRAFFIC_MODE || RADIO_UI.activeInHierarchy == true) {
				XP_UI.SetActive (false);
				xp_timer = 999;
			} else {
				if (XP_UI.activeInHierarchy == false) {
					CURRENT_XP_IMG.fillAmount = ES2.Load<float> ("PLAYER_LEVEL_PROGRESS");
					if (MENU_MANAGER.LANGUAGE == 1) {
						CURRENT_XP_TXT.text = ES2.Load<int> ("PLAYER_LEVEL") + " ур";
					} else {
						CURRENT_XP_TXT.text = ES2.Load<int> ("PLAYER_LEVEL") + " lv";
					}
					XP_UI.SetActive (true);
					XP_UI.GetComponent<AudioSource> ().Stop ();
				}

				if (xp_timer > 9) {
					XP_UI.SetActive (false);
					xp_timer = 999;
				}
			}
		}

	}
	//*************** UPDATE END



	//TUTORIAL

	public void SHOW_TUT()
	{
		// Tutorial 2 is started by this handler rather than from Awake, and waits 10 seconds.
		StartCoroutine (SHOW_TUTORIAL_2 ());
	}

	public void CLOSE_TUT_1()
	{
		// Each close handler saves its tutorial key as 1, which unlocks the next step's test in
		// Awake in a later session, and clears the TAXI_MANAGER.PASSENGER_FAIL flag its popup set.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_12");
		TUTORIAL_1.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}

	public void CLOSE_TUT_2()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_13");
		TUTORIAL_2.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}


	public void CLOSE_TUT_3()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_14");
		TUTORIAL_3.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}


	public void CLOSE_TUT_4()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_15");
		TUTORIAL_4.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}

	public void CLOSE_TUT_5()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_16");
		TUTORIAL_5.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}

	public void CLOSE_TUT_6()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ES2.Save<int> (1, "TUTORIAL_21");
		TUTORIAL_6.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}

	IEnumerator SHOW_TUTORIAL_1()
	{
		// WaitForSecondsRealtime keeps counting while Time.timeScale is 0. If traffic mode or a
		// race is active when the wait ends, the popup is skipped and its key stays 0, so Awake
		// queues it again next session.
		yield return new WaitForSecondsRealtime (45);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_1.SetActive (true);
		}
	}

	IEnumerator SHOW_TUTORIAL_2()
	{
		yield return new WaitForSecondsRealtime (10);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_2.SetActive (true);
		}
	}

	IEnumerator SHOW_TUTORIAL_3()
	{
		yield return new WaitForSecondsRealtime (45);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_3.SetActive (true);
		}
	}

	IEnumerator SHOW_TUTORIAL_4()
	{
		yield return new WaitForSecondsRealtime (45);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_4.SetActive (true);
		}
	}

	IEnumerator SHOW_TUTORIAL_5()
	{
		yield return new WaitForSecondsRealtime (45);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_5.SetActive (true);
		}
	}

	IEnumerator SHOW_TUTORIAL_6()
	{
		yield return new WaitForSecondsRealtime (45);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false & IN_RACE == false) {
			TAXI_MANAGER.PASSENGER_FAIL = true;
			TUTORIAL_6.SetActive (true);
		}
	}


	// TUTORIAL

	// HOUSE

	public void GET_HOUSE_AWARD()
	{
		// Pays a twentieth of the house price, saves the day of the month as the house's
		// collection day and sets HOUSE_TRIGGER.CHECK; if the ads timer is 0 it is set to 40.
		AudioSource.PlayClipAtPoint (AWARD_SND, Camera.main.transform.position);
		HOUSE_AWARD_UI.SetActive (false);
		HOUSE_AWARD_NOT_AVAIBLE.SetActive (false);
		HOUSE_AWARD_AVAIBLE.SetActive (false);
		COP_MANAGER.PASSENGER_COMPLETE = false;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = false;
		PLAYER_MONEY += HOUSE_TRIGGER.COST_ / 20;
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
		// Only the day of the month, 1 to 31, is stored.
		ES2.Save<int> (System.DateTime.Now.Day, "HOUSE_"+HOUSE_TRIGGER.ID_+"_TIME");
		HOUSE_TRIGGER.CHECK = true;
		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			int rr = Random.Range (0, 4);
			MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
		}
	}

	public void CLOSE_HOUSE_AWARD()
	{

		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		HOUSE_AWARD_UI.SetActive (false);
		HOUSE_AWARD_NOT_AVAIBLE.SetActive (false);
		HOUSE_AWARD_AVAIBLE.SetActive (false);
		COP_MANAGER.PASSENGER_COMPLETE = false;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = false;
	}


	public void ACCEPT_HOUSE_BUY()
	{
		// Deducts the price, marks the house owned under "HOUSE_" plus its ID and stamps today's
		// day; the award panel then opens in its not-available state.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		HOUSE_BUY_UI.SetActive (false);
		HOUSE_AWARD_UI.SetActive (true);
		HOUSE_AWARD_NOT_AVAIBLE.SetActive (true);
		HOUSE_AWARD_AVAIBLE.SetActive (false);
		PLAYER_MONEY -= HOUSE_TRIGGER.COST_;
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
		ES2.Save<int> (1, "HOUSE_"+HOUSE_TRIGGER.ID_);
		ES2.Save<int> (System.DateTime.Now.Day, "HOUSE_"+HOUSE_TRIGGER.ID_+"_TIME");
	}

	public void CLOSE_HOUSE_BUY()
	{
		// Closing the buy panel also removes the blur and clears the panel flag set in Update.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = false;
		HOUSE_BUY_UI.SetActive (false);
		COP_MANAGER.PASSENGER_COMPLETE = false;
	}

	// HOUSE

	public void CLOSE_COMPLETE_TASK()
	{
		// Pays the daily reward shown by SHOW_TASK_COMPLETE, 50 at level 0 and 100 per level
		// otherwise (level 7 earns 700), and counts one more completed day in DAY_ALL.
		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
		}

		COP_MANAGER.PASSENGER_COMPLETE = false;
		if (PLAYER_LEVEL == 0) {
			PLAYER_MONEY +=  50;
		} else {
			PLAYER_MONEY += PLAYER_LEVEL * 100;
		}
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
		ES2.Save<int> (ES2.Load<int> ("DAY_ALL") + 1, "DAY_ALL");
		DAILY_COMPLETE.SetActive (false);
	}

	IEnumerator ROAD_CLOSED_()
	{
		// Road notices wait 13 real seconds; PASSENGER_FAIL is set while shown and CLOSE_ROAD
		// clears it. For LANGUAGE 1 the Russian overlay is shown as well.
		yield return new WaitForSecondsRealtime (13);
		TAXI_MANAGER.PASSENGER_FAIL = true;

		ROAD_CLOSED_ui.SetActive (true);

		if (MENU_MANAGER.LANGUAGE == 1) {
			ROAD_CLOSED_ui_RUS.SetActive (true);
		}
	}

	IEnumerator ROAD_OPEN_()
	{
		yield return new WaitForSecondsRealtime (13);
		TAXI_MANAGER.PASSENGER_FAIL = true;
		ROAD_OPEN_ui.SetActive (true);
		if (MENU_MANAGER.LANGUAGE == 1) {
			ROAD_OPEN_ui_RUS.SetActive (true);
		}
	}

	IEnumerator SHOW_TASK_COMPLETE()
	{
		// Shows the part-complete banner for 3 real seconds after refreshing the mission texts;
		// then, if all three counts have reached their targets and the day is not yet marked,
		// DAILY_MISSION is saved as COMPLETE before the reward panel opens, so the reward is
		// offered once per day.
		DPART_COMPLETE.SetActive (true);
		DISPLAY_MISSION_TXT ();
		yield return new WaitForSecondsRealtime (3);
		DPART_COMPLETE.SetActive (false);
		if (ES2.Load<int> ("DAILY_MISSION_1") >= ES2.Load<int> ("DAILY_MISSION_1_NEED") & ES2.Load<int> ("DAILY_MISSION_2") >= ES2.Load<int> ("DAILY_MISSION_2_NEED") & ES2.Load<int> ("DAILY_MISSION_3") >= ES2.Load<int> ("DAILY_MISSION_3_NEED") && ES2.Load<string>("DAILY_MISSION") != "COMPLETE") {
			ES2.Save<string> ("COMPLETE", "DAILY_MISSION");
			DAILY_COMPLETE.SetActive (true);
			COP_MANAGER.PASSENGER_COMPLETE = true;
			if (PLAYER_LEVEL == 0) {
				DAILY_COMPLETE_AWARD.text = "+ " +  50;
			} else {
				DAILY_COMPLETE_AWARD.text = "+ " + PLAYER_LEVEL * 100;
			}
		}
	}

	public void CHECK_DAILY_MISSIONS()
	{
		// Handles three cases: missions already completed today show as full; a new day resets
		// every count and target and rolls new missions; otherwise today's missions are redrawn
		// from their saved progress.
		COMPLETE_1_MISSION.SetActive (false);
		COMPLETE_2_MISSION.SetActive (false);
		COMPLETE_3_MISSION.SetActive (false);
		int day_ = ES2.Load<int> ("DAILY_MISSION_DAY");
		// A day is identified by the day of the month alone, compared with DAILY_MISSION_DAY.
		if (ES2.Load<string> ("DAILY_MISSION") == "COMPLETE" & day_ == System.DateTime.Now.Day) {
			DM_1_IMG.color = new Color (1, 1, 1, 1);
			DM_2_IMG.color = new Color (1, 1, 1, 1);
			DM_3_IMG.color = new Color (1, 1, 1, 1);
			DM_1_IMG_FILL.fillAmount = 1;
			DM_2_IMG_FILL.fillAmount = 1;
			DM_3_IMG_FILL.fillAmount = 1;
			DM_1_CMP.SetActive (true);
			DM_2_CMP.SetActive (true);
			DM_3_CMP.SetActive (true);
			DM_AWARD.text = "0";
			DISPLAY_MISSION_TXT ();
		} else {
			DM_1_IMG_FILL.fillAmount = 0;
			DM_2_IMG_FILL.fillAmount = 0;
			DM_3_IMG_FILL.fillAmount = 0;
			DM_1_IMG.color = new Color (0, 0, 0, 0.5f);
			DM_2_IMG.color = new Color (0, 0, 0, 0.5f);
			DM_3_IMG.color = new Color (0, 0, 0, 0.5f);
			DM_1_CMP.SetActive (false);
			DM_2_CMP.SetActive (false);
			DM_3_CMP.SetActive (false);
			// Everything is reset before rolling, so the previous day's progress, targets and
			// COMPLETE mark do not carry over.
			if (day_ != System.DateTime.Now.Day) {
				ES2.Save<int> (System.DateTime.Now.Day, "DAILY_MISSION_DAY");
				ES2.Save<int> (0, "DAILY_MISSION_1");
				ES2.Save<int> (0, "DAILY_MISSION_1_NEED");
				ES2.Save<int> (0, "DAILY_MISSION_2");
				ES2.Save<int> (0, "DAILY_MISSION_2_NEED");
				ES2.Save<int> (0, "DAILY_MISSION_3");
				ES2.Save<int> (0, "DAILY_MISSION_3_NEED");
				ES2.Save<string> ("", "DAILY_MISSION");
				COMPLETE_1_MISSION.SetActive (false);
				COMPLETE_2_MISSION.SetActive (false);
				COMPLETE_3_MISSION.SetActive (false);
				// Random.Range with integer bounds excludes the upper bound, so MISSION1_TYPE is 0 to 3 and
				// the coin target is 50 to 199.
				int MISSION1_TYPE = Random.Range (0, 4);
				if (MISSION1_TYPE == 0) {
					ES2.Save<string> ("COLLECT_COINS", "DAILY_MISSION_1_TYPE");
					ES2.Save<int> (Random.Range (50, 200), "DAILY_MISSION_1_NEED");
				}
				if (MISSION1_TYPE == 1) {
					ES2.Save<string> ("COLLECT_DETAILS", "DAILY_MISSION_1_TYPE");
					ES2.Save<int> (Random.Range (10, 20), "DAILY_MISSION_1_NEED");
				}
				if (MISSION1_TYPE == 2) {
					ES2.Save<string> ("COLLECT_SEEDS", "DAILY_MISSION_1_TYPE");
					ES2.Save<int> (Random.Range (10, 20), "DAILY_MISSION_1_NEED");
				}
				if (MISSION1_TYPE == 3) {
					ES2.Save<string> ("COLLECT_WORDS", "DAILY_MISSION_1_TYPE");
					ES2.Save<int> (1, "DAILY_MISSION_1_NEED");
				}
					
				// Job missions depend on car and licence. Cars below 2 reroll a medic roll into
				// races or taxi; cars below 4 reroll a cop roll into races or taxi (cars 0–1) or
				// races, taxi or medic (cars 2–3). A job without its saved licence falls back to
				// races. Example: car 1 rolls 3, rerolls to 1, and without TAXI_LICENSE becomes
				// WIN_RACES.
				int MISSION2_TYPE = Random.Range (0, 4);

				if (SELECTED_CAR < 2 & MISSION2_TYPE == 2) {
					MISSION2_TYPE = Random.Range (0, 2);
				}

				if (SELECTED_CAR < 4 & MISSION2_TYPE == 3) {
					MISSION2_TYPE = Random.Range (0, SELECTED_CAR < 2 ? 2 : 3);
				}

				if (MISSION2_TYPE == 1 & ES2.Load<int> ("TAXI_LICENSE") == 0) {
					MISSION2_TYPE = 0;
				}

				if (MISSION2_TYPE == 2 & ES2.Load<int> ("MEDIC_LICENSE") == 0) {
					MISSION2_TYPE = 0;
				}

				if (MISSION2_TYPE == 3 & ES2.Load<int> ("COP_LICENSE") == 0) {
					MISSION2_TYPE = 0;
				}

				// Targets, with exclusive upper bounds: races 2–4, taxi 4–7, medic 3–7, cop 3–5.
				if (MISSION2_TYPE == 0) {
					ES2.Save<string> ("WIN_RACES", "DAILY_MISSION_2_TYPE");
					ES2.Save<int> (Random.Range (2, 5), "DAILY_MISSION_2_NEED");

				}
				if (MISSION2_TYPE == 1) {
					ES2.Save<string> ("WIN_TAXI_JOB", "DAILY_MISSION_2_TYPE");
					ES2.Save<int> (Random.Range (4, 8), "DAILY_MISSION_2_NEED");
				}
				if (MISSION2_TYPE == 2) {
					ES2.Save<string> ("WIN_MEDIC_JOB", "DAILY_MISSION_2_TYPE");
					ES2.Save<int> (Random.Range (3, 8), "DAILY_MISSION_2_NEED");
				}

				if (MISSION2_TYPE == 3) {
					ES2.Save<string> ("WIN_COP_JOB", "DAILY_MISSION_2_TYPE");
					ES2.Save<int> (Random.Range (3, 6), "DAILY_MISSION_2_NEED");
				}

				// Mission 3 picks air, drift or destroy, each needing 1 or 2 completed meters.
				int MISSION3_TYPE = Random.Range (0, 3);
				if (MISSION3_TYPE == 0) {
					ES2.Save<string> ("COMPLETE_X_AIR", "DAILY_MISSION_3_TYPE");
					ES2.Save<int> (Random.Range (1, 3), "DAILY_MISSION_3_NEED");
				}
				if (MISSION3_TYPE == 1) {
					ES2.Save<string> ("COMPLETE_X_DRIFT", "DAILY_MISSION_3_TYPE");
					ES2.Save<int> (Random.Range (1, 3), "DAILY_MISSION_3_NEED");
				}

				if (MISSION3_TYPE == 2) {
					ES2.Save<string> ("COMPLETE_X_DESTROY", "DAILY_MISSION_3_TYPE");
					ES2.Save<int> (Random.Range (1, 3), "DAILY_MISSION_3_NEED");
				}

				DISPLAY_MISSION_TXT ();
				DISPLAY_MISSION_TXT ();
				DISPLAY_MISSION_TXT ();
				if (PLAYER_LEVEL == 0) {
					DM_AWARD.text = "" + 50;
				} else {
					// The panel shows level times 100, what CLOSE_COMPLETE_TASK pays.
					DM_AWARD.text = "" + PLAYER_LEVEL * 100;
				}
			} else {
				DISPLAY_MISSION_TXT ();
				if (PLAYER_LEVEL == 0) {
					DM_AWARD.text = "" + 50;
				} else {
					DM_AWARD.text = "" + PLAYER_LEVEL * 100;
				}
			}
		}
	}

	void DISPLAY_MISSION_TXT()
	{


		// Each slot's text follows its saved type and the language (0 English, otherwise Russian);
		// the fill is progress over target, and a full fill also turns on the slot's tick and the
		// matching COMPLETE_n_MISSION marker.
		if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_COINS") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_1_TXT.text = "COLLECT " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " COINS";
			} else {
				DM_1_TXT.text = "СОБРАТЬ " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " МОНЕТ";
			}
			// Float division: 30 of 120 coins fills a quarter. Image.fillAmount is clamped to 0–1,
			// so a reached target reads exactly 1.
			DM_1_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_1") / ES2.Load<int> ("DAILY_MISSION_1_NEED");
			if (DM_1_IMG_FILL.fillAmount >= 1) {
				DM_1_CMP.SetActive (true);
				COMPLETE_1_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_DETAILS") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_1_TXT.text = "COLLECT " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " GEARS";
			} else {
				DM_1_TXT.text = "СОБРАТЬ " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " ДЕТАЛЕЙ";
			}
			DM_1_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_1") / ES2.Load<int> ("DAILY_MISSION_1_NEED");
			if (DM_1_IMG_FILL.fillAmount >= 1) {
				DM_1_CMP.SetActive (true);
				COMPLETE_1_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_SEEDS") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_1_TXT.text = "COLLECT " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " SEEDS";
			} else {
				DM_1_TXT.text = "СОБРАТЬ " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " СЕМЯН";
			}
			DM_1_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_1") / ES2.Load<int> ("DAILY_MISSION_1_NEED");
			if (DM_1_IMG_FILL.fillAmount >= 1) {
				DM_1_CMP.SetActive (true);
				COMPLETE_1_MISSION.SetActive (true);
			}
		}

		if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_WORDS") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_1_TXT.text = "COLLECT " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " WORD";
			} else {
				DM_1_TXT.text = "СОБРАТЬ " + ES2.Load<int> ("DAILY_MISSION_1_NEED") + " СЛОВО";
			}
			// The word mission is all or nothing: the bar is set full once the count is 1 and
			// otherwise keeps its previous fill.
			if (ES2.Load<int> ("DAILY_MISSION_1") == 1) {
				DM_1_IMG_FILL.fillAmount = 1;
			}
			if (DM_1_IMG_FILL.fillAmount >= 1) {
				DM_1_CMP.SetActive (true);
				COMPLETE_1_MISSION.SetActive (true);
			}
		}



		if (ES2.Load<string> ("DAILY_MISSION_2_TYPE") == "WIN_RACES") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_2_TXT.text = "WIN " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + " RACES";
			} else {
				DM_2_TXT.text = "ВЫИГРАТЬ " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + " гонки";

			}
			DM_2_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_2") / ES2.Load<int> ("DAILY_MISSION_2_NEED");
			if (DM_2_IMG_FILL.fillAmount >= 1) {
				DM_2_CMP.SetActive (true);
				COMPLETE_2_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_2_TYPE") == "WIN_TAXI_JOB") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_2_TXT.text = "COMPLETE TAXI " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + " JOB";
			} else {
				DM_2_TXT.text = "Выполнить " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + "работ такси";
			}
			DM_2_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_2") / ES2.Load<int> ("DAILY_MISSION_2_NEED");
			if (DM_2_IMG_FILL.fillAmount >= 1) {
				DM_2_CMP.SetActive (true);
				COMPLETE_2_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_2_TYPE") == "WIN_MEDIC_JOB") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_2_TXT.text = "COMPLETE MEDIC " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + " JOB";
			} else {
				DM_2_TXT.text = "ВЫполнить " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + "работ медика";
			}
			DM_2_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_2") / ES2.Load<int> ("DAILY_MISSION_2_NEED");
			if (DM_2_IMG_FILL.fillAmount >= 1) {
				DM_2_CMP.SetActive (true);
				COMPLETE_2_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_2_TYPE") == "WIN_COP_JOB") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_2_TXT.text = "COMPLETE COP " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + " JOB";
			} else {
				DM_2_TXT.text = "ВЫполнить " + ES2.Load<int> ("DAILY_MISSION_2_NEED") + "работ копа";
			}
			DM_2_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_2") / ES2.Load<int> ("DAILY_MISSION_2_NEED");
			if (DM_2_IMG_FILL.fillAmount >= 1) {
				DM_2_CMP.SetActive (true);
				COMPLETE_2_MISSION.SetActive (true);
			}
		}
		if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_AIR") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_3_TXT.text = "FILL " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " AIRTIME LINES";
			} else {
				// Targets are 1 or 2, so the first form covers 1 and the second covers 2.
				if (ES2.Load<int> ("DAILY_MISSION_3_NEED") < 2) {
					DM_3_TXT.text = "Время в воздухе " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раз";
				} else {
					DM_3_TXT.text = "Время в воздухе " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раза";
				}
			}
			DM_3_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_3") / ES2.Load<int> ("DAILY_MISSION_3_NEED");
			if (DM_3_IMG_FILL.fillAmount >= 1) {
				DM_3_CMP.SetActive (true);
				COMPLETE_3_MISSION.SetActive (true);
			}
		}




		if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_DRIFT") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_3_TXT.text = "FILL " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " DRIFTTIME LINES";
			} else {
				if (ES2.Load<int> ("DAILY_MISSION_3_NEED") < 2) {
					DM_3_TXT.text = "Время дрифта " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раз";
				} else {
					DM_3_TXT.text = "Время дрифта " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раза";
				}
			}
			DM_3_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_3") / ES2.Load<int> ("DAILY_MISSION_3_NEED");
			if (DM_3_IMG_FILL.fillAmount >= 1) {
				DM_3_CMP.SetActive (true);
				COMPLETE_3_MISSION.SetActive (true);
			}
		}

		if (ES2.Load<string> ("DAILY_MISSION_3_TYPE") == "COMPLETE_X_DESTROY") {
			if (MENU_MANAGER.LANGUAGE == 0) {
				DM_3_TXT.text = "FILL " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " DESTROYTIME LINES";
			} else {
				if (ES2.Load<int> ("DAILY_MISSION_3_NEED") < 2) {
					DM_3_TXT.text = "Время разрушений " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раз";
				} else {
					DM_3_TXT.text = "Время разрушений " + ES2.Load<int> ("DAILY_MISSION_3_NEED") + " раза";
				}
			}
			DM_3_IMG_FILL.fillAmount = (float)ES2.Load<int> ("DAILY_MISSION_3") / ES2.Load<int> ("DAILY_MISSION_3_NEED");
			if (DM_3_IMG_FILL.fillAmount >= 1) {
				DM_3_CMP.SetActive (true);
				COMPLETE_3_MISSION.SetActive (true);
			}
		}
	}


	//DAILY_MISSIONS
	public void OPEN_DAILY_MISSIONS()
	{
		// Freezes the game, silences audio and blurs the camera while the missions panel is open;
		// the tracked volume is zeroed with the listener so the two stay equal.
		CHECK_DAILY_MISSIONS ();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		AUDIOLISTENER_volume = 0;
		Camera.main.GetComponent<ScreenFader> ().enabled = false;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = true;
		WORD_OF_DAY_UI.SetActive (false);
		XP_UI.SetActive (false);
		DAILY_MISSIONS.SetActive (true);
	}


	//DAILY_MISSIONS

	public void CLOSE_DAILY_MISSIONS()
	{
		// Restores time and sets the volume straight to MAIN_VOLUME instead of fading it in.
		Time.timeScale = 1f;
		AUDIOLISTENER_volume = MAIN_VOLUME;
		AudioListener.volume = AUDIOLISTENER_volume;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = false;
		DAILY_MISSIONS.SetActive (false);
	}

	public void PLAYER_EVENTS()
	{
			// Rain cycle: a dry pause counts down, a 100-second spell starts, its first 70 seconds
			// wet the road, and from 30 seconds left (or after the spell ends) the road dries
			// until the cycle resets with a new pause.
			if (RAIN == 1) {

				if (RAIN_PAUSE > 0) {
					RAIN_PAUSE -= Time.deltaTime;
					if (RAIN_PAUSE < 0) {
						RAIN_PAUSE = 0;
					}
				}

				// A spell starts only when dry with both timers at 0; particles and sound begin
				// invisible and silent, and the road switches to the reflective shader with no
				// reflection yet.
				if (IN_RAIN == false & RAIN_PAUSE == 0 & RAIN_TIME == 0) {
					RAIN_TIME = 100;
					RAIN_COLOR = 0;
					RAIN_FX.SetActive (true);
					RAIN_FX.GetComponent<ParticleSystem> ().startColor = new Color (1, 1, 1, RAIN_COLOR);
					RAIN_FX.GetComponent<AudioSource> ().Play ();
					RAIN_FX.GetComponent<AudioSource> ().volume = 0;
					ROAD.shader = RAIN_SHADER;
					ROAD.SetTexture ("_Cube", CUBEMAP);
					ROAD.SetColor ("_Color", new Color (1, 1, 1, 1));
					ROAD.SetColor ("_ReflectColor", new Color (0, 0, 0, 0));
					R_ = 1;
					G_ = 1;
					B_ = 1;
					A_ = 0;
				}


				if (RAIN_TIME > 0) {
					RAIN_TIME -= Time.deltaTime;
					if (RAIN_TIME < 0) {
						RAIN_TIME = 0;
					}
				}

				// While more than 30 seconds remain, rain volume climbs 1/60 per second up to 0.8
				// (about 48 s) and particle alpha 1/300 per second up to 0.17 (about 51 s).
				if (RAIN_TIME > 30) {
					if (RAIN_FX.GetComponent<AudioSource> ().volume < 0.8) {
						RAIN_FX.GetComponent<AudioSource> ().volume += Time.deltaTime / 60;
					}
					if (RAIN_COLOR < 0.17f) {
						RAIN_COLOR += Time.deltaTime / 300;
						if (Time.frameCount % 5 == 0) {
							RAIN_FX.GetComponent<ParticleSystem> ().startColor = new Color (1, 1, 1, RAIN_COLOR);
						}
					}



					// The road darkens 1/120 per second until its red channel is 0.68 or less,
					// about 38 seconds; the material is written only every fifth frame, so this
					// test reads a value up to four frames old.
					if (ROAD.GetColor ("_Color").r > 0.68f) {
						R_ -= Time.deltaTime / 120;
						G_ -= Time.deltaTime / 120;
						B_ -= Time.deltaTime / 120;
						if (Time.frameCount % 5 == 0) {
							ROAD.SetColor ("_Color", new Color (R_, G_, B_, 1f));
						}
					}



					// Reflection starts once R_ falls below 0.8, after 24 seconds; REFLECT_LEVEL
					// passes 0.1 six seconds later, which sets IN_RAIN and drops the car's angular
					// drag to 0. Reflection alpha grows 1/150 per second and stops near 0.3.
					if (ROAD.GetColor ("_ReflectColor").a < 0.3f & R_ < 0.8f) {
						REFLECT_ALPHA += Time.deltaTime / 150;
						if (REFLECT_LEVEL < 0.2f) {
							REFLECT_LEVEL += Time.deltaTime / 60;
						}
						if (REFLECT_LEVEL > 0.1f & IN_RAIN == false) {
							IN_RAIN = true;
							PLAYER_.GetComponent<Rigidbody> ().angularDrag = 0;
						}
						if (Time.frameCount % 5 == 0) {
							ROAD.SetColor ("_ReflectColor", new Color (REFLECT_LEVEL, REFLECT_LEVEL, REFLECT_LEVEL, REFLECT_ALPHA));
						}
					}


				} else {

					// Drying runs only once the wet state was reached: volume falls 1/30 per
					// second, particles 1/80, and the tint rises 1/60 per second, so from 0.68 it
					// passes 0.98 after about 18 seconds.
					if (IN_RAIN == true) {
						if (RAIN_FX.GetComponent<AudioSource> ().volume > 0) {
							RAIN_FX.GetComponent<AudioSource> ().volume -= Time.deltaTime / 30;
						}

						if (RAIN_COLOR > 0) {
							RAIN_COLOR -= Time.deltaTime / 80;
							if (Time.frameCount % 5 == 0) {
								RAIN_FX.GetComponent<ParticleSystem> ().startColor = new Color (1, 1, 1, RAIN_COLOR);
							}
						}


						R_ += Time.deltaTime / 60;
						G_ += Time.deltaTime / 60;
						B_ += Time.deltaTime / 60;

						if (Time.frameCount % 5 == 0) {
							ROAD.SetColor ("_Color", new Color (R_, G_, B_, 1f));
							ROAD.SetColor ("_ReflectColor", new Color (REFLECT_LEVEL, REFLECT_LEVEL, REFLECT_LEVEL, REFLECT_ALPHA));
						}


						REFLECT_LEVEL -= Time.deltaTime / 100;
						REFLECT_ALPHA -= Time.deltaTime / 150;

						// Ends the cycle: next dry pause 450 to 599 seconds, dry shader and drag
						// restored. The return skips drift, air and destroy handling for this
						// frame.
						if (R_ > 0.98f) {
							IN_RAIN = false;
							RAIN_TIME = 0;
							RAIN_PAUSE = Random.Range (450, 600);
							RAIN_FX.SetActive (false);
							ROAD.shader = MOBILE_SHADER;
							PLAYER_.GetComponent<Rigidbody> ().angularDrag = 0.1f;
							return;
						}
					}
				}

			}

			//DRIFT
			if (IN_DRIFT == true) {
				// Drifting cancels any air combo, and air cancels drifting below, so only one of
				// the two combos is live.
				IN_AIR = false;
				AIR_UI.SetActive (false);
				AIR_COMPLETE_UI.SetActive (false);
				PLAYER_AIR_TIMER = 0;

				DRIFT_TICK_TIMER += Time.deltaTime;

				// The multiplier climbs by one every 0.1 seconds of drifting.
				if (DRIFT_TICK_TIMER > 0.1f) {
					PLAYER_DRIFT_X++;
					DRIFT_TICK_TIMER = 0;
				}
			
				// During the last 0.3 seconds of a combo's wind-down, drifting does not revive it:
				// this frame's tick is undone, IN_DRIFT is cleared and the rest of the method is
				// skipped.
				if (DRIFT_UI.activeInHierarchy == true) {
					if (PLAYER_DRIFT_TIMER < 0.3f) {
						PLAYER_DRIFT_X--;
						IN_DRIFT = false;
						return;
					}
				}

				// The combo appears once the multiplier passes 1, about 0.2 seconds into a drift,
				// and restarts counting at 1 with the panel at full scale.
				if (PLAYER_DRIFT_X > 1 & DRIFT_UI.activeInHierarchy == false) {
					DRIFT_UI.SetActive (true);
					DRIFT_UI.transform.localScale = new Vector3 (1, 1, 1);
					DRIFT_MULT.text = "X1";
					PLAYER_DRIFT_X = 1;
				}

				DRIFT_MULT.text = "X" + PLAYER_DRIFT_X;

				// Before the panel shows, the wind-down timer is held at 0.6, so a short drift is
				// dropped 0.5 seconds after it stops; once shown it is held at 3 and the meter
				// fills in 9 + PLAYER_DRIFT_LEVEL_X seconds, 10 seconds for the first meter of a
				// session.
				if (DRIFT_UI.activeInHierarchy == false) {
					PLAYER_DRIFT_TIMER = 0.6f;
				} else {
				
					DRIFT_FILL_TIME = 9 + PLAYER_DRIFT_LEVEL_X;
					PLAYER_DRIFT_LEVEL += Time.deltaTime / DRIFT_FILL_TIME;
					DRIFT_IMG_LV.fillAmount = PLAYER_DRIFT_LEVEL;
					PLAYER_DRIFT_TIMER = 3;

					if (PLAYER_DRIFT_LEVEL > 0.99f) {
						IN_DRIFT = false;
						// The step rises before the award is computed, so the first meter pays 100
						// coins, the next 150, and so on.
						PLAYER_DRIFT_LEVEL_X++;
						DRIFT_AWARD.text = "+ " + (PLAYER_DRIFT_LEVEL_X * 50);
						PLAYER_MONEY += PLAYER_DRIFT_LEVEL_X * 50;
						ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
						ES2.Save<int> (ES2.Load<int> ("ALL_EVENTS") + 1, "ALL_EVENTS");
					
						if (MENU_MANAGER.LANGUAGE == 1 && IN_RACE == false) {
							VOICE_OBJ.GetComponent<AudioSource> ().clip = VOICE_EVENT [Random.Range (0, VOICE_EVENT.Length)];
							VOICE_OBJ.GetComponent<AudioSource> ().Play ();
						}
					
						DRIFT_COMPLETE_UI.SetActive (true);
						DRIFT_UI.SetActive (false);
						// -100 keeps the completed combo from beating the record when the
						// wind-down ends, and the 4-second timer keeps DRIFT_COMPLETE_UI on
						// screen.
						PLAYER_DRIFT_X = -100;
						PLAYER_DRIFT_TIMER = 4;
						PLAYER_DRIFT_LEVEL = 0;
						CHECK_DRIFT = true;
					}
				}
			}


			// Wind-down after drifting stops: below 0.3 seconds the panel shrinks by 1 on x and y
			// each frame, and below 0.1 the combo ends, saving a new record if the multiplier
			// beats it and resetting the counters. Example: a combo of 37 over a record of 25
			// saves 37 and shows its banner for 4 seconds.
			if (PLAYER_DRIFT_TIMER > 0) {

				PLAYER_DRIFT_TIMER -= Time.deltaTime;

				if (PLAYER_DRIFT_TIMER < 0.3) {
					DRIFT_UI.transform.localScale -= Vector3.right;
					DRIFT_UI.transform.localScale -= Vector3.up;
				}

				if (PLAYER_DRIFT_TIMER < 0.1f) {
					DRIFT_COMPLETE_UI.SetActive (false);
					if (PLAYER_DRIFT_X > DRIFT_REC) {
						DRIFT_REC = (int)PLAYER_DRIFT_X;
						StartCoroutine (SHOW_DRIFT_REC ());
						DRIFT_REC_TXT.text = "x"+DRIFT_REC;
						ES2.Save<int> (DRIFT_REC, "DRIFT_REC");
					}
					PLAYER_DRIFT_X = 0;
					PLAYER_DRIFT_TIMER = 0;
					IN_DRIFT = false;
					DRIFT_UI.SetActive (false);
				}
			}

			//DRIFT

			//AIR
			if (IN_AIR == true) {
				// Air combos mirror drift, ticking every 0.2 seconds and cancelling any drift.
				IN_DRIFT = false;
				DRIFT_UI.SetActive (false);
				DRIFT_COMPLETE_UI.SetActive (false);
				PLAYER_DRIFT_TIMER = 0;

				AIR_TICK_TIMER += Time.deltaTime;

				if (AIR_TICK_TIMER > 0.2f) {
					PLAYER_AIR_X++;
					AIR_TICK_TIMER = 0;
				}

				// In the last 0.3 seconds of wind-down a tick is undone, but unlike drift the
				// combo keeps being processed this frame.
				if (AIR_UI.activeInHierarchy == true) {
					if (PLAYER_AIR_TIMER < 0.3f) {
						PLAYER_AIR_X--;
					}
				}

				if (PLAYER_AIR_X > 1 & AIR_UI.activeInHierarchy == false) {
					AIR_UI.SetActive (true);
					AIR_UI.transform.localScale = new Vector3 (1, 1, 1);
					AIR_MULT.text = "X1";
					PLAYER_AIR_X = 1;
				}

				AIR_MULT.text = "X" + PLAYER_AIR_X;

				if (AIR_UI.activeInHierarchy == false) {
					PLAYER_AIR_TIMER = 0.6f;
				} else {
				
					// The air meter fills in PLAYER_AIR_LEVEL_X seconds, 5 for the first meter.
					PLAYER_AIR_LEVEL += Time.deltaTime / (PLAYER_AIR_LEVEL_X);
					AIR_IMG_LV.fillAmount = PLAYER_AIR_LEVEL;
					PLAYER_AIR_TIMER = 3;

					if (PLAYER_AIR_LEVEL > 0.99f) {
						IN_AIR = false;
						// The step grows by 5 before the award: the first meter pays 10 × 25 = 250
						// coins, and the next, filling in 10 seconds, pays 375.
						PLAYER_AIR_LEVEL_X = PLAYER_AIR_LEVEL_X + 5;
						AIR_AWARD.text = "+ " + (PLAYER_AIR_LEVEL_X * 25);
						PLAYER_MONEY += PLAYER_AIR_LEVEL_X * 25;
						ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
						ES2.Save<int> (ES2.Load<int> ("ALL_EVENTS") + 1, "ALL_EVENTS");
					
						if (MENU_MANAGER.LANGUAGE == 1 && IN_RACE == false) {
							VOICE_OBJ.GetComponent<AudioSource> ().clip = VOICE_EVENT [Random.Range (0, VOICE_EVENT.Length)];
							VOICE_OBJ.GetComponent<AudioSource> ().Play ();
						}

						AIR_COMPLETE_UI.SetActive (true);
						AIR_UI.SetActive (false);
						PLAYER_AIR_X = -100;
						PLAYER_AIR_TIMER = 4;
						PLAYER_AIR_LEVEL = 0;
						CHECK_AIR = true;
					}
				}

			}


			// Same wind-down, record and reset as drift, using AIR_REC.
			if (PLAYER_AIR_TIMER > 0) {

				PLAYER_AIR_TIMER -= Time.deltaTime;

				if (PLAYER_AIR_TIMER < 0.3) {
					AIR_UI.transform.localScale -= Vector3.right;
					AIR_UI.transform.localScale -= Vector3.up;
				}

				if (PLAYER_AIR_TIMER < 0.1f) {
					AIR_COMPLETE_UI.SetActive (false);
					if (PLAYER_AIR_X > AIR_REC) {
						AIR_REC = (int)PLAYER_AIR_X;
						StartCoroutine (SHOW_AIR_REC ());
						AIR_REC_TXT.text = "x"+AIR_REC;
						ES2.Save<int> (AIR_REC, "AIR_REC");
					}
					PLAYER_AIR_X = 0;
					PLAYER_AIR_TIMER = 0;
					IN_AIR = false;
					AIR_UI.SetActive (false);
				}
			}
			//AIR

			// PLAYER_DESTROY


			if (PLAYER_DESTROY_ == true & IN_RACE == false) {
				// Counts destruction hits rather than time: each frame PLAYER_DESTROY_ is raised
				// adds one, hits are ignored during a race, and the flag is cleared after each
				// pass.
				PLAYER_DESTROY_X++;

				// Hits in the last 0.3 seconds of wind-down are undone and dropped, and the rest
				// of the method is skipped.
				if (DESTROY_UI.activeInHierarchy == true) {
					if (PLAYER_DESTROY_TIMER < 0.3f) {
						PLAYER_DESTROY_X--;
						PLAYER_DESTROY_ = false;
						return;
					}
				}


				// The panel appears on the fifth hit and the multiplier restarts at 2.
				if (PLAYER_DESTROY_X > 4 & DESTROY_UI.activeInHierarchy == false) {
					DESTROY_UI.SetActive (true);
					DESTROY_UI.transform.localScale = new Vector3 (1, 1, 1);
					DESTROY_MULT.text = "X2";
					PLAYER_DESTROY_X = 2;
				}

				DESTROY_MULT.text = "X" + PLAYER_DESTROY_X;


				if (DESTROY_UI.activeInHierarchy == false) {
					PLAYER_DESTROY_TIMER = 0.6f;
				} else {
					// Each hit with the panel shown adds 2 × deltaTime / step to the meter, so
					// fill depends on hit count and frame time: at 60 fps and step 1 a hit adds
					// about 0.033, roughly 30 hits to fill.
					PLAYER_DESTROYER_LEVEL += (Time.deltaTime*2) / PLAYER_DESTROYER_LEVEL_X;
					DESTROY_IMG_LV.fillAmount = PLAYER_DESTROYER_LEVEL;
					PLAYER_DESTROY_TIMER = 3;

					if (PLAYER_DESTROYER_LEVEL > 0.99f) {
						// The first meter pays 100 coins and each later one 50 more.
						PLAYER_DESTROYER_LEVEL_X++;
						DESTROY_AWARD.text = "+ " + (PLAYER_DESTROYER_LEVEL_X * 50);
						PLAYER_MONEY += PLAYER_DESTROYER_LEVEL_X * 50;
					
						if (MENU_MANAGER.LANGUAGE == 1 && IN_RACE == false) {
							VOICE_OBJ.GetComponent<AudioSource> ().clip = VOICE_EVENT [Random.Range (0, VOICE_EVENT.Length)];
							VOICE_OBJ.GetComponent<AudioSource> ().Play ();
						}

						ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
						ES2.Save<int> (ES2.Load<int> ("ALL_EVENTS") + 1, "ALL_EVENTS");

						DESTROY_COMPLETE_UI.SetActive (true);
						DESTROY_UI.SetActive (false);
						PLAYER_DESTROY_X = -100;
						PLAYER_DESTROY_TIMER = 4;
						PLAYER_DESTROYER_LEVEL = 0;
						CHECK_DESTROY = true;
					}
				}
			
				PLAYER_DESTROY_ = false;

			}

			// Same wind-down, record and reset as drift, using DESTROY_REC; the 3-second hold is
			// refreshed only by hits.
			if (PLAYER_DESTROY_TIMER > 0) {

				PLAYER_DESTROY_TIMER -= Time.deltaTime;

				if (PLAYER_DESTROY_TIMER < 0.3) {
					DESTROY_UI.transform.localScale -= Vector3.right;
					DESTROY_UI.transform.localScale -= Vector3.up;
				}

				if (PLAYER_DESTROY_TIMER < 0.1f) {
					DESTROY_COMPLETE_UI.SetActive (false);
					if (PLAYER_DESTROY_X > DESTROY_REC) {
						DESTROY_REC = (int)PLAYER_DESTROY_X;
						StartCoroutine (SHOW_DESTROY_REC ());
						DESTROY_REC_TXT.text = "x"+DESTROY_REC;
						ES2.Save<int> (DESTROY_REC, "DESTROY_REC");
					}
					PLAYER_DESTROY_X = 0;
					PLAYER_DESTROY_TIMER = 0;
					PLAYER_DESTROY_ = false;
					DESTROY_UI.SetActive (false);
				}
			}


			// PLAYER_DESTROY
	}



	//FIND_WORD 

	public void LETTER()
	{
		// Builds or restores today's word, spawns the missing letters, writes the coloured word
		// and, when all letters are found, opens the award panel; a word completed today stops all
		// of this.
		int SAVED_WORD_DAY = ES2.Load<int> ("WORD_DAY");
		if (ES2.Load<string> ("WORD_OF_DAY") == "COMPLETE" & SAVED_WORD_DAY == System.DateTime.Now.Day) {
			return;
		}

		// A new day draws a word and resets the found-letter count.
		if (SAVED_WORD_DAY != System.DateTime.Now.Day) {
			// Random.Range(0, 18) yields 0 to 17.
			int WORD_NUM = Random.Range (0, 18);
			if (WORD_NUM == 0) {
				WORD = "LUCKY";
			}

			if (WORD_NUM == 9) {
				WORD = "SMILE";
			}

			if (WORD_NUM == 1) {
				WORD = "HAPPY";
			}

			if (WORD_NUM == 10) {
				WORD = "SELNETO89";
			}

			if (WORD_NUM == 2) {
				WORD = "SUNNY";
			}

			if (WORD_NUM == 11) {
				WORD = "FREEDOM";
			}

			if (WORD_NUM == 3) {
				WORD = "SURPRISE";
			}

			if (WORD_NUM == 12) {
				WORD = "GALAXY";
			}

			if (WORD_NUM == 4) {
				WORD = "MAGIC";
			}

			if (WORD_NUM == 13) {
				WORD = "GLAMOUR";
			}

			if (WORD_NUM == 5) {
				WORD = "RAINBOW";
			}

			if (WORD_NUM == 14) {
				WORD = "SUNFLOWER";
			}

			if (WORD_NUM == 6) {
				WORD = "SPEED";
			}

			if (WORD_NUM == 15) {
				WORD = "SUNSHINE";
			}

			if (WORD_NUM == 7) {
				WORD = "AMAZING";
			}

			if (WORD_NUM == 16) {
				WORD = "BANANA";
			}

			if (WORD_NUM == 8) {
				WORD = "SMILE";
			}

			if (WORD_NUM == 17) {
				WORD = "BUBBLE";
			}
				
			// The word, a zero count and today's day are saved so the same word is restored in
			// later sessions that day.
			ES2.Save<int> (0, "LETTERS");
			ES2.Save<string> (WORD, "WORD_OF_DAY");
			ES2.Save<int> (System.DateTime.Now.Day, "WORD_DAY");
			FIND_LETTER = 0;
		} else {
			// Same day: restore the word and the number of letters found.
			WORD = ES2.Load<string> ("WORD_OF_DAY");
			FIND_LETTER = ES2.Load<int> ("LETTERS");
		}

		// One letter is spawned for each letter not yet found and not already on the map. Letters
		// are found in order, so the first FIND_LETTER letters count as found.
		for (int LETTER_NUM = WORD.Length - FIND_LETTER - GameObject.FindGameObjectsWithTag ("LETTER").Length, LETTER_IND = 0; LETTER_IND < LETTER_NUM; LETTER_IND++) {
			// Example: a 7-letter word with 3 found and 2 on the map spawns 2; a zero or negative
			// count spawns none.
			GameObject LETTER_TEMP = Instantiate (LETTER_OBJ, new Vector3 (Random.Range (50, 900), 80, Random.Range (80, 950)), transform.rotation);
		}

		for (int u = 0; u < WORD.Length; u++) {
			// The first FIND_LETTER letters get the found colour and the rest grey; the loop
			// counts the static down, so it is 0 afterwards.
			if (FIND_LETTER > 0) {
				FIND_LETTER--;
				LETTER_ [u] = "<color=#00ffffff>" + WORD.Substring (u, 1) + "</color>";
			} else {
				LETTER_ [u] = "<color=#808080ff>" + WORD.Substring (u, 1) + "</color>";
			}
		}

		WORD_ = "";

		for (int g = 0; g < WORD.Length; g++) {
			WORD_ += LETTER_ [g];
		}

		WORD_TEXT.text = WORD_;

		if (START_RACE_FROM_MENU == false & SHOW_WORD_TODAY == false) {
			// The banner coroutine runs unless a race began from the menu or it has already been
			// shown today; its handle is kept for the check below.
			StartCoroutine (WORD_OF_DAY_COUR = WORD_OF_DAY_ON ());
		}

		// Compares the saved count with the saved word's length; when complete it stops the banner
		// and opens the award panel, worth 150 per level or 100 at level 0 (level 4 gives 600).
		if (ES2.Load<int> ("LETTERS") >= ES2.Load<string> ("WORD_OF_DAY").Length) {
			if (WORD_OF_DAY_COUR != null) {
				StopCoroutine (WORD_OF_DAY_COUR);
			}
			COP_MANAGER.PASSENGER_COMPLETE = true;
			WORD_OF_DAY_UI.SetActive (false);
			FIND_WORD_UI.SetActive (true);
			FIND_WORD_WORD_TEXT.text = WORD;

			if (PLAYER_LEVEL > 0) {
				AWARD_FIND_WORD = PLAYER_LEVEL * 150;
			} else {
				AWARD_FIND_WORD = 100;
			}
			
			FIND_WORD_MONEY_TEXT.text = "" + AWARD_FIND_WORD;
		}
	}

	public void CLOSE_WORD_FIND()
	{
		// Pays the award computed in LETTER and marks the word COMPLETE, so LETTER returns early
		// for the rest of the day; leftover letters are destroyed and a word-type mission 1 is set
		// to its target of 1.
		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
		}

		COP_MANAGER.PASSENGER_COMPLETE = false;
		ES2.Save<string> ("COMPLETE", "WORD_OF_DAY");
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		PLAYER_MONEY += AWARD_FIND_WORD;
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
		FIND_WORD_UI.SetActive (false);
		GameObject[] bonuses = GameObject.FindGameObjectsWithTag ("LETTER");
		foreach (var bonus in bonuses) {
			Destroy (bonus);
		}
		if (ES2.Load<string> ("DAILY_MISSION_1_TYPE") == "COLLECT_WORDS" & ES2.Load<int> ("DAILY_MISSION_1") < ES2.Load<int> ("DAILY_MISSION_1_NEED")) {
			ES2.Save<int> (1, "DAILY_MISSION_1");
			if (ES2.Load<int> ("DAILY_MISSION_1") == 1) {

				DTAST_COMPELTE = true;
			}
		}
	}

	//WORD_FIND_

	public void GEAR()
	{
		// Scatters 12 more gears over the same area Awake uses.
		for (int PICK_IND7 = 0; PICK_IND7 < 12; PICK_IND7++) {
			GameObject PICK_TEMP7 = Instantiate (GEAR_OBJ, new Vector3 (Random.Range (50, 900), 80, Random.Range (80, 950)), transform.rotation);
		}
	}

	public void COINS()
	{
		// Instantiates another coin layout for the current map.
		if (MENU_MANAGER.LOADING_LEVEL == 0) {
			GameObject COINS_MANAGER_FARM_TEMP = Instantiate (COINS_MANAGER_FARM, COINS_MANAGER_FARM.transform.position, COINS_MANAGER_FARM.transform.rotation);
		} else {
			GameObject COINS_MANAGER_CITY_TEMP = Instantiate (COINS_MANAGER_CITY, COINS_MANAGER_CITY.transform.position, COINS_MANAGER_CITY.transform.rotation);
		}
	}

	public void SET_RANDROM_POSITION()
	{
		// Picks a random farm start, calls the controller's HAND, then places the car at height 32
		// with the entry's y value as yaw.
		int RND_POSITION = Random.Range (0, START_POSITION_FARM.Length);
		PLAYER_.GetComponent<RCC_CarControllerV3>().HAND();
		PLAYER_.transform.position = new Vector3 (START_POSITION_FARM [RND_POSITION].x, 32, START_POSITION_FARM [RND_POSITION].z);
		PLAYER_.transform.rotation = Quaternion.Euler (0, START_POSITION_FARM [RND_POSITION].y, 0);
	}

	public void SET_RANDROM_POSITION2()
	{
		int RND_POSITION = Random.Range (0, START_POSITION_CITY.Length);
		PLAYER_.GetComponent<RCC_CarControllerV3>().HAND();
		PLAYER_.transform.position = new Vector3 (START_POSITION_CITY [RND_POSITION].x, 32, START_POSITION_CITY [RND_POSITION].z);
		PLAYER_.transform.rotation = Quaternion.Euler (0, START_POSITION_CITY [RND_POSITION].y, 0);
	}

	public void CREATE_PLAYER()
	{
		// The car is first instantiated at a fixed point per map, then moved: to the PL_ values
		// for a race from the menu, otherwise to a random start. RESTORE_RACE overrides that and
		// is cleared so it applies once; development mode overrides everything last.
		if (MENU_MANAGER.LOADING_LEVEL == 1) {
			GameObject PLAYER_PREFAB_TEMP = Instantiate (PLAYER_PREFAB [SELECTED_CAR], new Vector3 (340, 33, 661), transform.rotation);
			PLAYER_PREFAB_TEMP.transform.rotation = Quaternion.Euler (0, 0, 0);
			PLAYER_ = PLAYER_PREFAB_TEMP;
		} else {
			GameObject PLAYER_PREFAB_TEMP = Instantiate (PLAYER_PREFAB [SELECTED_CAR], new Vector3 (313, 33, 540), transform.rotation);
			PLAYER_PREFAB_TEMP.transform.rotation = Quaternion.Euler (0, -30, 0);
			PLAYER_ = PLAYER_PREFAB_TEMP;
		}



		if (START_RACE_FROM_MENU) {
			PLAYER_.transform.position = new Vector3 (PL_X, PL_Y, PL_Z);
			PLAYER_.transform.rotation = Quaternion.Euler (0, PL_ROT, 0);
		} else {
			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				int RND_POSITION = Random.Range (0, START_POSITION_FARM.Length);
				PLAYER_.transform.position = new Vector3 (START_POSITION_FARM [RND_POSITION].x, 32, START_POSITION_FARM [RND_POSITION].z);
				PLAYER_.transform.rotation = Quaternion.Euler (0, START_POSITION_FARM [RND_POSITION].y, 0);
			}
		
			if (MENU_MANAGER.LOADING_LEVEL == 1) {
				int RND_POSITION = Random.Range (0, START_POSITION_CITY.Length);
				PLAYER_.transform.position = new Vector3 (START_POSITION_CITY [RND_POSITION].x, 32, START_POSITION_CITY [RND_POSITION].z);
				PLAYER_.transform.rotation = Quaternion.Euler (0, START_POSITION_CITY [RND_POSITION].y, 0);
			}
		
		}

		if (RESTORE_RACE) {
			PLAYER_.transform.position = new Vector3 (PL_X, PL_Y, PL_Z);
			PLAYER_.transform.rotation = Quaternion.Euler (0, PL_ROT, 0);
			RESTORE_RACE = false;
		}

		//CAR_CONTROLLER_COMPLETE
		RCC_SceneManager.Instance.activePlayerVehicle = PLAYER_.GetComponent<RCC_CarControllerV3> ();

		if (DEVELOPEMENT_MODE) {
			PLAYER_.transform.position = new Vector3 (488, 32, 385);
			PLAYER_.transform.rotation = Quaternion.Euler (0, -89, 0);
		}

		// Base ratings per car index 0–9, each from 4 to 9; they select engine torque, handling
		// and top speed below and feed RACE_MANAGER.CAR_LEVEL.
		if (SELECTED_CAR == 0) {
			POWER_LEVEL = 6;
			SPEED_LEVEL = 4;
			CONTROL_LEVEL = 5;
		}

		if (SELECTED_CAR == 1) {
			POWER_LEVEL = 4;
			SPEED_LEVEL = 5;
			CONTROL_LEVEL = 6;
		}

		if (SELECTED_CAR == 2) {
			POWER_LEVEL = 5;
			SPEED_LEVEL = 6;
			CONTROL_LEVEL = 4;
		}

		if (SELECTED_CAR == 3) {
			POWER_LEVEL = 7;
			SPEED_LEVEL = 6;
			CONTROL_LEVEL = 7;
		}

		if (SELECTED_CAR == 4) {
			POWER_LEVEL = 7;
			SPEED_LEVEL = 8;
			CONTROL_LEVEL = 7;
		}

		if (SELECTED_CAR == 5) {
			POWER_LEVEL = 8;
			SPEED_LEVEL = 6;
			CONTROL_LEVEL = 5;
		}

		if (SELECTED_CAR == 6) {
			POWER_LEVEL = 7;
			SPEED_LEVEL = 9;
			CONTROL_LEVEL = 9;
		}

		if (SELECTED_CAR == 7) {
			POWER_LEVEL = 9;
			SPEED_LEVEL = 8;
			CONTROL_LEVEL = 7;
		}

		if (SELECTED_CAR == 8) {
			POWER_LEVEL = 9;
			SPEED_LEVEL = 9;
			CONTROL_LEVEL = 9;
		}

		if (SELECTED_CAR == 9) {
			POWER_LEVEL = 9;
			SPEED_LEVEL = 9;
			CONTROL_LEVEL = 9;
		}


		// Upgrade keys are named by car number, index plus one: car index 0 reads CAR1_ENGINE and
		// so on.
		int CAR_NUM = SELECTED_CAR + 1;
		int ENGINE_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_ENGINE");
		int KPP_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_KPP");
		int TIRES_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_TIRES");
		int BRAKES_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_BRAKES");
		int NITRO_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_NITRO");
		int SUSP_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_SUSP");
		int WEIGHT_UPGRADE = ES2.Load<int> ("CAR" + CAR_NUM + "_WEIGHT");


		// Torque rises 500 per power level from 2000 at level 4; power 6 gives 3000.
		if (POWER_LEVEL == 4) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 2000;
		}

		if (POWER_LEVEL == 5) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 2500;
		}

		if (POWER_LEVEL == 6) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 3000;
		}

		if (POWER_LEVEL == 7) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 3500;
		}

		if (POWER_LEVEL == 8) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 4000;
		}

		if (POWER_LEVEL == 9) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque = 4500;
		}

		// The handling level sets suspension (2000 per level from 10000), traction help (0.05 per
		// level from 0.1) and brake torque.
		if (CONTROL_LEVEL == 4) {
			PLAYER_CONTROL_SUSPENSION = 10000f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.1f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque =  10000f;
		}

		if (CONTROL_LEVEL == 5) {
			PLAYER_CONTROL_SUSPENSION = 12000f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.15f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque = 30000f;
		}

		if (CONTROL_LEVEL == 6) {
			PLAYER_CONTROL_SUSPENSION = 14000f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.20f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque = 60000f;
		}

		if (CONTROL_LEVEL == 7) {
			PLAYER_CONTROL_SUSPENSION = 16000f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.25f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque = 90000f;
		}

		if (CONTROL_LEVEL == 8) {
			PLAYER_CONTROL_SUSPENSION = 18000f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.30f;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque = 120000f;
		}

		if (CONTROL_LEVEL == 9) {
			PLAYER_CONTROL_SUSPENSION = 20000f;

			PLAYER_.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = 0.35f;

			PLAYER_.GetComponent<RCC_CarControllerV3> ().brakeTorque = 150000f;
		}


		// Top speed per speed level 4 to 9: 85, 88, 92, 96, 102, 105.
		if (SPEED_LEVEL == 4) {
			PLAYER_MAXIMUM_SPEED = 85;
		}

		if (SPEED_LEVEL == 5) {
			PLAYER_MAXIMUM_SPEED = 88;
		}

		if (SPEED_LEVEL == 6) {
			PLAYER_MAXIMUM_SPEED = 92;
		}

		if (SPEED_LEVEL == 7) {
			PLAYER_MAXIMUM_SPEED = 96;
		}

		if (SPEED_LEVEL == 8) {
			PLAYER_MAXIMUM_SPEED = 102;
		}

		if (SPEED_LEVEL == 9) {
			PLAYER_MAXIMUM_SPEED = 105;
		}

		// Character 2 adds 10 to top speed and character 5 adds 20.
		if (ES2.Load<int> ("SELECT_CHARACTER") == 2) {
			PLAYER_MAXIMUM_SPEED += 10;
		}

		if (ES2.Load<int> ("SELECT_CHARACTER") == 5) {
			PLAYER_MAXIMUM_SPEED += 20;
		}

		// The weight upgrade adds torque only when an engine upgrade is present. Example: engine 2
		// and weight 1 add 1200 + 400 torque and 8 top speed.
		if (ENGINE_UPGRADE > 0) {
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque += ENGINE_UPGRADE * 600;
			PLAYER_.GetComponent<RCC_CarControllerV3> ().engineTorque += WEIGHT_UPGRADE * 400;
			PLAYER_MAXIMUM_SPEED += ENGINE_UPGRADE * 4;
		}

		// Each gearbox upgrade adds 6 to top speed.
		if (KPP_UPGRADE > 0) {
			PLAYER_MAXIMUM_SPEED += KPP_UPGRADE * 6f;
		}

		// Nitro top speed is 14 above the final top speed plus 4 per nitro upgrade; consumption is
		// 2 without the upgrade and 1.7, 1.5, 1.3 or 1 for levels 1–4.
		PLAYER_MAXIMUM_NITRO = PLAYER_MAXIMUM_SPEED + 14;

		if (NITRO_UPGRADE > 0) {
			PLAYER_MAXIMUM_NITRO += NITRO_UPGRADE * 4;


			if (NITRO_UPGRADE == 1) {
				PLAYER_NITRO_CONSUM = 1.7f;
			}

			if (NITRO_UPGRADE == 2) {
				PLAYER_NITRO_CONSUM = 1.5f;
			}

			if (NITRO_UPGRADE == 3) {
				PLAYER_NITRO_CONSUM = 1.3f;
			}

			if (NITRO_UPGRADE == 4) {
				PLAYER_NITRO_CONSUM = 1f;
			}


		} else {
			PLAYER_NITRO_CONSUM = 2;
		}

		// Each tire level adds 20000 brake torque; traction help gains 0.15 at level 1 or 0.1 at
		// levels 2–4, one amount rather than a sum. Example: car 0 (handling 5) with tires 2 ends
		// with traction 0.25 and brakes 70000.
		if (TIRES_UPGRADE > 0) {
			PLAYER_.GetComponent<RCC_CarControllerV3>().brakeTorque += TIRES_UPGRADE * 20000;
			if (TIRES_UPGRADE == 1) {
				PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength += 0.15f;
			}

			if (TIRES_UPGRADE == 2) {
				PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength += 0.1f;
			}

			if (TIRES_UPGRADE == 3) {
				PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength += 0.10f;
			}

			if (TIRES_UPGRADE == 4) {
				PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength += 0.10f;
			}
		}


		// Suspension upgrades add 5000 per level on top of the handling base.
		if (SUSP_UPGRADE > 0) {

			if (SUSP_UPGRADE == 1) {
				PLAYER_CONTROL_SUSPENSION += 5000;
			}

			if (SUSP_UPGRADE == 2) {
				PLAYER_CONTROL_SUSPENSION += 10000;
			}

			if (SUSP_UPGRADE == 3) {
				PLAYER_CONTROL_SUSPENSION += 15000;
			}

			if (SUSP_UPGRADE == 4) {
				PLAYER_CONTROL_SUSPENSION += 20000;
			}
		}

		// CAR_LEVEL sums the three ratings and the upgrades, with the nitro upgrade added in both
		// lines. Example: car 0 (6 + 4 + 5 = 15) with only nitro 2 gives 19.
		RACE_MANAGER.CAR_LEVEL = 0;

		RACE_MANAGER.CAR_LEVEL += POWER_LEVEL + SPEED_LEVEL + CONTROL_LEVEL;
		RACE_MANAGER.CAR_LEVEL += SUSP_UPGRADE + TIRES_UPGRADE + NITRO_UPGRADE + KPP_UPGRADE;
		RACE_MANAGER.CAR_LEVEL += NITRO_UPGRADE + WEIGHT_UPGRADE;
		TRAFFIC_MANAGER.COMPLETE = false;
		TRAFFIC_MANAGER.FALIED = false;

	}

	public void CLOSE_NEWLEVEL()
	{
		// Closes the level-up panel; resetting xp_timer to 0 re-runs Update's start-of-session XP
		// display, the road-open test is repeated for the new level, and the race markers are
		// refreshed for the current map.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
		}

		NEW_LEVEL_XP_UI.SetActive (false);
		NEW_LVL_XP = false;
		xp_timer = 0;
		XP_UI.SetActive (false);
		if (PLAYER_LEVEL >= 10 & ROAD_INFO == 1) {
			StartCoroutine (ROAD_OPEN_ ());
			ES2.Save<int> (0, "ROAD_INFO");
			ROAD_INFO = 0;
		}

		HIDE_3D_ICONS();
		SHOW_3D_ICONS();
	}

	public void SHOW_3D_ICONS()
	{
		// Shows only the current map's race markers; HIDE_3D_ICONS hides both sets.
		if (MENU_MANAGER.LOADING_LEVEL == 0) {
			RACE3D_POINTS_FARM.SetActive (true);
			RACE3D_POINTS_CITY.SetActive (false);
		} else {
			RACE3D_POINTS_FARM.SetActive (false);
			RACE3D_POINTS_CITY.SetActive (true);
		}
	}

	public void HIDE_3D_ICONS()
	{
		RACE3D_POINTS_FARM.SetActive (false);
		RACE3D_POINTS_CITY.SetActive (false);
	}

	public void PAUSE_QUIT_()
	{
		// The pause menu swaps between its main page and the exit or restart confirmation pages.
		PAUSE_MAIN.SetActive (false);
		PAUSE_EXIT.SetActive (true);
	}

	public void PAUSE_QUIT_YES()
	{
		// Time resumes and both managers are told to quit. After a race started from the menu,
		// build index 0 loads, first closing traffic or race through their managers. From free
		// roam an active traffic run or race is closed and build index 1 reloads; otherwise index
		// 0 loads.
		Time.timeScale = 1;
		TRAFFIC_MANAGER.NEED_QUIT = true;
		RACE_MANAGER.NEED_QUIT = true;

		if (START_RACE_FROM_MENU) {
			if (TRAFFIC_MANAGER.TRAFFIC_MODE || IN_RACE) {
				
				if (TRAFFIC_MANAGER.TRAFFIC_MODE) {
					this.gameObject.GetComponent<TRAFFIC_MANAGER>().CLOSE_FALIED();
				} else {
					RACE_MANGER_.GetComponent<RACE_MANAGER>().CLOSE_COMPLETE_();

				}
				Application.LoadLevel (0);
			} else {
				Application.LoadLevel (0);
			}
		} else {
			if (TRAFFIC_MANAGER.TRAFFIC_MODE || IN_RACE) {
				
				if (TRAFFIC_MANAGER.TRAFFIC_MODE) {
					this.gameObject.GetComponent<TRAFFIC_MANAGER>().CLOSE_FALIED();
				
				} else {
					RACE_MANGER_.GetComponent<RACE_MANAGER> ().CLOSE_COMPLETE_ ();

				}
				Application.LoadLevel (1);
			} else {

				// Leaving free roam arms the ads timer with a 1-in-5 chance and, on mobile, counts
				// toward RATE_GAME up to 3.
				if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
					int s = Random.Range (0, 5);
					if (s == 1) {
						MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
					}
				}

				if (Application.isMobilePlatform) {
					if (ES2.Load<int> ("RATE_GAME") < 3) {
						ES2.Save<int> (ES2.Load<int> ("RATE_GAME") + 1, "RATE_GAME");
					}
				}

				Application.LoadLevel (0);

			}
		}

	}

	public void PAUSE_QUIT_NO()
	{
		PAUSE_MAIN.SetActive (true);
		PAUSE_EXIT.SetActive (false);
	}

	public void PAUSE_RESTART_()
	{
		PAUSE_MAIN.SetActive (false);
		PAUSE_RESTART.SetActive (true);
	}

	public void PAUSE_RESTART_YES()
	{
		// Restart clears race flags and reloads build index 1. Two separate 1-in-5 draws can arm
		// the ads timer, about a 36 % chance in all (1 − 0.8 × 0.8).
		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			int s = Random.Range (0, 5);
			if (s == 1) {
				MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
			}
		}
					

		RACE_MANAGER.FINISH_RACE = false;
		RACE_MANAGER.START_RACE = false;
		START_RACE_FROM_MENU = false;


		if (TRAFFIC_MANAGER.TRAFFIC_MODE) {
			this.gameObject.GetComponent<TRAFFIC_MANAGER>().CLOSE_FALIED();
		}
		TRAFFIC_MANAGER.TRAFFIC_MODE = false;

		RESTORE_RACE = false;
		// Restarting mid-race sets RESTORE_RACE, which CREATE_PLAYER uses after the reload to
		// place the car at the PL_ values.
		if (IN_RACE) {
			RACE_MANGER_.GetComponent<RACE_MANAGER> ().CLOSE_COMPLETE_ ();
			RESTORE_RACE = true;
		}

		if (MENU_MANAGER.APPODEAL_ADS_TIMER == 0) {
			int s = Random.Range (0, 5);
			if (s == 1) {
				MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
			}
		}

		Application.LoadLevel (1);
	}

	public void PAUSE_RESTART_NO()
	{
		PAUSE_MAIN.SetActive (true);
		PAUSE_RESTART.SetActive (false);
	}

	public void PAUSE()
	{
		


		// Reloads the volumes from ES2 and sets the sliders, whose 0–10 scale is volume times 10;
		// then shows the main pause page, hides the game canvases, freezes time, mutes audio and
		// blurs the camera.
		MUSIC_VOLUME = ES2.Load<float> ("MUSIC_VOLUME");
		MAIN_VOLUME = ES2.Load<float> ("MAIN_VOLUME");
		MAIN_VOLUME_SLIDER.value = MAIN_VOLUME * 10;
		MUSIC_VOLUME_SLDIER.value = MUSIC_VOLUME * 10;

		PAUSE_MAIN.SetActive(true);
		PAUSE_EXIT.SetActive(false);
		PAUSE_RESTART.SetActive (false);
		PAUSE_CANVAS.SetActive(true);
		CANVAS_.SetActive (false);
		CANVAS_2.SetActive (false);
		MAIN_.SetActive (true);
		OPTIONS_.SetActive (false);
		Time.timeScale = 0;
		AudioListener.volume = 0;
		AUDIOLISTENER_volume = 0;
		Camera.main.GetComponent<ScreenFader> ().enabled = false;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry>().enabled = true;

	}

	public void TO_OPTIONS()
	{
		MAIN_.SetActive (false);
		OPTIONS_.SetActive (true);
	}

	public void TO_MAIN()
	{
		

		// Resolution is applied on leaving options, only after a slider change: percent = setting
		// × 100 − 10. Example: setting 1.0 gives 90 %, so a saved 1920 × 1080 becomes 1728 × 972.
		if (DISP_CHANGE) {
			float RES_PERCENT = (DISPLAY_RESOLUTION*100)-10;
			Screen.SetResolution (SCR_X * (int)RES_PERCENT / 100, SCR_Y * (int)RES_PERCENT / 100, true);
			DISP_CHANGE = false;
		}
		MAIN_.SetActive (true);
		OPTIONS_.SetActive (false);
	}

	public void CHANGE_MAINVOLUME()
	{
		// Slider 0–10 becomes volume 0–1 and is saved at once; the listener picks it up on RESUME.
		MAIN_VOLUME = MAIN_VOLUME_SLIDER.value / 10;
		ES2.Save<float> (MAIN_VOLUME, "MAIN_VOLUME");
	}

	public void CHANGE_MUSICVOLUME()
	{
		MUSIC_VOLUME = MUSIC_VOLUME_SLDIER.value / 10;
		ES2.Save<float> (MUSIC_VOLUME,"MUSIC_VOLUME");

	}

	public void CHANGE_DISPLAYRESOLUTION()
	{
		// Stored as slider / 10 and applied by TO_MAIN.
		DISPLAY_RESOLUTION = DISPLAY_RES_SLIDER.value / 10;
		ES2.Save<float> (DISPLAY_RESOLUTION,"RESOLUTION");
		DISP_CHANGE = true;
	}




	public void SELECT_ARROWS()
	{
		// Each control choice sets the controller type, saves it (1 arrows, 0 wheel, 2 gyro) and
		// moves the CONTROL marker to that button.
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.TouchScreen;
		ES2.Save<int> (1, "CONTROL");
		CONTROL.transform.localPosition = new Vector3 (0, 200, 0);
	}

	public void SELECT_WHEEL()
	{
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.SteeringWheel;
		ES2.Save<int> (0, "CONTROL");
		CONTROL.transform.localPosition = new Vector3 (-185, 200, 0);
	}

	public void SELECT_GYRO()
	{
		RCC_Settings.Instance.mobileController = RCC_Settings.MobileController.Gyro;
		ES2.Save<int> (2, "CONTROL");
		CONTROL.transform.localPosition = new Vector3 (185, 200, 0);
	}

	public void RESUME()
	{
	
		// Restores volume at once, hides the pause canvas and brings back the game canvases,
		// leaving CANVAS_ hidden in traffic mode.
		AUDIOLISTENER_volume = MAIN_VOLUME;
		AudioListener.volume = AUDIOLISTENER_volume;
		PAUSE_CANVAS.SetActive(false);
		if (TRAFFIC_MANAGER.TRAFFIC_MODE == false) {
			CANVAS_.SetActive (true);
		}
		CANVAS_2.SetActive (true);
		Time.timeScale = 1;
		Camera.main.GetComponent<CameraFilterPack_Blur_Blurry> ().enabled = false;

	}

	IEnumerator SHOW_DRIFT_REC()
	{		
		// Each record banner hides the other two and stays 4 real seconds.
		DRIFT_REC_UI.SetActive (true);
		AIR_REC_UI.SetActive (false);
		DESTROY_REC_UI.SetActive (false);
		yield return new WaitForSecondsRealtime (4);
		DRIFT_REC_UI.SetActive (false);

	}

	IEnumerator SHOW_AIR_REC()
	{		
		AIR_REC_UI.SetActive (true);
		DESTROY_REC_UI.SetActive (false);
		DRIFT_REC_UI.SetActive (false);
		yield return new WaitForSecondsRealtime (4);
		AIR_REC_UI.SetActive (false);
	}

	IEnumerator SHOW_DESTROY_REC()
	{		
		DESTROY_REC_UI.SetActive (true);
		AIR_REC_UI.SetActive (false);
		DRIFT_REC_UI.SetActive (false);
		yield return new WaitForSecondsRealtime (4);
		DESTROY_REC_UI.SetActive (false);
	}

	IEnumerator MONEY_COUR()
	{				
		// Two seconds after a coin, the money icon is reset and the sound index steps back one.
		yield return new WaitForSecondsRealtime (2);
		MONEY_IMG.transform.localScale = new Vector3 (1, 1, 1);
		MONEY_IMG.GetComponent<Animator> ().enabled = false;
		if (PICKUP_INT > 0) {
			PICKUP_INT--;
		}
	}

	IEnumerator WORD_OF_DAY_ON()
	{	
		// The banner is shown only while SHOW_WORD is false; after 10 real seconds it is hidden
		// and SHOW_WORD_TODAY set, so LETTER starts no more banners until CHECK_LETTER clears that
		// flag.
		if (SHOW_WORD == false) {
			WORD_OF_DAY_UI.SetActive (true);
			SHOW_WORD = true;
		}
		yield return new WaitForSecondsRealtime (10);
		WORD_OF_DAY_UI.SetActive (false);
		SHOW_WORD_TODAY = true;
	}

	IEnumerator SEED_COUR()
	{				
		// Resets the seed icon two seconds after a seed.
		yield return new WaitForSecondsRealtime (2);
		SEED_IMG.transform.localScale = new Vector3 (1, 1, 1);
		SEED_IMG.GetComponent<Animator> ().enabled = false;
	}

	void CHECK_XP()
	{
		// Starts the XP gain once per SHOW_XP request below level 71, then animates the bar while
		// it is visible.
		if (SHOW_XP == true & PLAYER_LEVEL < 71) {
			StartCoroutine (SHOW_XP_COUR ());
			SHOW_XP = false;
		}

		if (XP_UI.activeInHierarchy) {
			
			RADIO_UI.SetActive (false);

			// The bar grows 0.2 per second toward the new progress with its sound on. Passing 0.99
			// levels up: progress resets to 0, level and progress are saved, and the level-up
			// panel opens and pays 200 per new level (reaching level 4 pays 800).
			if (OLD_PROGRESS < PLAYER_LEVEL_PROGRESS) {
			
				CURRENT_XP_IMG.GetComponent<AudioSource> ().enabled = true;
				OLD_PROGRESS += Time.deltaTime / 5;
				CURRENT_XP_IMG.fillAmount = OLD_PROGRESS;

				if (OLD_PROGRESS > 0.99f) {
					CURRENT_XP_IMG.GetComponent<AudioSource> ().enabled = false;
					OLD_PROGRESS = 0;
					PLAYER_LEVEL_PROGRESS = 0;
					PLAYER_LEVEL++;
					if (MENU_MANAGER.LANGUAGE == 1) {
						CURRENT_XP_TXT.text = PLAYER_LEVEL + " ур";
					} else {
						CURRENT_XP_TXT.text = PLAYER_LEVEL + " lv";
					}
					CURRENT_XP_IMG.fillAmount = 0;
					ES2.Save<float> (0, "PLAYER_LEVEL_PROGRESS");
					ES2.Save<int> (PLAYER_LEVEL, "PLAYER_LEVEL");
					XP_UI.SetActive (false);
					NEW_LEVEL_XP_UI.SetActive (true);
					NEW_LVL_XP = true;
					AWARD_NEW_LEVEL = PLAYER_LEVEL * 200;
					NEW_LEVEL_XP_AWARD.text = "+ " + AWARD_NEW_LEVEL;
					if (MENU_MANAGER.LANGUAGE == 1) {
						NEW_LEVEL_XP_LEVEL.text = PLAYER_LEVEL + " УРОВЕНЬ";
					} else {
						NEW_LEVEL_XP_LEVEL.text = PLAYER_LEVEL + " LEVEL";
					}
					PLAYER_MONEY += AWARD_NEW_LEVEL;
					ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
				}
			} else {
				CURRENT_XP_IMG.GetComponent<AudioSource> ().enabled = false;
			}
		}
	}


	void FX()
	{
		// Lets LAGSFREE_OBJECTS show briefly after load, then hides them once; pinning the timer
		// at 1 stops further checks.
		if (LAGFREE_timer < 1) {
			LAGFREE_timer += Time.deltaTime;
			if (LAGFREE_timer > 0.05f) {
				for (int kk = 0; kk < LAGSFREE_OBJECTS.Length; kk++) {
					LAGSFREE_OBJECTS [kk].SetActive (false);
				}
				LAGFREE_timer = 1;
			}
		}

		// The race-point tint shows only at a race point and not during a race.
		if (IN_RACE_POINT > 0 & IN_RACE == false) {
			POINT_CAM_FX.SetActive (true);
			if (IN_RACE_POINT == 1) {
				POINT_CAM_FX.GetComponent<SpriteRenderer> ().color = new Color (0, 0.87f, 1, 1f);
			}

			if (IN_RACE_POINT == 2) {
				POINT_CAM_FX.GetComponent<SpriteRenderer> ().color = new Color (1, 0.73f, 0, 1f);
			}

			if (IN_RACE_POINT == 3) {
				POINT_CAM_FX.GetComponent<SpriteRenderer> ().color = new Color (0, 1, 0, 1f);
			}
		} else {
			POINT_CAM_FX.SetActive (false);
		}

		if (AUDIOLISTENER_volume < MAIN_VOLUME) {
			AUDIOLISTENER_volume += Time.deltaTime / 3;

			AudioListener.volume = AUDIOLISTENER_volume;
		}

		// The sky turns 1/1.3 per second, a full 360 in about 468 seconds.
		sky_rotate += Time.deltaTime / 1.3f;
		SKY_DAY.SetFloat ("_Rotation", sky_rotate);
		CAM_PARTICLES.SetActive (true);


		if (IN_RAIN) {
			CAM_PARTICLES.SetActive (false);
		}

		// In the air the volume is ducked toward 0.3 at 0.5 per second and radial blur ramps
		// toward about 0.065; after landing the blur fades 0.2 per second and is turned off below
		// 0.001.
		if (IN_AIR) {
			if (IN_AIR && AUDIOLISTENER_volume > 0.3f) {
				AUDIOLISTENER_volume -= Time.deltaTime / 2;
				AudioListener.volume = AUDIOLISTENER_volume;
			}
			BLUR_.enabled = true;
			BLUR_.Intensity = blur_int;
			if (blur_int < 0.065) {
				blur_int += Time.deltaTime / 10;
			}
		} else {
			if (blur_int > 0) {
				BLUR_.Intensity = blur_int;
				blur_int -= Time.deltaTime / 5;
				if (blur_int < 0.001f) {
					BLUR_.enabled = false;
				}
			}
		}


		//WATER
		if (IN_DEEP_WATER) {
			// In deep water outside a race the overlay rises 1/6 per second, or 1/12 with the
			// water perk, up to about 0.6.
			if (IN_RACE) {
				return;
			}
			WATER_SCREEN.SetActive (true);

			if (water_level < 0.6f & IN_RACE == false) {
				if (MORE_WATER == 1) {
					water_level += Time.deltaTime / 12f;
				} else {
					water_level += Time.deltaTime / 6f;
				}
			}

			// Passing 0.57 (about 3.4 seconds, or 6.8 with the perk) latches CAR_WATER_, opens the
			// out-of-water panel with its ad button usable only with network access, and calls
			// END_FUEL on the taxi, medic and cop managers.
			if (water_level > 0.57f & CAR_WATER_ == false) {
				CAR_WATER_ = true;

				if (Application.internetReachability != NetworkReachability.NotReachable) {
					WATER_END_BUTTON_ADS.interactable = true;
				} else {
					WATER_END_BUTTON_ADS.interactable = false;
				}
				
				WATER_END_UI.SetActive (true);
				water_level = 0.57f;
				this.gameObject.GetComponent<TAXI_MANAGER> ().END_FUEL ();
				this.gameObject.GetComponent<MEDIC_MANAGER> ().END_FUEL ();
				this.gameObject.GetComponent<COP_MANAGER> ().END_FUEL ();
			}
			WATER_SCREEN.transform.localPosition = new Vector3 (0, -1.45f + water_level, 0.5f);
		} else {
			WATER_SCREEN.transform.localPosition = new Vector3 (0, -1.45f + water_level, 0.5f);
			// Out of deep water the overlay drains at 1/8 per second and is hidden below 0.01.
			if (water_level > 0) {
				water_level -= Time.deltaTime / 8f;
			}

			if (water_level < 0.01f) {
				WATER_SCREEN.SetActive (false);
			}
		}


		//WATER

	}


	void UI()
	{
		// The pickup flash starts at 0.6 and fades 1/3 per second, about 1.7 seconds; its colour
		// is written every third frame.
		if (cam_fx_alpha > 0) {
			CAM_FX.SetActive (true);
			cam_fx_alpha -= Time.deltaTime / 3;
			if (Time.frameCount % 3 == 0) {
				CAM_FX.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, cam_fx_alpha);
			}

			if (cam_fx_alpha < 0.02f) {
				cam_fx_alpha = 0;
				CAM_FX.SetActive (false);
			}
		}

		if (cam_fx_alpha2 > 0) {
			CAM_FX2.SetActive (true);
			cam_fx_alpha2 -= Time.deltaTime;
			if (Time.frameCount % 3 == 0) {
				CAM_FX2.GetComponent<SpriteRenderer> ().color = new Color (0, 0.75f, 1, cam_fx_alpha2);
			}

			if (cam_fx_alpha2 < 0.02f) {
				cam_fx_alpha2 = 0;
				CAM_FX2.SetActive (false);
			}
		}



		// The boost flash builds 3 per second while boosting, up to 1, and decays 1 per second.
		if (RCC_CarControllerV3.BOOST_ && cam_fx_alpha2 < 1) {
			cam_fx_alpha2 += Time.deltaTime * 3;
		}
	
		NOS_IMG.fillAmount = RCC_CarControllerV3.NOS_;

		if (RCC_CarControllerV3.NOS_ > 0.99f) {
			NOS_FULL_IMG.SetActive (true);
		} else {
			NOS_FULL_IMG.SetActive (false);
		}

		// Below 20 % fuel the gauge blinks on a 2-second cycle: red with the warning for the first
		// 0.8 seconds, white for the rest, then the warning sound.
		if (PLAYER_FUEL < 0.2f & PLAYER_FUEL > 0) {
			fuel_level_timer += Time.deltaTime / 2;
			if (fuel_level_timer > 0.4f) {
				LOW_FUEL_OBj.SetActive (false);
				FUEL_IMG.color = new Color (1, 1, 1);
			} else {
				LOW_FUEL_OBj.SetActive (true);
				FUEL_IMG.color = new Color (1, 0, 0);
				// Empty fuel is detected only in the red phase: below 1 % the refuel panel opens
				// (ad button usable only online), fuel is set to 0, which also ends the blink, and
				// END_FUEL is called on the job managers.
				if (PLAYER_FUEL < 0.01f & FUEL_END_UI.activeInHierarchy == false) {
					if (Application.internetReachability != NetworkReachability.NotReachable) {
						FUEL_END_BUTTON_ADS.interactable = true;
					} else {
						FUEL_END_BUTTON_ADS.interactable = false;
					}
					FUEL_END_UI.SetActive (true);
					PLAYER_FUEL = 0;
					this.gameObject.GetComponent<TAXI_MANAGER> ().END_FUEL ();
					this.gameObject.GetComponent<MEDIC_MANAGER> ().END_FUEL ();
					this.gameObject.GetComponent<COP_MANAGER> ().END_FUEL ();
					return;
				}
			}
			if (fuel_level_timer > 1) {
				AudioSource.PlayClipAtPoint (LOW_FUEL, Camera.main.transform.position);
				fuel_level_timer = 0;
			}
		} else {
			fuel_level_timer = 0;
			LOW_FUEL_OBj.SetActive (false);
		}




		// Every tenth frame refreshes the gauge fill, its colour (yellow below 40 %, red below 20
		// % outside the blink) and the money and seed counters.
		if (Time.frameCount % 10 == 0) {
			FUEL_IMG.fillAmount = PLAYER_FUEL;
			if (Time.frameCount % 10 == 0) {
				if (PLAYER_FUEL < 0.4) {
					FUEL_IMG.color = new Color (1, 1, 0);
				} else {
					FUEL_IMG.color = new Color (1, 1, 1);
				}

				if (PLAYER_FUEL < 0.2 & fuel_level_timer == 0) {
					FUEL_IMG.color = new Color (1, 0, 0);
				}
			}
			SEED_TEXT.text = ""+PLAYER_SEED;
			MONEY_TEXT.text = ""+PLAYER_MONEY;
		}

	}

	public void FUEL_ADS()
	{
		// Refuels to full after an ad, starts the ads timer at 30, restores car control and calls
		// the fader's RS.
		MENU_MANAGER.APPODEAL_ADS_TIMER = 30;
		Camera.main.GetComponent<ScreenFader> ().enabled = true;
		Camera.main.GetComponent<ScreenFader>().RS();
		FUEL_END_UI.SetActive (false);
		PLAYER_FUEL = 1;
		AudioSource.PlayClipAtPoint (FUEL_SND, Camera.main.transform.position);
		PLAYER_.GetComponent<RCC_CarControllerV3> ().canControl = true;
	}

	public void FUEL_MONEY()
	{
		// Same as FUEL_ADS but charges 250 coins and saves the balance.
		Camera.main.GetComponent<ScreenFader> ().enabled = true;
		Camera.main.GetComponent<ScreenFader>().RS();
		FUEL_END_UI.SetActive (false);
		PLAYER_FUEL = 1;
		AudioSource.PlayClipAtPoint (FUEL_SND, Camera.main.transform.position);
		PLAYER_.GetComponent<RCC_CarControllerV3> ().canControl = true;
		PLAYER_MONEY -= 250;
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
	}

	public void WATER_ADS()
	{
		// Respawns the car at a random start of the current map and clears every water state,
		// including the CAR_WATER_ latch that FX checks.
		MENU_MANAGER.APPODEAL_ADS_TIMER = 30;
		Camera.main.GetComponent<ScreenFader> ().enabled = true;
		Camera.main.GetComponent<ScreenFader>().RS();
		WATER_END_UI.SetActive (false);
		AudioSource.PlayClipAtPoint (WATER_SND, Camera.main.transform.position);
		if (MENU_MANAGER.LOADING_LEVEL == 0) {
			SET_RANDROM_POSITION ();
		} else {
			SET_RANDROM_POSITION2 ();
		}
		CAR_WATER_ = false;
		water_level = 0;
		IN_DEEP_WATER = false;
		IN_WATER = false;
	}

	public void WATER_MONEY()
	{
		// Same as WATER_ADS but charges 250 coins and saves the balance.
		Camera.main.GetComponent<ScreenFader> ().enabled = true;
		Camera.main.GetComponent<ScreenFader>().RS();
		if (MENU_MANAGER.LOADING_LEVEL == 0) {
			SET_RANDROM_POSITION ();
		} else {
			SET_RANDROM_POSITION2 ();
		}
		WATER_END_UI.SetActive (false);
		water_level = 0;
		IN_DEEP_WATER = false;
		IN_WATER = false;
		CAR_WATER_ = false;
		AudioSource.PlayClipAtPoint (WATER_SND, Camera.main.transform.position);
		PLAYER_MONEY -= 250;
		ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
	}


	IEnumerator GEAR_()
	{
		// Shows the saved gear count for 6 real seconds.
		CUR_GEAR_TXT.text = "" + ES2.Load<int> ("PLAYER_GEAR");
		CURRENT_GEAR_UI.SetActive (true);
		CURRENT_GEAR_UI.GetComponent<Animator> ().SetBool ("PLAY", true);
		yield return new WaitForSecondsRealtime (6);
		CURRENT_GEAR_UI.SetActive (false);
	}

	void PICKUP()
	{
		// A collected XP item adds 0.05 progress and requests the XP display, whose coroutine adds
		// its own gain on top.
		if (GET_HEL) {
			PLAYER_LEVEL_PROGRESS += 0.05f;
			ES2.Save<float> (PLAYER_LEVEL_PROGRESS, "PLAYER_LEVEL_PROGRESS");
			SHOW_XP = true;
			GET_HEL = false;
		}

		if (GET_GEAR) {
			StartCoroutine (GEAR_ ());
			GET_GEAR = false;
		}

		// A fuel pickup refills 0.1 per second, about 10 seconds from empty, until above 0.99; for
		// LANGUAGE 1 a voice line plays once per refill.
		if (FUEL_DESTROY) {
			
			if (MENU_MANAGER.LANGUAGE == 1 && FUEL_VOICE_PLAYED == false) {
				VOICE_OBJ.GetComponent<AudioSource> ().clip = VOICE_FUEL [Random.Range (0, VOICE_FUEL.Length)];
				VOICE_OBJ.GetComponent<AudioSource> ().Play ();
				FUEL_VOICE_PLAYED = true;
			}

			if (PLAYER_FUEL < 1) {
				PLAYER_FUEL += Time.deltaTime / 10;
				FUEL_IMG.fillAmount = PLAYER_FUEL;
				if (PLAYER_FUEL < 0.6f) {
					FUEL_IMG.color = new Color (1, 1, 0);
				} else {
					FUEL_IMG.color = new Color (1, 1, 1);
				}

				if (PLAYER_FUEL < 0.3f) {
					FUEL_IMG.color = new Color (1, 0, 0);
				}
			}

			if (PLAYER_FUEL > 0.99f) {
				FUEL_VOICE_PLAYED = false;
				FUEL_DESTROY = false;
			}
		}


		// A seed adds 1, or 2 with the seed perk, flashes the screen and counts toward a seed
		// mission through CHECK_SEED.
		if (SEED_DESTROY) {
			CHECK_SEED = true;
			SEED_IMG.GetComponent<Animator> ().enabled = true;
			SEED_IMG.GetComponent<Animator> ().SetBool ("PLAY", true);
			if (MORE_SEED == 1) {
				PLAYER_SEED++;
				PLAYER_SEED++;
			} else {
				PLAYER_SEED++;
			}
			cam_fx_alpha = 0.6f;
			ES2.Save<int> (PLAYER_SEED, "PLAYER_SEED");
			SEED_DESTROY = false;
			StartCoroutine (SEED_COUR ());
		}

		if (MONEY_DESTROY) {
			PICKUP_INT++;
			if (PICKUP_INT > 7) {
				PICKUP_INT = 7;
			}
			// The index is raised before playing, so clips 1 to 7 are used and PICKUP_SND needs at
			// least 8 entries.
			AudioSource.PlayClipAtPoint (PICKUP_SND [PICKUP_INT], Camera.main.transform.position);
			MONEY_IMG.GetComponent<Animator> ().enabled = true;
			MONEY_IMG.GetComponent<Animator> ().SetBool ("PLAY", true);
			// Below level 10 a coin is worth 1, otherwise COIN_MULTIPLAYER; the coin perk doubles
			// either.
			if (PLAYER_LEVEL < 10) {
				if (MORE_COIN == 1) {
					PLAYER_MONEY++;
					PLAYER_MONEY++;
				} else {
					PLAYER_MONEY++;
				}
			} else {
				if (MORE_COIN == 1) {
					PLAYER_MONEY += COIN_MULTIPLAYER;
					PLAYER_MONEY += COIN_MULTIPLAYER;
				} else {
					PLAYER_MONEY += COIN_MULTIPLAYER;
				}
			}

			ADD_COINS++;
			CHECK_COIN = true;
			cam_fx_alpha = 0.6f;
			ES2.Save<int> (PLAYER_MONEY, "PLAYER_MONEY");
			MONEY_DESTROY = false;
			StartCoroutine (MONEY_COUR ());
		}


		// Clips are chosen by random index, so FENCE_, LIGHT_, STRAW_ and BOX_ need three clips
		// and TRASH_ and BARREL_ two.
		if (HIT_SND > 0) {
			if (HIT_SND == 1) {
				HIT_RND = Random.Range (0, 3);
				AudioSource.PlayClipAtPoint (FENCE_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 2) {
				AudioSource.PlayClipAtPoint (METAL_1, Camera.main.transform.position);
			}

			if (HIT_SND == 3) {
				HIT_RND = Random.Range (0, 2);
				AudioSource.PlayClipAtPoint (TRASH_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 4) {
				HIT_RND = Random.Range (0, 3);
				AudioSource.PlayClipAtPoint (LIGHT_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 5) {
				HIT_RND = Random.Range (0, 3);
				AudioSource.PlayClipAtPoint (STRAW_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 6) {
				HIT_RND = Random.Range (0, 2);
				AudioSource.PlayClipAtPoint (BARREL_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 7) {
				HIT_RND = Random.Range (0, 3);
				AudioSource.PlayClipAtPoint (BOX_ [HIT_RND], Camera.main.transform.position);
			}

			if (HIT_SND == 9) {
				AudioSource.PlayClipAtPoint (HYDRANT_SND, Camera.main.transform.position);
			}


			HIT_SND = 0;
		}


		// One splat per request: a random splat sound and a screen effect parented to the camera,
		// tinted by fruit kind 1 to 3.
		if (SCREEN_FRUIT_FX > 0) {

			SPLAT_RND = Random.Range (0, 2);

			if (SPLAT_RND == 0) {
				AudioSource.PlayClipAtPoint (SPLAT_1, Camera.main.transform.position);
			} else {
				AudioSource.PlayClipAtPoint (SPLAT_2, Camera.main.transform.position);
			}

			GameObject FRUIT_SCR_FX_TEMP = Instantiate (FRUIT_SCR_FX, transform.position, transform.rotation);
			FRUIT_SCR_FX_TEMP.transform.SetParent (Camera.main.transform, false);
			if (SCREEN_FRUIT_FX == 1) {
				FRUIT_SCR_FX_TEMP.GetComponent<Fruit_screen_Fx> ().SETCOLOR (new Color (1, 0.88f, 0));
			}

			if (SCREEN_FRUIT_FX == 2) {
				FRUIT_SCR_FX_TEMP.GetComponent<Fruit_screen_Fx> ().SETCOLOR (new Color (0.77f, 1, 0));
			}

			if (SCREEN_FRUIT_FX == 3) {
				FRUIT_SCR_FX_TEMP.GetComponent<Fruit_screen_Fx> ().SETCOLOR (new Color (0, 0.97f, 0.5f));
			}

			SCREEN_FRUIT_FX = 0;
		}
	}

	public void CLOSE_ROAD()
	{
		// Closing a road notice clears the PASSENGER_FAIL flag the notice set.
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		ROAD_CLOSED_ui.SetActive (false);
		ROAD_OPEN_ui.SetActive (false);
		TAXI_MANAGER.PASSENGER_FAIL = false;
	}

	public void SET_ZOOM_MAP()
	{
		AudioSource.PlayClipAtPoint (UI_CLICK2, Camera.main.transform.position);
		ZOOM_MAP = !ZOOM_MAP;
	}

	IEnumerator SHOW_XP_COUR()
	{
		// Computes and saves the XP gain, keeping the old progress so CHECK_XP can animate from
		// it.
		OLD_PROGRESS = PLAYER_LEVEL_PROGRESS;
		// Level 0 gains a flat 0.5 after a race or 0.25 otherwise.
		if (PLAYER_LEVEL == 0) {
			if (AFTER_RACE) {
				NEW_XP = PLAYER_LEVEL_PROGRESS = PLAYER_LEVEL_PROGRESS + 0.5f;
			} else {
				NEW_XP = PLAYER_LEVEL_PROGRESS = PLAYER_LEVEL_PROGRESS + 0.25f;
			}
		} else {

			// Otherwise gain = 0.55 / divisor (0.65 or 0.75 with the XP perks), where the divisor
			// is level / 2.7 after a race or level / 2 otherwise, with fixed values for levels
			// 1–4. Example: level 10 gains 0.11 in free roam and about 0.149 after a race; level 2
			// in free roam gains 0.55 / 1.7 ≈ 0.32.
			if (AFTER_RACE) {
				XP_DIVISOR = PLAYER_LEVEL / 2.7f;
			
				if (PLAYER_LEVEL == 1) {
					XP_DIVISOR = 1.3f;
				}

				if (PLAYER_LEVEL == 2) {
					XP_DIVISOR = 1.4f;
				}

				if (PLAYER_LEVEL == 3) {
					XP_DIVISOR = 1.5f;
				}

				if (PLAYER_LEVEL == 4) {
					XP_DIVISOR = 1.6f;
				}
					
				
			} else {
				XP_DIVISOR = PLAYER_LEVEL / 2f;
			

				if (PLAYER_LEVEL == 1) {
					XP_DIVISOR = 1.5f;
				}

				if (PLAYER_LEVEL == 2) {
					XP_DIVISOR = 1.7f;
				}

				if (PLAYER_LEVEL == 3) {
					XP_DIVISOR = 2.1f;
				}

				if (PLAYER_LEVEL == 4) {
					XP_DIVISOR = 2.3f;
				}

			}
				
			if (MORE_XP > 0) {
				if (MORE_XP == 1) {
					NEW_XP = PLAYER_LEVEL_PROGRESS = PLAYER_LEVEL_PROGRESS + 0.65f / XP_DIVISOR;
				}

				if (MORE_XP == 2) {
					NEW_XP = PLAYER_LEVEL_PROGRESS = PLAYER_LEVEL_PROGRESS + 0.75f / XP_DIVISOR;
				}

			} else {
				NEW_XP = PLAYER_LEVEL_PROGRESS = PLAYER_LEVEL_PROGRESS + 0.55f / XP_DIVISOR;
			}

		}
		// The saved value is read back so the static matches storage.
		ES2.Save<float> (NEW_XP, "PLAYER_LEVEL_PROGRESS");
		PLAYER_LEVEL_PROGRESS = ES2.Load<float> ("PLAYER_LEVEL_PROGRESS");
		XP_UI.SetActive (false);
		XP_UI.SetActive (true);
		if (MENU_MANAGER.LANGUAGE == 1) {
			CURRENT_XP_TXT.text = PLAYER_LEVEL + " ур.";
		} else {
			CURRENT_XP_TXT.text = PLAYER_LEVEL + " lv";
		}
		CURRENT_XP_IMG.fillAmount = OLD_PROGRESS;
		// The bar stays up 15 real seconds, during which CHECK_XP animates it.
		yield return new WaitForSecondsRealtime (15);
		XP_UI.SetActive (false);
	}
}
