/*
 * Runs the main-menu scene of a Unity driving game: first-run language and consent screens,
 * one-time seeding of saved defaults, and navigation among the main, game, school, location,
 * garage, farm, driver, shop and bonus panels, done by toggling GameObjects and switching cameras.
 * Almost all persistent state lives in the ES2 save store under string keys, and most methods read
 * and write those keys on the spot; only the garage keeps cached copies (CAR_1..CAR_10,
 * CURRENT_MONEY, SELECTED_CAR), loaded in OPEN_GARAGE and refreshed after a purchase. Awake
 * decides whether the language screen appears and, if so, disables the component. Start seeds
 * defaults, applies graphics and audio settings and spawns the character. Update spins the sky and
 * the garage car and runs the daily-bonus countdown and coin payout. Garage browsing goes through
 * the SPAWN_CAR coroutine, which replaces the shown car, fills in its stats, price and required
 * level, and schedules the buy, select or current-car controls.
 */
using UnityEngine;
using System.Collections;
using System;

#pragma warning disable 0219

/// <summary>
/// Start sets the volume of GetComponent&lt;AudioSource&gt;(), so the GameObject carrying this
/// component needs an AudioSource. The public fields are scene references set in the inspector; any
/// of them left unassigned throws as soon as a method touching it runs.
/// </summary>
public class MENU_MANAGER : MonoBehaviour
{

//======================GDPR

	public GameObject BIRD_UI;
	public UnityEngine.UI.Text BIRD_RECORD;

public static float APPODEAL_ADS_TIMER;
public static bool CONNECT_GPG;

	public GameObject FREE_MONEY_UI, FREE_DETAIL_UI, SHOPFREE_MONEY_LOADING, SHOPFREE_DETAIL_LOADING, SHOPFREE_MONEY, SHOPFREE_DETAIL;
    public UnityEngine.UI.Text LOADING_LOCATION;
	public GameObject RATE_GAME_UI, TUTORIAL, TUTORIAL2, TUTORIAL3, TUTORIAL4, TUTORIAL5, TUTORIAL6, TUTORIAL7, BUY_CAR_BEFORE;
	public UnityEngine.UI.Scrollbar SCROLL;
	public GameObject GDPR_UI;
	public GameObject GDPC_CANCEL_UI, GDPC_ACCEPT_UI,POLITIC_UI;
    /// <summary>
    /// 0 selects the English strings and 1 the Russian ones in every text this class sets. Awake
    /// copies it from the saved LANGUAGE key and CONTINUE writes both, so the static and the save
    /// agree after the language screen.
    /// </summary>
    public static int LANGUAGE;
    /// <summary>
    /// Written by PLAY_SCHOOL just before it loads scene index 5: 1 when the taxi panel is active,
    /// 2 for medic, 3 for cop. If none of the three panels is active it keeps whatever value it had
    /// before.
    /// </summary>
    public static int SELECT_SCHOOL_;
//Text
    public UnityEngine.UI.Text GAME_CURRENT_MONEY_TXT, GAME_CURRENT_LEVEL_TXT, GAME_CURRENT_GEAR_TXT;
    public UnityEngine.UI.Image GAME_CURRENT_XP_IMG;

    public GameObject TAXI_PROGRESS, MED_PROGRESS, COP_PROGRESS;
    public GameObject TAXI_AVAIBLE, TAXI_NO_AVAIBLE, TAXI_COMPLETE, MED_AVAIBLE, MED_NO_AVAIBLE, MED_COMPLETE, COP_AVAIBLE, COP_NO_AVAIBLE, COP_COMPLETE,FARM_NO_AVAILBE;
    public GameObject SCHOOL_MENU, SCHOOL_TAXI, SCHOOL_MEDIC, SCHOOL_COP;
    public UnityEngine.UI.Button SELECT_SCHOOL;

    public AudioClip BUY_CAR_VOICE, VOICE_BONUS;
    public AudioClip[] VOICE_WELCOME;

    private float DISPLAY_RESOLUTION;
    private int SCR_X,SCR_Y;

//Canvas
	public GameObject LOADING_CANVAS, TIRE_SMOKE_3D, BUY_FX2, BUY_FX, EFFECT_SPAWN;

//Авто
	public GameObject[] GARAGE_CARS;

public GameObject[] CHARACTERS;

//Машина основная

	public GameObject MENU_CAR;

//Камера
	public GameObject GAMECAMERA, MAINCAMERA, DRIVERCAMERA, GARAGECAMERA, FARMCAMERA,SHOPCAMERA;

//Заспавненная машина
	public static GameObject CURRENT_CAR_OBJ;

//UI
	public GameObject CARINFO_UI, BUYCAR_UI, NEWCAR_POPUP, ZAMOK_IMAGE, NEED_LEVEL_POPUP, BYED_OBJ, COST_OBJ, UPGARDE_OBJ, TUNING_OBJ;

//Полоски машин
	public GameObject[] CARINFO_POWER, CARINFO_SPEED, CARINFO_CONTROL;
//Кнопки
	public GameObject	BUYCAR_BUTTON, SELECT_BUTTON, CURRENT_CAR;
    public UnityEngine.UI.Image CURRENT_XP_IMG, CURRENT_XP_IMG2;

//Текст
	public UnityEngine.UI.Text BUYCAR_TEXT, NEEDLV_TXT;

	public Sprite BUYCAR_AVAILIBLE, BUYCAR_NOT_AVAILIBLE;

	public UnityEngine.UI.Button START_BUTTON;

	public Sprite START_BUTTON_ON, START_BUTTON_OFF;
	public GameObject FARM_LOC, CITY_LOC, OPTIONS_MENU, MAINMENU_UI,STARTMENU_UI,CITYLOCKED_UI,RACEMENU_UI,GAMEMENU_UI,BONUSMENU_UI,DRIVERMENU_UI,GARAGEMENU_UI,UPGRADEMENU_UI,TUNINGMENU_UI,BONUSGET_UI, FARMMENU_UI,SHOPMENU_UI,TARGETS_UI;

    public GameObject SHOP_MONEY_MENU, SHOP_GEAR_MENU, SHOP_COIN_BUTTON, SHOP_GEAR_BUTTON;
    public Sprite SHOP_AVAILIBLE, SHOP_NOT_AVAILIBLE;

    public UnityEngine.UI.Text SHOP_CURRENT_SEED_TXT, SHOP_CURRENT_MONEY_TXT, SHOP_CURRENT_LEVEL_TXT, SHOP_CURRENT_GEAR_TXT;
    public UnityEngine.UI.Image SHOP_CURRENT_XP_IMG;


//Бонус
	public UnityEngine.UI.Button BONUS_BUTTON;
	public Sprite planka_power, planka_speed, planka_control, planka_off;

//Текст
	public UnityEngine.UI.Text BONUS_TXT, CURRENT_MONEY_TXT, CURRENT_MONEY_TXT2, CURRENT_MONEY_TXT3, CURRENT_LV_TXT, CURRENT_LV_TXT2,MONEY_ADD_BONUS_TXT, GARAGE_CAR_NAME, GARAGE_CAR_COST;

//Звуки

	public AudioClip BACK_SND, NEXT_SND, CLICK_SND, MONEY_SND, CARCHANGE_SND, BUY_CAR_SND, CAR_SND;

	/// <summary>
	/// Stats, price and required level of the car currently shown in the garage. SPAWN_CAR fills
	/// them from its per-index table; CHECK_CAR compares CAR_COST and CAR_LEVEL against money and
	/// level, and BUY_CAR_ACCEPT subtracts CAR_COST.
	/// </summary>
	private int CAR_COST,CAR_POWER_INT,CAR_SPEED_INT,CAR_CONTROL_INT;

/// <summary>
/// LOADING_LEVEL tells the next scene which location to load (0 or 1, set by PLAY_BUTTON).
/// PLAYER_LEVEL is a cached copy of the saved level, set in Start and refreshed by OPEN_DRIVER and
/// OPEN_GARAGE. MONEY_ is the bonus amount this class displays and pays out; here it is only read
/// and cleared, so its value is assigned outside this class.
/// </summary>
public static int LOADING_LEVEL, PLAYER_LEVEL, MONEY_;
public static bool BONUS_AVAILABLE;
	/// <summary>
	/// Coins from a claimed bonus still waiting to be counted onto CURRENT_MONEY; BONUS drains it
	/// by 100 per tick and saves the balance when it falls below 2.
	/// </summary>
	private int PENDING_MONEY_;
	/// <summary>
	/// Set by GRAB_BONUS and consumed on the next BONUS call, which hands MONEY_ over to
	/// PENDING_MONEY_.
	/// </summary>
	private bool ADD_MONEY_;

	/// <summary>
	/// Working copy of PLAYER_MONEY. It is reloaded when the garage, driver or bonus screen opens;
	/// purchases and bonus payouts change this copy first and then write it back to the save.
	/// </summary>
	private int CURRENT_MONEY; //Деньги при входе

	/// <summary>
	/// Index 0..9 into GARAGE_CARS. The matching save keys are numbered one higher, so index 0 is
	/// CAR1 and index 9 is CAR10. NEXT_CAR and PREV_CAR wrap it within that range.
	/// </summary>
	public static int SPAWN_CAR_; //Текущая машина ID

	/// <summary>
	/// Copy of the saved SELECT_CAR. SPAWN_CAR compares it with SPAWN_CAR_ to decide whether an
	/// owned car shows the current-car marker or the select button.
	/// </summary>
	private int SELECTED_CAR; //Текущая машина выбраная

	/// <summary>
	/// Seconds accumulated since the last 100-coin step of the bonus payout; reset to 0 after each
	/// step.
	/// </summary>
	private float TIMER_;

	/// <summary>
	/// Short-date strings compared in Start to tell whether the stored reward time falls on today's
	/// date.
	/// </summary>
	private string REWARD_DAY, TODAY;

	private int CAR_LEVEL;

	private float XaxisRotation;

	/// <summary>
	/// Cached ownership flags from the keys CAR1..CAR10, 1 for owned and 0 for not, read by the
	/// per-index branches of SPAWN_CAR.
	/// </summary>
	private int CAR_1, CAR_2, CAR_3, CAR_4, CAR_5, CAR_6, CAR_7, CAR_8, CAR_9, CAR_10;

	private int JJA;

	/// <summary>
	/// Runs before Start. On a save with no POLITIC key it writes the first-run keys; the check
	/// that follows then finds POLITIC_RESULT at 0 and shows the language screen instead of the
	/// menu.
	/// </summary>
	void Awake ()
	{
        // POLITIC acts as the marker that first-run keys exist; it is written only here, so this
        // block runs once per save.
        if (!ES2.Exists("POLITIC"))
        {
            MAINMENU_UI.SetActive(false);
            ES2.Save(0, "POLITIC_RESULT");
            ES2.Save(0, "GDPR");
            ES2.Save(1, "POLITIC");
            ES2.Save(0, "LANGUAGE");
            ES2.Save(0, "RUS_VOICE");
        }

        // POLITIC_RESULT is set to 1 before the language screen is even shown, so the screen
        // appears only on the first launch, even if the player quits without pressing continue.
        if (ES2.Load<int>("POLITIC_RESULT") == 0)
        {
            ES2.Save(1, "POLITIC_RESULT");
            START_UI.SetActive(true);
            // A disabled MonoBehaviour gets neither Start nor Update, so no defaults are seeded
            // and no menu logic runs until CONTINUE reloads the scene with the component enabled.
            this.enabled = false;
        }
        else
        {
            // Any saved value other than 0 is treated as 1.
            if (ES2.Load<int>("LANGUAGE") == 0)
            {
                MENU_MANAGER.LANGUAGE = 0;
            }
            else
                MENU_MANAGER.LANGUAGE = 1;
        }


	}

    /// <summary>
    /// Chooses the language from whichever selector highlight is active: SELECT_RUS active gives 1,
    /// anything else gives 0, including the case where neither has been picked. RUS_VOICE is saved
    /// in step with LANGUAGE. Reloading scene index 0 reruns Awake, which now takes the else branch
    /// because POLITIC_RESULT is already 1.
    /// </summary>
    public void CONTINUE()
    {
        if (SELECT_RUS.activeInHierarchy == true)
        {
            ES2.Save(1, "LANGUAGE");
            ES2.Save(1, "RUS_VOICE");
            LANGUAGE = 1;
        }
        else
        {
            ES2.Save(0, "LANGUAGE");
            ES2.Save(0, "RUS_VOICE");   
            LANGUAGE = 0;
        }
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Language-screen references. SELECT_ENG_ and SELECT_RUS_ toggle the two highlights and enable
    /// CONTINUE_BUTTON; CONTINUE reads SELECT_RUS to decide.
    /// </summary>
    public GameObject START_UI, SELECT_ENG, SELECT_RUS;
    public UnityEngine.UI.Text CONTINUE_BUTTON_TXT;
    public UnityEngine.UI.Button CONTINUE_BUTTON;
    public UnityEngine.UI.Text TITLE_TXT;

    /// <summary>
    /// Makes English the only active highlight so that CONTINUE sees SELECT_RUS inactive, enables
    /// the continue button and switches the screen's own labels to English at full opacity.
    /// </summary>
    public void SELECT_ENG_()
    {
        SELECT_ENG.SetActive(true);
        SELECT_RUS.SetActive(false);
        CONTINUE_BUTTON.interactable = true;
        TITLE_TXT.text = "SELECT LANGUAGE";
        CONTINUE_BUTTON_TXT.text = "CONTINUE";
        CONTINUE_BUTTON_TXT.color = new Color(1, 1, 1, 1f);
    }

    /// <summary>
    /// Mirror of SELECT_ENG_: activates only the Russian highlight, which CONTINUE reads as
    /// LANGUAGE 1, and relabels the screen in Russian.
    /// </summary>
    public void SELECT_RUS_()
    {
        SELECT_ENG.SetActive(false);
        SELECT_RUS.SetActive(true);
        CONTINUE_BUTTON.interactable = true;
        TITLE_TXT.text = "ВЫБОР ЯЗЫКА";
        CONTINUE_BUTTON_TXT.text = "ПРОДОЛЖИТЬ";
        CONTINUE_BUTTON_TXT.color = new Color(1, 1, 1, 1f);
    }

    /// <summary>
    /// Passes its string argument straight to Application.OpenURL, so a UI button can supply the
    /// address as its event parameter.
    /// </summary>
    public void OPEN_URL(string URL)
    {
        Application.OpenURL(URL);
    }

    /// <summary>
    /// Consent flow: POLITIC_UI leads to GDPR_UI, whose accept or cancel leads to one of two result
    /// panels, and CLOSE_GDPR from either result leads to START_UI.
    /// </summary>
    public void ACCEPT_POLITIC()
    {
        ES2.Save(1, "POLITIC_RESULT");
        POLITIC_UI.SetActive(false);
        GDPR_UI.SetActive(true);
    }

    /// <summary>
    /// Stores 0 under GDPR when the player declines; ACCEPT_GDPR stores 1. This class writes the
    /// key but never reads it.
    /// </summary>
    public void CANCEL_GDPR()
    {
        ES2.Save(0, "GDPR");
        GDPR_UI.SetActive(false);
        GDPC_CANCEL_UI.SetActive(true);
    }
    public void ACCEPT_GDPR()
    {
        ES2.Save(1, "GDPR");
        GDPR_UI.SetActive(false);
        GDPC_ACCEPT_UI.SetActive(true);
    }

    /// <summary>
    /// Hides both result panels at once because only one of them was opened, then hands over to the
    /// language screen.
    /// </summary>
    public void CLOSE_GDPR()
    {
        GDPC_CANCEL_UI.SetActive(false);
        GDPC_ACCEPT_UI.SetActive(false);
        START_UI.SetActive(true);
    }


//ADS#######################################################################33
	public void WATCH_FREE_MONEY()
	{
		ES2.Save(DateTime.Now.ToShortDateString(), "FREE_MONEY_SHOP");
        FREE_MONEY_UI.SetActive(false);
        SHOPFREE_MONEY.SetActive(false);
        SHOPFREE_MONEY_LOADING.SetActive(false);
		ES2.Save(ES2.Load<int>("PLAYER_MONEY")+250, "PLAYER_MONEY");
		SHOP_CURRENT_MONEY_TXT.text = string.Empty + ES2.Load<int>("PLAYER_MONEY");
	}
	public void CANCEL_FREE_MONEY()
	{
		FREE_MONEY_UI.SetActive(false);
	}
	/// <summary>
	/// Same pattern as WATCH_FREE_MONEY for gear: the date goes to FREE_DETAIL_SHOP and PLAYER_GEAR
	/// rises by 10, for example 0 becomes 10.
	/// </summary>
	public void WATCH_FREE_DETAIL()
	{
		ES2.Save(DateTime.Now.ToShortDateString(), "FREE_DETAIL_SHOP");
        FREE_DETAIL_UI.SetActive(false);
        SHOPFREE_DETAIL.SetActive(false);
        SHOPFREE_DETAIL_LOADING.SetActive(false);
		ES2.Save(ES2.Load<int>("PLAYER_GEAR")+10, "PLAYER_GEAR");
		SHOP_CURRENT_GEAR_TXT.text = string.Empty + ES2.Load<int>("PLAYER_GEAR");
	}
	public void CANCEL_FREE_DETAIL()
	{
		FREE_DETAIL_UI.SetActive(false);
	}
	
	/// <summary>
	/// Each DEFAULT_CONFIG* flag guards its own one-time block, and the blocks are checked
	/// independently. A save that already has DEFAULT_CONFIG but lacks DEFAULT_CONFIG_6 receives
	/// only the mission keys. On a fresh save all four blocks run in the order 6, 4, 3 and then the
	/// main block, which writes the CAR9 and CAR10 keys again with the same values block 3 has just
	/// written.
	/// </summary>
	void Start ()
	{
        // Cleared on every menu entry; the menu itself never sets it back to true.
        GAME_MANAGER.START_RACE_FROM_MENU = false;
        if (!ES2.Exists("DEFAULT_CONFIG_6"))
        {
            // Creates MISSION_0 through MISSION_35, 36 keys in all, each starting at 0.
            for (int i = 0; i < 36; i++)
            {
                ES2.Save(0, "MISSION_" + i);
            }
            ES2.Save(true, "DEFAULT_CONFIG_6");
        }

        if (!ES2.Exists("DEFAULT_CONFIG_4"))
        {
            ES2.Save(0, "BEST_SCORE");
            ES2.Save(0, "CUR_SCORE");
            ES2.Save(0, "VILLY_TUTORIAL");
            ES2.Save(1, "VSYNC");

            ES2.Save(true, "DEFAULT_CONFIG_4");
        }

        // Gives a save that has the main defaults but no DEFAULT_CONFIG_3 the upgrade, look and
        // name keys for the ninth and tenth cars, matching what the main block writes for CAR9 and
        // CAR10.
        if (!ES2.Exists("DEFAULT_CONFIG_3"))
        {
            ES2.Save(0, "CAR9");
            ES2.Save(0, "CAR9_ENGINE");
            ES2.Save(0, "CAR9_TIRES");
            ES2.Save(0, "CAR9_KPP");
            ES2.Save(0, "CAR9_BRAKES");
            ES2.Save(0, "CAR9_NITRO");
            ES2.Save(0, "CAR9_SUSP");
            ES2.Save(0, "CAR9_WEIGHT");

            ES2.Save(0, "CAR10");
            ES2.Save(0, "CAR10_ENGINE");
            ES2.Save(0, "CAR10_TIRES");
            ES2.Save(0, "CAR10_KPP");
            ES2.Save(0, "CAR10_BRAKES");
            ES2.Save(0, "CAR10_NITRO");
            ES2.Save(0, "CAR10_SUSP");
            ES2.Save(0, "CAR10_WEIGHT");

            ES2.Save(5, "CAR9_FRONT");
            ES2.Save(5, "CAR9_BACK");
            ES2.Save(5, "CAR9_MIDDLE");
            ES2.Save(2, "CAR9_WHEELS");
            ES2.Save(0, "CAR9_CAMBER");
            ES2.Save(1f, "CAR9_LIGHT_R");
            ES2.Save(1f, "CAR9_LIGHT_G");
            ES2.Save(1f, "CAR9_LIGHT_B");
            ES2.Save(0, "CAR9_LIGHT");
            ES2.Save("DRIVER", "CAR9_NAME");

            ES2.Save(6, "CAR10_FRONT");
            ES2.Save(6, "CAR10_BACK");
            ES2.Save(6, "CAR10_MIDDLE");
            ES2.Save(2, "CAR10_WHEELS");
            ES2.Save(0, "CAR10_CAMBER");
            ES2.Save(1f, "CAR10_LIGHT_R");
            ES2.Save(1f, "CAR10_LIGHT_G");
            ES2.Save(1f, "CAR10_LIGHT_B");
            ES2.Save(0, "CAR10_LIGHT");
            ES2.Save("DRIVER", "CAR10_NAME");
            ES2.Save(true, "DEFAULT_CONFIG_3");
        }

        // Main first-run block: settings, currency, progress, tutorials, characters, cars, track
        // times, houses, missions and school keys. Every key a later ES2.Load here reads must
        // already exist, which this block guarantees on a fresh save.
        if (!ES2.Exists("DEFAULT_CONFIG"))
        {
            ES2.Save(0, "DRIFT_REC");
            ES2.Save(0, "DESTROY_REC");
            ES2.Save(0, "AIR_REC");
            // Records the screen size found at first launch; this class saves it but does not read
            // it.
            ES2.Save(Screen.width, "DISPLAY_X");
            ES2.Save(Screen.height, "DISPLAY_Y");
            ES2.Save(string.Empty, "FREE_MONEY_SHOP");
            ES2.Save(string.Empty, "FREE_DETAIL_SHOP");
            ES2.Save(0.8f, "RESOLUTION");
            ES2.Save(3, "TEXTURES");
            ES2.Save(2, "VIEW_DISTANCE");
            ES2.Save(2, "WATER_QUALITY");
            ES2.Save(2, "TERRAIN");
            ES2.Save(1, "FILTER");
            ES2.Save(1, "SHADOW");
            ES2.Save(1, "SKIDMARK");
            ES2.Save(0, "BLOOMFX");
            ES2.Save(1, "CONTROL");
            ES2.Save(1f, "SPEED_CONTROL");
            ES2.Save(1f, "SPEED_TILT");
            ES2.Save(1f, "WHEEL_SIZE");
            ES2.Save(1f, "MAIN_VOLUME");
            ES2.Save(0.65f, "MUSIC_VOLUME");
            ES2.Save(0.65f, "RADIO_VOLUME");
            ES2.Save(1, "MUSIC_TRACK");
            ES2.Save(1, "TRAFFIC");
            ES2.Save(1, "VIEW");
            ES2.Save(0, "VIBRO");
            ES2.Save(1, "RAIN");
            ES2.Save(0, "BENCHMARK");
            ES2.Save(0, "PLAYER_SEED");
            ES2.Save(1f, "WATER");
            ES2.Save(0, "PLAYER_GEAR");
            // Starting money is 3500. The first garage car (index 0) costs 3000, which leaves 500,
            // exactly the taxi school fee that PLAY_SCHOOL charges.
            ES2.Save(3500, "PLAYER_MONEY");
            ES2.Save(0, "ALL_MONEY");
            ES2.Save(0, "SALE_ALL");
            ES2.Save(0, "DAY_ALL");
            ES2.Save(0, "ALL_EVENTS");
            // Level and progress start at 0. Progress is a float used directly as an Image
            // fillAmount, so it is expected to lie between 0 and 1.
            ES2.Save(0, "PLAYER_LEVEL");
            ES2.Save(0f, "PLAYER_LEVEL_PROGRESS");
            // Both selections are indices: SELECT_CAR into GARAGE_CARS and SELECT_CHARACTER into
            // CHARACTERS, which Start and CLOSE_DRIVER instantiate.
            ES2.Save(0, "SELECT_CAR");
            ES2.Save(0, "SELECT_CHARACTER");

            ES2.Save(0, "TAXI_DRIVER_LEVEL");
            ES2.Save(0f, "TAXI_DRIVER_PROGRESS");

            ES2.Save(0, "MEDIC_DRIVER_LEVEL");
            ES2.Save(0f, "MEDIC_DRIVER_PROGRESS");

            ES2.Save(0, "COP_DRIVER_LEVEL");
            ES2.Save(0f, "COP_DRIVER_PROGRESS");

            ES2.Save(0, "END_GAME");
            ES2.Save(0, "RATE_GAME");
            ES2.Save(0, "TUTORIAL_1");
            ES2.Save(0, "TUTORIAL_2");
            ES2.Save(0, "TUTORIAL_3");
            ES2.Save(0, "TUTORIAL_4");
            ES2.Save(0, "TUTORIAL_5");
            ES2.Save(0, "TUTORIAL_6");
            ES2.Save(0, "TUTORIAL_7");
            ES2.Save(0, "TUTORIAL_8");
            ES2.Save(0, "TUTORIAL_9");
            ES2.Save(0, "TUTORIAL_10");
            ES2.Save(0, "TUTORIAL_11");
            ES2.Save(0, "ROAD_INFO");
            ES2.Save(0, "TUTORIAL_12");
            ES2.Save(0, "TUTORIAL_13");
            ES2.Save(0, "TUTORIAL_14");
            ES2.Save(0, "TUTORIAL_15");
            ES2.Save(0, "TUTORIAL_16");
            ES2.Save(0, "TUTORIAL_17");
            ES2.Save(0, "TUTORIAL_18");
            ES2.Save(0, "TUTORIAL_19");
            ES2.Save(0, "TUTORIAL_20");
            ES2.Save(0, "TUTORIAL_21");

            // CHAR1 is the only character unlocked at the start.
            ES2.Save(1, "CHAR1");
            ES2.Save(0, "CHAR8");
            ES2.Save(0, "CHAR15");
            ES2.Save(0, "CHAR2");
            ES2.Save(0, "CHAR9");
            ES2.Save(0, "CHAR3");
            ES2.Save(0, "CHAR10");
            ES2.Save(0, "CHAR4");
            ES2.Save(0, "CHAR11");
            ES2.Save(0, "CHAR5");
            ES2.Save(0, "CHAR12");
            ES2.Save(0, "CHAR6");
            ES2.Save(0, "CHAR13");
            ES2.Save(0, "CHAR7");
            ES2.Save(0, "CHAR14");

            // No car is owned at the start. OPEN_GAMEMENU and OPEN_FERM require CAR1 == 1, so the
            // game and farm screens stay closed until the first car is bought.
            ES2.Save(0, "CAR1");
            ES2.Save(0, "CAR1_ENGINE");
            ES2.Save(0, "CAR1_TIRES");
            ES2.Save(0, "CAR1_KPP");
            ES2.Save(0, "CAR1_BRAKES");
            ES2.Save(0, "CAR1_NITRO");
            ES2.Save(0, "CAR1_SUSP");
            ES2.Save(0, "CAR1_WEIGHT");

            ES2.Save(0, "CAR2");
            ES2.Save(0, "CAR2_ENGINE");
            ES2.Save(0, "CAR2_TIRES");
            ES2.Save(0, "CAR2_KPP");
            ES2.Save(0, "CAR2_BRAKES");
            ES2.Save(0, "CAR2_NITRO");
            ES2.Save(0, "CAR2_SUSP");
            ES2.Save(0, "CAR2_WEIGHT");

            ES2.Save(0, "CAR3");
            ES2.Save(0, "CAR3_ENGINE");
            ES2.Save(0, "CAR3_TIRES");
            ES2.Save(0, "CAR3_KPP");
            ES2.Save(0, "CAR3_BRAKES");
            ES2.Save(0, "CAR3_NITRO");
            ES2.Save(0, "CAR3_SUSP");
            ES2.Save(0, "CAR3_WEIGHT");

            ES2.Save(0, "CAR4");
            ES2.Save(0, "CAR4_ENGINE");
            ES2.Save(0, "CAR4_TIRES");
            ES2.Save(0, "CAR4_KPP");
            ES2.Save(0, "CAR4_BRAKES");
            ES2.Save(0, "CAR4_NITRO");
            ES2.Save(0, "CAR4_SUSP");
            ES2.Save(0, "CAR4_WEIGHT");

            ES2.Save(0, "CAR5");
            ES2.Save(0, "CAR5_ENGINE");
            ES2.Save(0, "CAR5_TIRES");
            ES2.Save(0, "CAR5_KPP");
            ES2.Save(0, "CAR5_BRAKES");
            ES2.Save(0, "CAR5_NITRO");
            ES2.Save(0, "CAR5_SUSP");
            ES2.Save(0, "CAR5_WEIGHT");

            ES2.Save(0, "CAR6");
            ES2.Save(0, "CAR6_ENGINE");
            ES2.Save(0, "CAR6_TIRES");
            ES2.Save(0, "CAR6_KPP");
            ES2.Save(0, "CAR6_BRAKES");
            ES2.Save(0, "CAR6_NITRO");
            ES2.Save(0, "CAR6_SUSP");
            ES2.Save(0, "CAR6_WEIGHT");

            ES2.Save(0, "CAR7");
            ES2.Save(0, "CAR7_ENGINE");
            ES2.Save(0, "CAR7_TIRES");
            ES2.Save(0, "CAR7_KPP");
            ES2.Save(0, "CAR7_BRAKES");
            ES2.Save(0, "CAR7_NITRO");
            ES2.Save(0, "CAR7_SUSP");
            ES2.Save(0, "CAR7_WEIGHT");

            ES2.Save(0, "CAR8");
            ES2.Save(0, "CAR8_ENGINE");
            ES2.Save(0, "CAR8_TIRES");
            ES2.Save(0, "CAR8_KPP");
            ES2.Save(0, "CAR8_BRAKES");
            ES2.Save(0, "CAR8_NITRO");
            ES2.Save(0, "CAR8_SUSP");
            ES2.Save(0, "CAR8_WEIGHT");

            ES2.Save(0, "CAR9");
            ES2.Save(0, "CAR9_ENGINE");
            ES2.Save(0, "CAR9_TIRES");
            ES2.Save(0, "CAR9_KPP");
            ES2.Save(0, "CAR9_BRAKES");
            ES2.Save(0, "CAR9_NITRO");
            ES2.Save(0, "CAR9_SUSP");
            ES2.Save(0, "CAR9_WEIGHT");

            ES2.Save(0, "CAR10");
            ES2.Save(0, "CAR10_ENGINE");
            ES2.Save(0, "CAR10_TIRES");
            ES2.Save(0, "CAR10_KPP");
            ES2.Save(0, "CAR10_BRAKES");
            ES2.Save(0, "CAR10_NITRO");
            ES2.Save(0, "CAR10_SUSP");
            ES2.Save(0, "CAR10_WEIGHT");


            ES2.Save(0, "CAR1_FRONT");
            ES2.Save(0, "CAR1_BACK");
            ES2.Save(0, "CAR1_MIDDLE");
            ES2.Save(0, "CAR1_WHEELS");
            ES2.Save(0, "CAR1_CAMBER");
            ES2.Save(1f, "CAR1_LIGHT_R");
            ES2.Save(1f, "CAR1_LIGHT_G");
            ES2.Save(1f, "CAR1_LIGHT_B");
            ES2.Save(0, "CAR1_LIGHT");
            ES2.Save("DRIVER", "CAR1_NAME");

            ES2.Save(1, "CAR2_FRONT");
            ES2.Save(1, "CAR2_BACK");
            ES2.Save(1, "CAR2_MIDDLE");
            ES2.Save(1, "CAR2_WHEELS");
            ES2.Save(0, "CAR2_CAMBER");
            ES2.Save(1f, "CAR2_LIGHT_R");
            ES2.Save(1f, "CAR2_LIGHT_G");
            ES2.Save(1f, "CAR2_LIGHT_B");
            ES2.Save(0, "CAR2_LIGHT");
            ES2.Save("DRIVER", "CAR2_NAME");


            ES2.Save(2, "CAR3_FRONT");
            ES2.Save(2, "CAR3_BACK");
            ES2.Save(2, "CAR3_MIDDLE");
            ES2.Save(4, "CAR3_WHEELS");
            ES2.Save(0, "CAR3_CAMBER");
            ES2.Save(1f, "CAR3_LIGHT_R");
            ES2.Save(1f, "CAR3_LIGHT_G");
            ES2.Save(1f, "CAR3_LIGHT_B");
            ES2.Save(0, "CAR3_LIGHT");
            ES2.Save("DRIVER", "CAR3_NAME");


            ES2.Save(3, "CAR4_FRONT");
            ES2.Save(3, "CAR4_BACK");
            ES2.Save(0, "CAR4_MIDDLE");
            ES2.Save(0, "CAR4_WHEELS");
            ES2.Save(0, "CAR4_CAMBER");
            ES2.Save(1f, "CAR4_LIGHT_R");
            ES2.Save(1f, "CAR4_LIGHT_G");
            ES2.Save(1f, "CAR4_LIGHT_B");
            ES2.Save(0, "CAR4_LIGHT");
            ES2.Save("DRIVER", "CAR4_NAME");


            ES2.Save(4, "CAR5_FRONT");
            ES2.Save(2, "CAR5_BACK");
            ES2.Save(3, "CAR5_MIDDLE");
            ES2.Save(1, "CAR5_WHEELS");
            ES2.Save(0, "CAR5_CAMBER");
            ES2.Save(1f, "CAR5_LIGHT_R");
            ES2.Save(1f, "CAR5_LIGHT_G");
            ES2.Save(1f, "CAR5_LIGHT_B");
            ES2.Save(0, "CAR5_LIGHT");
            ES2.Save("DRIVER", "CAR5_NAME");


            ES2.Save(0, "CAR6_FRONT");
            ES2.Save(4, "CAR6_BACK");
            ES2.Save(4, "CAR6_MIDDLE");
            ES2.Save(5, "CAR6_WHEELS");
            ES2.Save(0, "CAR6_CAMBER");
            ES2.Save(1f, "CAR6_LIGHT_R");
            ES2.Save(1f, "CAR6_LIGHT_G");
            ES2.Save(1f, "CAR6_LIGHT_B");
            ES2.Save(0, "CAR6_LIGHT");
            ES2.Save("DRIVER", "CAR6_NAME");


            ES2.Save(5, "CAR7_FRONT");
            ES2.Save(5, "CAR7_BACK");
            ES2.Save(5, "CAR7_MIDDLE");
            ES2.Save(2, "CAR7_WHEELS");
            ES2.Save(0, "CAR7_CAMBER");
            ES2.Save(1f, "CAR7_LIGHT_R");
            ES2.Save(1f, "CAR7_LIGHT_G");
            ES2.Save(1f, "CAR7_LIGHT_B");
            ES2.Save(0, "CAR7_LIGHT");
            ES2.Save("DRIVER", "CAR7_NAME");


            ES2.Save(6, "CAR8_FRONT");
            ES2.Save(6, "CAR8_BACK");
            ES2.Save(6, "CAR8_MIDDLE");
            ES2.Save(2, "CAR8_WHEELS");
            ES2.Save(0, "CAR8_CAMBER");
            ES2.Save(1f, "CAR8_LIGHT_R");
            ES2.Save(1f, "CAR8_LIGHT_G");
            ES2.Save(1f, "CAR8_LIGHT_B");
            ES2.Save(0, "CAR8_LIGHT");
            ES2.Save("DRIVER", "CAR8_NAME");


            ES2.Save(5, "CAR9_FRONT");
            ES2.Save(5, "CAR9_BACK");
            ES2.Save(5, "CAR9_MIDDLE");
            ES2.Save(2, "CAR9_WHEELS");
            ES2.Save(0, "CAR9_CAMBER");
            ES2.Save(1f, "CAR9_LIGHT_R");
            ES2.Save(1f, "CAR9_LIGHT_G");
            ES2.Save(1f, "CAR9_LIGHT_B");
            ES2.Save(0, "CAR9_LIGHT");
            ES2.Save("DRIVER", "CAR9_NAME");


            ES2.Save(6, "CAR10_FRONT");
            ES2.Save(6, "CAR10_BACK");
            ES2.Save(6, "CAR10_MIDDLE");
            ES2.Save(2, "CAR10_WHEELS");
            ES2.Save(0, "CAR10_CAMBER");
            ES2.Save(1f, "CAR10_LIGHT_R");
            ES2.Save(1f, "CAR10_LIGHT_G");
            ES2.Save(1f, "CAR10_LIGHT_B");
            ES2.Save(0, "CAR10_LIGHT");
            ES2.Save("DRIVER", "CAR10_NAME");


            // Empty time strings for three groups of twenty stages each, S0 to S19, under F1, F2
            // and F3.
            ES2.Save(string.Empty, "F1_S0_TIME");
            ES2.Save(string.Empty, "F1_S1_TIME");
            ES2.Save(string.Empty, "F1_S2_TIME");
            ES2.Save(string.Empty, "F1_S3_TIME");
            ES2.Save(string.Empty, "F1_S4_TIME");
            ES2.Save(string.Empty, "F1_S5_TIME");
            ES2.Save(string.Empty, "F1_S6_TIME");
            ES2.Save(string.Empty, "F1_S7_TIME");
            ES2.Save(string.Empty, "F1_S8_TIME");
            ES2.Save(string.Empty, "F1_S9_TIME");
            ES2.Save(string.Empty, "F1_S10_TIME");
            ES2.Save(string.Empty, "F1_S11_TIME");
            ES2.Save(string.Empty, "F1_S12_TIME");
            ES2.Save(string.Empty, "F1_S13_TIME");
            ES2.Save(string.Empty, "F1_S14_TIME");
            ES2.Save(string.Empty, "F1_S15_TIME");
            ES2.Save(string.Empty, "F1_S16_TIME");
            ES2.Save(string.Empty, "F1_S17_TIME");
            ES2.Save(string.Empty, "F1_S18_TIME");
            ES2.Save(string.Empty, "F1_S19_TIME");

            ES2.Save(string.Empty, "F2_S0_TIME");
            ES2.Save(string.Empty, "F2_S1_TIME");
            ES2.Save(string.Empty, "F2_S2_TIME");
            ES2.Save(string.Empty, "F2_S3_TIME");
            ES2.Save(string.Empty, "F2_S4_TIME");
            ES2.Save(string.Empty, "F2_S5_TIME");
            ES2.Save(string.Empty, "F2_S6_TIME");
            ES2.Save(string.Empty, "F2_S7_TIME");
            ES2.Save(string.Empty, "F2_S8_TIME");
            ES2.Save(string.Empty, "F2_S9_TIME");
            ES2.Save(string.Empty, "F2_S10_TIME");
            ES2.Save(string.Empty, "F2_S11_TIME");
            ES2.Save(string.Empty, "F2_S12_TIME");
            ES2.Save(string.Empty, "F2_S13_TIME");
            ES2.Save(string.Empty, "F2_S14_TIME");
            ES2.Save(string.Empty, "F2_S15_TIME");
            ES2.Save(string.Empty, "F2_S16_TIME");
            ES2.Save(string.Empty, "F2_S17_TIME");
            ES2.Save(string.Empty, "F2_S18_TIME");
            ES2.Save(string.Empty, "F2_S19_TIME");

            ES2.Save(string.Empty, "F3_S0_TIME");
            ES2.Save(string.Empty, "F3_S1_TIME");
            ES2.Save(string.Empty, "F3_S2_TIME");
            ES2.Save(string.Empty, "F3_S3_TIME");
            ES2.Save(string.Empty, "F3_S4_TIME");
            ES2.Save(string.Empty, "F3_S5_TIME");
            ES2.Save(string.Empty, "F3_S6_TIME");
            ES2.Save(string.Empty, "F3_S7_TIME");
            ES2.Save(string.Empty, "F3_S8_TIME");
            ES2.Save(string.Empty, "F3_S9_TIME");
            ES2.Save(string.Empty, "F3_S10_TIME");
            ES2.Save(string.Empty, "F3_S11_TIME");
            ES2.Save(string.Empty, "F3_S12_TIME");
            ES2.Save(string.Empty, "F3_S13_TIME");
            ES2.Save(string.Empty, "F3_S14_TIME");
            ES2.Save(string.Empty, "F3_S15_TIME");
            ES2.Save(string.Empty, "F3_S16_TIME");
            ES2.Save(string.Empty, "F3_S17_TIME");
            ES2.Save(string.Empty, "F3_S18_TIME");
            ES2.Save(string.Empty, "F3_S19_TIME");

            ES2.Save(0, "FIELD1");
            ES2.Save(0, "FIELD2");
            ES2.Save(0, "FIELD3");

            // An empty reward-time string makes GetNextRewardTime return the current time, so
            // CanRewardNow is true and the daily bonus is available on first launch.
            ES2.Save(string.Empty, "NextRewardTimePPK");

            // BONUS_DAY counts claimed days; GRAB_BONUS increments it and wraps it, and Start
            // resets it to 0 when a day has been missed.
            ES2.Save(0, "BONUS_DAY");
            ES2.Save(string.Empty, "WORD_OF_DAY");
            ES2.Save(0, "WORD_DAY");
            ES2.Save(0, "LETTERS");

            ES2.Save(0, "DAILY_MISSION_DAY");
            ES2.Save(string.Empty, "DAILY_MISSION");
            ES2.Save(0, "DAILY_MISSION_1");
            ES2.Save(0, "DAILY_MISSION_2");
            ES2.Save(0, "DAILY_MISSION_3");

            ES2.Save(0, "DAILY_MISSION_1_NEED");
            ES2.Save(0, "DAILY_MISSION_2_NEED");
            ES2.Save(0, "DAILY_MISSION_3_NEED");

            ES2.Save(string.Empty, "DAILY_MISSION_1_TYPE");
            ES2.Save(string.Empty, "DAILY_MISSION_2_TYPE");
            ES2.Save(string.Empty, "DAILY_MISSION_3_TYPE");

            // Twenty-two houses, HOUSE_0 to HOUSE_21, each with a state of 0 and an empty time
            // string.
            ES2.Save(0, "HOUSE_0");
            ES2.Save(string.Empty, "HOUSE_0_TIME");

            ES2.Save(0, "HOUSE_1");
            ES2.Save(string.Empty, "HOUSE_1_TIME");

            ES2.Save(0, "HOUSE_2");
            ES2.Save(string.Empty, "HOUSE_2_TIME");

            ES2.Save(0, "HOUSE_3");
            ES2.Save(string.Empty, "HOUSE_3_TIME");

            ES2.Save(0, "HOUSE_4");
            ES2.Save(string.Empty, "HOUSE_4_TIME");

            ES2.Save(0, "HOUSE_5");
            ES2.Save(string.Empty, "HOUSE_5_TIME");

            ES2.Save(0, "HOUSE_6");
            ES2.Save(string.Empty, "HOUSE_6_TIME");

            ES2.Save(0, "HOUSE_7");
            ES2.Save(string.Empty, "HOUSE_7_TIME");

            ES2.Save(0, "HOUSE_8");
            ES2.Save(string.Empty, "HOUSE_8_TIME");

            ES2.Save(0, "HOUSE_9");
            ES2.Save(string.Empty, "HOUSE_9_TIME");

            ES2.Save(0, "HOUSE_10");
            ES2.Save(string.Empty, "HOUSE_10_TIME");

            ES2.Save(0, "HOUSE_11");
            ES2.Save(string.Empty, "HOUSE_11_TIME");

            ES2.Save(0, "HOUSE_12");
            ES2.Save(string.Empty, "HOUSE_12_TIME");

            ES2.Save(0, "HOUSE_13");
            ES2.Save(string.Empty, "HOUSE_13_TIME");

            ES2.Save(0, "HOUSE_14");
            ES2.Save(string.Empty, "HOUSE_14_TIME");

            ES2.Save(0, "HOUSE_15");
            ES2.Save(string.Empty, "HOUSE_15_TIME");

            ES2.Save(0, "HOUSE_16");
            ES2.Save(string.Empty, "HOUSE_16_TIME");

            ES2.Save(0, "HOUSE_17");
            ES2.Save(string.Empty, "HOUSE_17_TIME");

            ES2.Save(0, "HOUSE_18");
            ES2.Save(string.Empty, "HOUSE_18_TIME");

            ES2.Save(0, "HOUSE_19");
            ES2.Save(string.Empty, "HOUSE_19_TIME");

            ES2.Save(0, "HOUSE_20");
            ES2.Save(string.Empty, "HOUSE_20_TIME");

            ES2.Save(0, "HOUSE_21");
            ES2.Save(string.Empty, "HOUSE_21_TIME");

            // RACE_0..RACE_82 and RACE_TRAFFIC0..RACE_TRAFFIC61 start at 0.
            for (int i = 0; i < 83; i++)
            {
                ES2.Save(0, "RACE_" + i);
            }
            for (int i = 0; i < 62; i++)
            {
                ES2.Save(0, "RACE_TRAFFIC" + i);
            }
            // The school progress keys exist in two spellings, with and without an underscore
            // before the index, each for indices 0..23, and all start at 0.
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_TRAFFIC" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_CHECKPOINT" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_ORIENT" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_REACT" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_TRAFFIC_" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_CHECKPOINT_" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_ORIENT_" + i);
            }
            for (int i = 0; i < 24; i++)
            {
                ES2.Save(0, "SCHOOL_REACT_" + i);
            }

            // The license start flags gate the one-time school fees in PLAY_SCHOOL and the
            // continue state in CHECK_SCHOOL; the license flags mark a school as complete.
            ES2.Save(1, "SCHOOL_LEVEL_0");
            ES2.Save(1, "SCHOOL_LEVEL_16");
            ES2.Save(1, "SCHOOL_LEVEL");
            ES2.Save(0, "TAXI_LICENSE_START");
            ES2.Save(0, "MEDIC_LICENSE_START");
            ES2.Save(0, "COP_LICENSE_START");
            ES2.Save(0, "TAXI_LICENSE");
            ES2.Save(0, "MEDIC_LICENSE");
            ES2.Save(0, "COP_LICENSE");

            // SKIP_DAY holds today's date and SKIP_TODAY starts at 3.
            ES2.Save(DateTime.Now.ToShortDateString(), "SKIP_DAY");
            ES2.Save(3, "SKIP_TODAY");

            ES2.Save(true, "DEFAULT_CONFIG");

        }


        // From here on everything runs on every launch, after seeding, so the loads below always
        // find their keys.
        Application.targetFrameRate = 60;
        // Terrain.activeTerrain must exist in the scene, otherwise these two lines throw and the
        // rest of Start is skipped.
        Terrain.activeTerrain.heightmapPixelError = 10f;
        Terrain.activeTerrain.basemapDistance = 120f;
        GAME_MANAGER.SHOW_WORD = false;
        // TEXTURES values 0..3 map to the quality level of the same index. Any other value leaves
        // the current quality level as it is. The false argument tells Unity not to apply
        // expensive changes such as anti-aliasing immediately.
        if (ES2.Load<int>("TEXTURES") == 0)
        {
            QualitySettings.SetQualityLevel(0, false);    
        }
        if (ES2.Load<int>("TEXTURES") == 1)
        {
            QualitySettings.SetQualityLevel(1, false);    
        }
        if (ES2.Load<int>("TEXTURES") == 2)
        {
            QualitySettings.SetQualityLevel(2, false);
        }
        if (ES2.Load<int>("TEXTURES") == 3)
        {
            QualitySettings.SetQualityLevel(3, false);
        }
        // VSYNC 1 syncs to every vertical blank; any other value turns vsync off, so
        // targetFrameRate above applies.
        if (ES2.Load<int>("VSYNC") == 1)
        {
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }

        // With bloom on, FxPro is enabled on the four gameplay and menu cameras and kept off on
        // the farm and shop cameras. With bloom off nothing is touched, so each camera keeps its
        // scene setting.
        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            GAMECAMERA.GetComponent<FxPro>().enabled = true;
            MAINCAMERA.GetComponent<FxPro>().enabled = true;
            DRIVERCAMERA.GetComponent<FxPro>().enabled = true;
            GARAGECAMERA.GetComponent<FxPro>().enabled = true;
            FARMCAMERA.GetComponent<FxPro>().enabled = false;
            SHOPCAMERA.GetComponent<FxPro>().enabled = false;
        }

        // Time.timeScale is global and survives scene loads, so it is set back to 1 here.
        Time.timeScale = 1;
		AudioListener.volume = ES2.Load<float>("MAIN_VOLUME");
		// Music plays 0.15 below the saved level: the default 0.65 becomes 0.5.
		GetComponent<AudioSource>().volume = ES2.Load<float>("MUSIC_VOLUME") - 0.15f;

		MAINCAMERA.SetActive(true);
        GARAGECAMERA.SetActive(false);
        MAINMENU_UI.SetActive(true);
		GAMEMENU_UI.SetActive(false);
		BONUSMENU_UI.SetActive(false);
        TIRE_SMOKE_3D.SetActive(true);
        // Resets the bonus streak when a reward is due and the stored reward time's date is not
        // today. Example: the stored time was yesterday at 10:00 and the game opens today, so the
        // dates differ, the reward time becomes now and BONUS_DAY returns to 0. If the stored time
        // was earlier today, the dates match and the streak is kept. The single & evaluates both
        // sides, so CanRewardNow runs even when BONUS_DAY is 0.
        if (ES2.Load<int>("BONUS_DAY") > 0 & CanRewardNow())
		{
            // The key holds DateTime.ToBinary as a decimal string, written by StoreNextRewardTime
            // or by the line below.
            REWARD_DAY = System.DateTime.FromBinary(Convert.ToInt64(ES2.Load<string>("NextRewardTimePPK"))).ToShortDateString();
			TODAY = System.DateTime.Now.ToShortDateString();
            
			if (REWARD_DAY != TODAY)
			{
				ES2.Save(System.DateTime.Now.ToBinary().ToString(), "NextRewardTimePPK");
				ES2.Save(0, "BONUS_DAY");
			}
		}

        // The first visit shows the first tutorial; every later visit plays the welcome voice,
        // which START_VOICE plays only for LANGUAGE 1.
        if (ES2.Load<int>("TUTORIAL_1") == 0)
        {
            TUTORIAL.SetActive(true);
            ES2.Save(1, "TUTORIAL_1");
        }
        else
        {
            StartCoroutine(START_VOICE());
        }

        // Spawns the selected character for the menu view. The saved SELECT_CHARACTER must be a
        // valid index into CHARACTERS. Its drag-rotate control is disabled so that only garage
        // cars respond to dragging.
        GameObject CHARACTER = Instantiate(CHARACTERS[ES2.Load<int>("SELECT_CHARACTER")], transform.position, transform.rotation);
        CHARACTER.transform.position = new Vector3(200.58f, 30.45f, 263.68f);
        CHARACTER.transform.rotation = Quaternion.Euler(0, 230.5f, 0);
        CHARACTER.GetComponent<Mouse_drag_rotate_scale_control>().enabled = false;
        // LOADING_LEVEL starts at 0 each time the menu loads; PLAY_BUTTON sets it before leaving.
        MENU_MANAGER.LOADING_LEVEL = 0;
        MENU_MANAGER.PLAYER_LEVEL = ES2.Load<int>("PLAYER_LEVEL");

        // Frees assets left from the previous scene and forces a collection once setup is done.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}

	/// <summary>
	/// Closes the panel and loads scene index 7.
	/// </summary>
	public void LOAD_VILLY()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		BIRD_UI.SetActive(false);
		Application.LoadLevel(7);
	}

	public void CLOSE_VILLY()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		BIRD_UI.SetActive(false);
	}
	/// <summary>
	/// Fills the record label from BEST_SCORE each time the panel opens.
	/// </summary>
	public void OPEN_VILLY()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		BIRD_UI.SetActive(true);
		BIRD_RECORD.text = string.Empty + ES2.Load<int>("BEST_SCORE");
	}

	/// <summary>
	/// Closing stores 4 under RATE_GAME, the same value ACCEPT_RATE stores; this class writes the
	/// key but does not read it.
	/// </summary>
	public void CLOSE_RATE()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		RATE_GAME_UI.SetActive(false);
		ES2.Save(4, "RATE_GAME");
	}
	/// <summary>
	/// Opens the store page in the browser and marks the prompt as answered with the same value
	/// CLOSE_RATE uses.
	/// </summary>
	public void ACCEPT_RATE()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		RATE_GAME_UI.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citydriver");
		ES2.Save(4, "RATE_GAME");

	}

	public void ACHIV_GET()
	{

	}


	/// <summary>
	/// Material whose _Rotation is advanced every frame by Update.
	/// </summary>
	public Material SKY_DAY;
	/// <summary>
	/// Grows by Time.deltaTime / 1.3, about 0.77 per second or 46 per minute, and is never wrapped.
	/// </summary>
	private float sky_rotate;
	

	/// <summary>
	/// Runs every frame while the component is enabled. BONUS is called regardless of which panel
	/// is showing, so the reward countdown and any coin payout keep running off-screen.
	/// </summary>
	void Update ()
	{
		sky_rotate += Time.deltaTime / 1.3f;
		SKY_DAY.SetFloat ("_Rotation", sky_rotate);

		BONUS();

	// Turns the garage car at 13 degrees per second around Y. CURRENT_CAR_OBJ is null while
	// SPAWN_CAR swaps cars, which skips the rotation.
	if (CURRENT_CAR_OBJ != null) {	
			CURRENT_CAR_OBJ.transform.Rotate (0, 13*Time.deltaTime, 0);
		}

		

	}


	public UnityEngine.UI.Button SELECT_SCHOOL_BUTTON;
    public UnityEngine.UI.Text SCHOOL_TEXT;
	/// <summary>
	/// Charges a school's fee only the first time it is started: taxi 500, medic 2500, cop 5000. It
	/// then sets the matching LICENSE_START flag so that returning later is free. Example: 3500
	/// money and a taxi start gives 3000 saved. CHECK_SCHOOL disables the button when money is
	/// below the fee and the school has not been started, which is what stops an unaffordable press
	/// reaching this method.
	/// </summary>
	public void PLAY_SCHOOL()
	{
        AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
        // The three checks are independent ifs; with exactly one panel active, as the school
        // navigation keeps it, exactly one of them runs.
        if (SCHOOL_TAXI.activeInHierarchy == true)
        {
            SELECT_SCHOOL_ = 1;
            if (ES2.Load<int>("TAXI_LICENSE_START") == 0)
            {
                int OLD_MONEY = ES2.Load<int>("PLAYER_MONEY");
                OLD_MONEY = OLD_MONEY - 500;
                ES2.Save(OLD_MONEY, "PLAYER_MONEY");
                ES2.Save(1, "TAXI_LICENSE_START");
            }
        }
        if (SCHOOL_MEDIC.activeInHierarchy == true)
        {
            SELECT_SCHOOL_ = 2;
            if (ES2.Load<int>("MEDIC_LICENSE_START") == 0)
            {
                int OLD_MONEY = ES2.Load<int>("PLAYER_MONEY");
                OLD_MONEY = OLD_MONEY - 2500;
                ES2.Save(OLD_MONEY, "PLAYER_MONEY");
                ES2.Save(1, "MEDIC_LICENSE_START");
            }
        }
        if (SCHOOL_COP.activeInHierarchy == true)
        {
            SELECT_SCHOOL_ = 3;
            if (ES2.Load<int>("COP_LICENSE_START") == 0)
            {
                int OLD_MONEY = ES2.Load<int>("PLAYER_MONEY");
                OLD_MONEY = OLD_MONEY - 5000;
                ES2.Save(OLD_MONEY, "PLAYER_MONEY");
                ES2.Save(1, "COP_LICENSE_START");
            }
        }
		// Scene index 5 reads SELECT_SCHOOL_ through the static field.
		Application.LoadLevel(5);
	}

	public GameObject QUIT_MENU;
	/// <summary>
	/// The quit, options and achievement dialogs play their sounds at the main camera; the
	/// game-menu dialogs use GAMECAMERA, matching whichever camera is active for that screen.
	/// </summary>
	public void OPEN_QUIT()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.7f);
		QUIT_MENU.SetActive(true);
	}
	public void CANCEL_QUIT()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.7f);
		QUIT_MENU.SetActive(false);
	}
	public void ACCEPT_QUIT()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.7f);
		Application.Quit();
	}
	public void OPEN_OPTIONS()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.7f);
		MAINMENU_UI.SetActive(false);
		OPTIONS_MENU.SetActive(true);
	}
	public void CLOSE_OPTIONS()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.7f);
		MAINMENU_UI.SetActive(true);
		OPTIONS_MENU.SetActive(false);
	}

	/// <summary>
	/// Swaps the game menu for the targets panel and back; no state is saved.
	/// </summary>
	public void OPEN_TARGETSMENU()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(false);
		TARGETS_UI.SetActive(true);
	}

	public void CLOSE_TARGETSMENU()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(true);
		TARGETS_UI.SetActive(false);
	}

	public void OPEN_RACESMENU()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(false);
		RACEMENU_UI.SetActive(true);
	}

	public void CLOSE_RACESMENU()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(true);
		RACEMENU_UI.SetActive(false);
	}
	/// <summary>
	/// Shows the city location, which needs level 10. Example: at PLAYER_LEVEL 9 the start button
	/// gets the off sprite, becomes non-interactive and the lock panel appears; at 10 or more it is
	/// enabled. PLAYER_LEVEL is the cached static, refreshed from the save only in Start,
	/// OPEN_DRIVER and OPEN_GARAGE.
	/// </summary>
	public void NEXT_LOC()
	{
		AudioSource.PlayClipAtPoint(NEXT_SND, GAMECAMERA.transform.position, 0.7f);
		FARM_LOC.SetActive(false);
		CITY_LOC.SetActive(true);
        if (PLAYER_LEVEL < 10)
        {
            START_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
            START_BUTTON.interactable = false;
            CITYLOCKED_UI.SetActive(true);
        }
        else
        {
            START_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
            START_BUTTON.interactable = true;
            CITYLOCKED_UI.SetActive(false);
        }
	}
	/// <summary>
	/// The farm has no level gate, so the start button is always re-enabled here.
	/// </summary>
	public void PREV_LOC()
	{
		AudioSource.PlayClipAtPoint(NEXT_SND, GAMECAMERA.transform.position, 0.7f);
		FARM_LOC.SetActive(true);
		CITY_LOC.SetActive(false);
        START_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
        START_BUTTON.interactable = true;
	}
	/// <summary>
	/// The active location panel decides the target: the farm gives LOADING_LEVEL 0 and anything
	/// else gives 1. The loading label is set in the current language and the loading canvas is
	/// shown before scene index 1 is loaded.
	/// </summary>
	public void PLAY_BUTTON()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		if (FARM_LOC.activeInHierarchy == true)
		{
			LOADING_LEVEL = 0;
		}
		else
		{
			LOADING_LEVEL = 1;
		}

        if (LANGUAGE == 0)
        {
            if (LOADING_LEVEL == 0)
            {
                LOADING_LOCATION.text = "Green Valleys";
            }
            else
            {
                LOADING_LOCATION.text = "SunRise town";
            }
        }
        else
        {
            if (LOADING_LEVEL == 0)
            {
                LOADING_LOCATION.text = "Зеленые долины";
            }
            else
            {
                LOADING_LOCATION.text = "Санрайз таун";
            }
        }

        LOADING_CANVAS.SetActive(true);
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Steps taxi, then medic, then cop, and stops at cop without wrapping; a press on the cop
    /// panel only plays the sound. CHECK_SCHOOL reruns so that the button and labels match the new
    /// panel.
    /// </summary>
    public void NEXT_SCHOOL()
    {
        AudioSource.PlayClipAtPoint(NEXT_SND, GAMECAMERA.transform.position, 0.7f);
        if (SCHOOL_TAXI.activeInHierarchy == true)
        {
            SCHOOL_TAXI.SetActive(false);
            SCHOOL_MEDIC.SetActive(true);
            SCHOOL_COP.SetActive(false);
            CHECK_SCHOOL();
        }
        else
        {
            if (SCHOOL_MEDIC.activeInHierarchy == true)
            {
                SCHOOL_TAXI.SetActive(false);
                SCHOOL_MEDIC.SetActive(false);
                SCHOOL_COP.SetActive(true);
                CHECK_SCHOOL();
            }
        }
    }
    /// <summary>
    /// Reverse of NEXT_SCHOOL: cop, then medic, then taxi, and stops at taxi.
    /// </summary>
    public void PREV_SCHOOL()
    {
        AudioSource.PlayClipAtPoint(NEXT_SND, GAMECAMERA.transform.position, 0.7f);
        if (SCHOOL_COP.activeInHierarchy == true)
        {
            SCHOOL_TAXI.SetActive(false);
            SCHOOL_MEDIC.SetActive(true);
            SCHOOL_COP.SetActive(false);
            CHECK_SCHOOL();
        }
        else
        {
            if (SCHOOL_MEDIC.activeInHierarchy == true)
            {
                SCHOOL_TAXI.SetActive(true);
                SCHOOL_MEDIC.SetActive(false);
                SCHOOL_COP.SetActive(false);
                CHECK_SCHOOL();
            }
        }
    }


    /// <summary>
    /// For the active panel, applies three gates in order. First, the prerequisite car must be
    /// owned: CAR1 for taxi, CAR3 for medic, CAR5 for cop. Next, a finished license disables the
    /// button and shows the complete marker. Finally, money below the fee dims and disables the
    /// button, unless the school was already started, which re-enables it with a continue label.
    /// Example: medic panel, CAR3 = 1, MEDIC_LICENSE = 0, money 2000 and MEDIC_LICENSE_START = 1
    /// gives an enabled continue button even though 2000 &lt; 2500.
    /// </summary>
    void CHECK_SCHOOL()
    {
        if (SCHOOL_TAXI.activeInHierarchy == true)
        {
            // Not owning the prerequisite car skips every other check and shows the unavailable
            // marker with a dimmed, disabled button.
            if (ES2.Load<int>("CAR1") == 1)
            {
                TAXI_NO_AVAIBLE.SetActive(false);
                if (ES2.Load<int>("TAXI_LICENSE") == 0)
                {
                    TAXI_COMPLETE.SetActive(false);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                    // Below the 500 fee the button is disabled here, but the started-school branch
                    // just after can enable it again, so the order of these two checks matters.
                    if (ES2.Load<int>("PLAYER_MONEY") < 500)
                    {
                        TAXI_AVAIBLE.SetActive(true);
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                    }
                    else
                    {
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);
                        TAXI_AVAIBLE.SetActive(true);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                    }
                    // A started school shows the progress marker in place of the available one and
                    // always leaves the button usable.
                    if (ES2.Load<int>("TAXI_LICENSE_START") == 1)
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "Продолжить";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "continue";
                        }
                        TAXI_PROGRESS.SetActive(true);
                        TAXI_AVAIBLE.SetActive(false);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);
                    }
                    else
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "ВЫбрать";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "Select";
                        }
                        TAXI_PROGRESS.SetActive(false);
                    }
                }
                else
                {
                    if (LANGUAGE == 1)
                    {
                        SCHOOL_TEXT.text = "ВЫбрать";
                    }
                    else
                    {
                        SCHOOL_TEXT.text = "Select";
                    }
                    SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                    TAXI_COMPLETE.SetActive(true);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                }
            }
            else
            {
                if (LANGUAGE == 1)
                {
                    SCHOOL_TEXT.text = "ВЫбрать";
                }
                else
                {
                    SCHOOL_TEXT.text = "Select";
                }
                TAXI_NO_AVAIBLE.SetActive(true);
                SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }
        if (SCHOOL_MEDIC.activeInHierarchy == true)
        {
            // Same gate sequence as the taxi block, with CAR3 as the prerequisite and a fee of
            // 2500.
            if (ES2.Load<int>("CAR3") == 1)
            {
                MED_NO_AVAIBLE.SetActive(false);
                if (ES2.Load<int>("MEDIC_LICENSE") == 0)
                {
                    MED_COMPLETE.SetActive(false);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                    if (ES2.Load<int>("PLAYER_MONEY") < 2500)
                    {
                        MED_AVAIBLE.SetActive(true);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                    }
                    else
                    {
                        MED_AVAIBLE.SetActive(true);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);

                    }
                    if (ES2.Load<int>("MEDIC_LICENSE_START") == 1)
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "ПРОДОЛЖИТЬ";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "continue";
                        }
                        MED_PROGRESS.SetActive(true);
                        MED_AVAIBLE.SetActive(false);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);
                    }
                    else
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "ВЫбрать";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "Select";
                        }
                        MED_PROGRESS.SetActive(false);
                    }
                }
                else
                {
                    if (LANGUAGE == 1)
                    {
                        SCHOOL_TEXT.text = "ВЫбрать";
                    }
                    else
                    {
                        SCHOOL_TEXT.text = "Select";
                    }
                    MED_COMPLETE.SetActive(true);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                    SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                }
            }
            else
            {
                if (LANGUAGE == 1)
                {
                    SCHOOL_TEXT.text = "ВЫбрать";
                }
                else
                {
                    SCHOOL_TEXT.text = "Select";
                }
                SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                MED_NO_AVAIBLE.SetActive(true);
            }
        }
        if (SCHOOL_COP.activeInHierarchy == true)
        {
            // Same gate sequence again, with CAR5 as the prerequisite and a fee of 5000.
            if (ES2.Load<int>("CAR5") == 1)
            {
                COP_NO_AVAIBLE.SetActive(false);
                if (ES2.Load<int>("COP_LICENSE") == 0)
                {
                    COP_COMPLETE.SetActive(false);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;

                    if (ES2.Load<int>("PLAYER_MONEY") < 5000)
                    {
                        COP_AVAIBLE.SetActive(true);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                    }
                    else
                    {
                        COP_AVAIBLE.SetActive(true);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);

                    }
                    if (ES2.Load<int>("COP_LICENSE_START") == 1)
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "ПРОДОЛЖИТЬ";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "continue";
                        }
                        COP_PROGRESS.SetActive(true);
                        COP_AVAIBLE.SetActive(false);
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
                        SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                        SCHOOL_TEXT.color = new Color(1, 1, 1, 1f);
                    }
                    else
                    {
                        if (LANGUAGE == 1)
                        {
                            SCHOOL_TEXT.text = "ВЫбрать";
                        }
                        else
                        {
                            SCHOOL_TEXT.text = "Select";
                        }
                        COP_PROGRESS.SetActive(false);
                    }

                }
                else
                {
                    if (LANGUAGE == 1)
                    {
                        SCHOOL_TEXT.text = "ВЫбрать";
                    }
                    else
                    {
                        SCHOOL_TEXT.text = "Select";
                    }
                    COP_COMPLETE.SetActive(true);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                    SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                    SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                }
            }
            else
            {
                SCHOOL_TEXT.color = new Color(1, 1, 1, 0.5f);
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_OFF;
                SELECT_SCHOOL_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                COP_NO_AVAIBLE.SetActive(true);
                if (LANGUAGE == 1)
                {
                    SCHOOL_TEXT.text = "ВЫбрать";
                }
                else
                {
                    SCHOOL_TEXT.text = "Select";
                }
            }
        }
    }

    /// <summary>
    /// Always opens on the taxi panel, so CHECK_SCHOOL's taxi branch is the one that runs first.
    /// </summary>
    public void OPEN_SCHOOL()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
        GAMEMENU_UI.SetActive(false);
        SCHOOL_MENU.SetActive(true);
        SCHOOL_TAXI.SetActive(true);
        SCHOOL_MEDIC.SetActive(false);
        SCHOOL_COP.SetActive(false);
        CHECK_SCHOOL();
    }
    public void CLOSE_SCHOOL()
    {
        AudioSource.PlayClipAtPoint(BACK_SND, GAMECAMERA.transform.position, 0.7f);
        SCHOOL_MENU.SetActive(false);
        GAMEMENU_UI.SetActive(true);
    }

	
	/// <summary>
	/// Always opens on the farm with the start button enabled and the city lock hidden, whatever
	/// state NEXT_LOC left behind.
	/// </summary>
	public void OPEN_SELECTLOCATION()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(false);
		STARTMENU_UI.SetActive(true);
        CITYLOCKED_UI.SetActive(false);

		FARM_LOC.SetActive(true);
		CITY_LOC.SetActive(false);
        START_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = START_BUTTON_ON;
        START_BUTTON.interactable = true;
	}

	public void CLOSE_SELECTLOCATION()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, GAMECAMERA.transform.position, 0.7f);
		GAMEMENU_UI.SetActive(true);
		STARTMENU_UI.SetActive(false);
	}

	/// <summary>
	/// Requires CAR1, the first garage car, to be owned; otherwise it only shows the
	/// buy-a-car-first popup. The header labels are read fresh from the save each time the menu
	/// opens.
	/// </summary>
	public void OPEN_GAMEMENU()
	{

        if (ES2.Load<int>("CAR1") == 1)
        {



            if (ES2.Load<int>("TUTORIAL_4") == 0)
            {
                TUTORIAL4.SetActive(true);
                ES2.Save(1, "TUTORIAL_4");
            }

            GAME_CURRENT_MONEY_TXT.text = string.Empty + ES2.Load<int>("PLAYER_MONEY");
            GAME_CURRENT_GEAR_TXT.text = string.Empty + ES2.Load<int>("PLAYER_GEAR");
            if (LANGUAGE == 1)
            {
                GAME_CURRENT_LEVEL_TXT.text = ES2.Load<int>("PLAYER_LEVEL") + " ур";
            }
            else
            {
                GAME_CURRENT_LEVEL_TXT.text = ES2.Load<int>("PLAYER_LEVEL") + " lv";
            }
            GAME_CURRENT_XP_IMG.fillAmount = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");

            // Every camera switch in this class resets the ScreenFader on both the outgoing and
            // the incoming camera and sets their state to Out before the cameras are swapped.
            MAINCAMERA.GetComponent<ScreenFader>().reset();
            GAMECAMERA.GetComponent<ScreenFader>().reset();
            MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
            GAMECAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

            MAINCAMERA.SetActive(false);
            GAMECAMERA.SetActive(true);
            AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
            MAINMENU_UI.SetActive(false);
            GAMEMENU_UI.SetActive(true);

        }
        else
        {
            BUY_CAR_BEFORE.SetActive(true);
        }
    }

    public void CLOSE_BEFORE()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, GAMECAMERA.transform.position, 0.7f);
        BUY_CAR_BEFORE.SetActive(false);
    }
	
	/// <summary>
	/// Reverse of OPEN_GAMEMENU. It is also used as the way back from any game-menu subpanel that
	/// returns here.
	/// </summary>
	public void CLOSE_GAMEMENU()
	{
        MAINCAMERA.GetComponent<ScreenFader>().reset();
        GAMECAMERA.GetComponent<ScreenFader>().reset();
        MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
        GAMECAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

		MAINCAMERA.SetActive(true);
		GAMECAMERA.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.7f);
		MAINMENU_UI.SetActive(true);
		GAMEMENU_UI.SetActive(false);

        // Turning FxPro off and on again makes Unity call its OnDisable and OnEnable after the
        // main camera has been reactivated. The same two lines close the farm, driver and garage
        // screens.
        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            MAINCAMERA.GetComponent<FxPro>().enabled = false;
            MAINCAMERA.GetComponent<FxPro>().enabled = true;
        }

	}

    /// <summary>
    /// Tab switch: the selected tab gets the available sprite and its menu is shown, and the other
    /// tab is greyed and hidden. SELECT_GEARS does the reverse.
    /// </summary>
    public void SELECT_COINS()
    {
        SHOP_GEAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = SHOP_NOT_AVAILIBLE;
        SHOP_COIN_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = SHOP_AVAILIBLE;
        SHOP_MONEY_MENU.SetActive(true);
        SHOP_GEAR_MENU.SetActive(false);
    }
    public void SELECT_GEARS()
    {
        SHOP_GEAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = SHOP_AVAILIBLE;
        SHOP_COIN_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = SHOP_NOT_AVAILIBLE;
        SHOP_MONEY_MENU.SetActive(false);
        SHOP_GEAR_MENU.SetActive(true);
    }

	/// <summary>
	/// Shows the upgrade panel only when a garage car is spawned. During SPAWN_CAR's half-second
	/// wait CURRENT_CAR_OBJ is null, so a press then only plays the sound and hides the smoke. The
	/// tutorial flag is set on the first press in either case.
	/// </summary>
	public void OPEN_UPGRADE()
	{
		if (ES2.Load<int>("TUTORIAL_5") == 0)
		{
			TUTORIAL5.SetActive(true);
			ES2.Save(1, "TUTORIAL_5");
		}

		TIRE_SMOKE_3D.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, GARAGECAMERA.transform.position, 0.7f);
		if (CURRENT_CAR_OBJ != null)
		{
			GARAGEMENU_UI.SetActive(false);
			UPGRADEMENU_UI.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the garage controls and reopens the garage through OPEN_GARAGE, which respawns the
	/// saved selected car rather than the one being viewed and replays the camera fade.
	/// </summary>
	public void CLOSE_UPGRADE()
	{
		TIRE_SMOKE_3D.SetActive(true);
		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.7f);
		BUYCAR_BUTTON.SetActive(false);
		SELECT_BUTTON.SetActive(false);
		CURRENT_CAR.SetActive(false);
		UPGRADEMENU_UI.SetActive(false);
		OPEN_GARAGE();
	}

	public void OPEN_TUNING()
	{
		if (ES2.Load<int>("TUTORIAL_6") == 0)
		{
			TUTORIAL6.SetActive(true);
			ES2.Save(1, "TUTORIAL_6");
		}

		TIRE_SMOKE_3D.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, GARAGECAMERA.transform.position, 0.7f);
		if (CURRENT_CAR_OBJ != null)
		{
			GARAGEMENU_UI.SetActive(false);
			TUNINGMENU_UI.SetActive(true);
		}
	}

	/// <summary>
	/// Same return path as CLOSE_UPGRADE, for the tuning panel.
	/// </summary>
	public void CLOSE_TUNING()
	{
		TIRE_SMOKE_3D.SetActive(true);
		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.7f);
		BUYCAR_BUTTON.SetActive(false);
		SELECT_BUTTON.SetActive(false);
		CURRENT_CAR.SetActive(false);
		TUNINGMENU_UI.SetActive(false);
		OPEN_GARAGE();
	}

    public void CLOSE_NO_FARM()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);
        FARM_NO_AVAILBE.SetActive(false);
    }

    /// <summary>
    /// Like OPEN_GAMEMENU, this requires CAR1 to be owned; otherwise FARM_NO_AVAILBE is shown and
    /// CLOSE_NO_FARM hides it again.
    /// </summary>
    public void OPEN_FERM()
    {
        if (ES2.Load<int>("CAR1") == 1)
        {
            if (ES2.Load<int>("TUTORIAL_7") == 0)
            {
                TUTORIAL7.SetActive(true);
                ES2.Save(1, "TUTORIAL_7");
            }

            TIRE_SMOKE_3D.SetActive(false);
            AudioSource.PlayClipAtPoint(CLICK_SND, FARMCAMERA.transform.position, 0.50f);

            MAINCAMERA.GetComponent<ScreenFader>().reset();
            FARMCAMERA.GetComponent<ScreenFader>().reset();
            MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
            FARMCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

            MAINMENU_UI.SetActive(false);
            FARMMENU_UI.SetActive(true);
            MAINCAMERA.SetActive(false);
            FARMCAMERA.SetActive(true);
        }
        else
        {
            FARM_NO_AVAILBE.SetActive(true);
        }

    }
    /// <summary>
    /// Destroys every object tagged SEED before leaving, so none remain in the menu scene after the
    /// farm view closes.
    /// </summary>
    public void CLOSE_FERM()
	{
        TIRE_SMOKE_3D.SetActive(true);
		var SEEDS = GameObject.FindGameObjectsWithTag("SEED");
		foreach (GameObject SEED_OBJ in SEEDS)
		{
			Destroy(SEED_OBJ);
		}

		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.50f);

		MAINCAMERA.GetComponent<ScreenFader>().reset();
		FARMCAMERA.GetComponent<ScreenFader>().reset();
		MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
		FARMCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

		MAINMENU_UI.SetActive(true);
		FARMMENU_UI.SetActive(false);
		MAINCAMERA.SetActive(true);
		FARMCAMERA.SetActive(false);
        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            MAINCAMERA.GetComponent<FxPro>().enabled = false;
            MAINCAMERA.GetComponent<FxPro>().enabled = true;
        }
	}

	/// <summary>
	/// Hides the menu car while the driver camera is active; CLOSE_DRIVER shows it again. Level,
	/// progress and money labels are read fresh from the save.
	/// </summary>
	public void OPEN_DRIVER()
	{
	
			
		TIRE_SMOKE_3D.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, DRIVERCAMERA.transform.position, 0.50f);
		CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
		PLAYER_LEVEL = ES2.Load<int>("PLAYER_LEVEL");
        if (LANGUAGE == 1)
        {
            CURRENT_LV_TXT2.text = PLAYER_LEVEL + " ур";
        }
        else
        {
            CURRENT_LV_TXT2.text = PLAYER_LEVEL + " lv";
        }
		CURRENT_XP_IMG2.fillAmount = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
		CURRENT_MONEY_TXT3.text = string.Empty + CURRENT_MONEY;

		MAINCAMERA.GetComponent<ScreenFader>().reset();
		DRIVERCAMERA.GetComponent<ScreenFader>().reset();
		MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
		DRIVERCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;


		MENU_CAR.SetActive(false);
		MAINMENU_UI.SetActive(false);
		DRIVERMENU_UI.SetActive(true);
		MAINCAMERA.SetActive(false);
		DRIVERCAMERA.SetActive(true);
	}

	/// <summary>
	/// Destroys one object named UPGRADE_FX3(Clone) if it exists, then every CHARACTER-tagged
	/// object, and spawns the character saved under SELECT_CHARACTER. A character change made on
	/// the driver screen therefore shows on the main menu.
	/// </summary>
	public void CLOSE_DRIVER()
	{
		TIRE_SMOKE_3D.SetActive(true);

		GameObject UPGRADE_FX = GameObject.Find("UPGRADE_FX3(Clone)");

		if (UPGRADE_FX != null)
		{
			Destroy(UPGRADE_FX);
		}

		AudioSource.PlayClipAtPoint(BACK_SND, MAINCAMERA.transform.position, 0.50f);

		DRIVERCAMERA.GetComponent<ScreenFader>().reset();
		MAINCAMERA.GetComponent<ScreenFader>().reset();
		DRIVERCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
		MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;


		DRIVERMENU_UI.SetActive(false);
		MAINMENU_UI.SetActive(true);
		DRIVERCAMERA.SetActive(false);
		MAINCAMERA.SetActive(true);
        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            MAINCAMERA.GetComponent<FxPro>().enabled = false;
            MAINCAMERA.GetComponent<FxPro>().enabled = true;
        }

		MENU_CAR.SetActive(true);

		GameObject[] OLD_CHARACTERS = GameObject.FindGameObjectsWithTag("CHARACTER");
		foreach (GameObject OLD_CHARACTER in OLD_CHARACTERS)
		{
			Destroy(OLD_CHARACTER);
		}

        GameObject CHARACTER = Instantiate(CHARACTERS[ES2.Load<int>("SELECT_CHARACTER")], transform.position, transform.rotation);
        CHARACTER.transform.position = new Vector3(201.23f, 30.45f, 263.23f);
        CHARACTER.transform.rotation = Quaternion.Euler(0, 230.5f, 0);
        CHARACTER.GetComponent<Mouse_drag_rotate_scale_control>().enabled = false;
	}

	/// <summary>
	/// Loads ownership, selection, money and level into the cached fields, moves the single
	/// CHARACTER-tagged object beside the car (FindGameObjectWithTag must find one, or this
	/// throws), switches to the garage camera and spawns the saved selected car. The garage panel
	/// is activated before SPAWN_CAR starts because the coroutine only spawns while that panel is
	/// active.
	/// </summary>
	public void OPEN_GARAGE()
	{
		if (ES2.Load<int>("TUTORIAL_2") == 0)
		{
			TUTORIAL2.SetActive(true);
			ES2.Save(1, "TUTORIAL_2");
		}

		TIRE_SMOKE_3D.SetActive(false);
		NEED_LEVEL_POPUP.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, GARAGECAMERA.transform.position, 0.50f);

		CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
		PLAYER_LEVEL = ES2.Load<int>("PLAYER_LEVEL");
        if (LANGUAGE == 1)
        {
            CURRENT_LV_TXT.text = PLAYER_LEVEL + " ур";
        }
        else
        {
            CURRENT_LV_TXT.text = PLAYER_LEVEL + " lv";
        }
		CURRENT_XP_IMG.fillAmount = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
		SELECTED_CAR = ES2.Load<int>("SELECT_CAR");
        CAR_1 = ES2.Load<int>("CAR1");
        CAR_2 = ES2.Load<int>("CAR2");
        CAR_3 = ES2.Load<int>("CAR3");
        CAR_4 = ES2.Load<int>("CAR4");
        CAR_5 = ES2.Load<int>("CAR5");
        CAR_6 = ES2.Load<int>("CAR6");
        CAR_7 = ES2.Load<int>("CAR7");
        CAR_8 = ES2.Load<int>("CAR8");
        CAR_9 = ES2.Load<int>("CAR9");
        CAR_10 = ES2.Load<int>("CAR10");
		CURRENT_MONEY_TXT2.text = string.Empty + CURRENT_MONEY;

		GARAGECAMERA.GetComponent<ScreenFader>().reset();
		MAINCAMERA.GetComponent<ScreenFader>().reset();
		GARAGECAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
		MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

		GameObject PLAYER = GameObject.FindGameObjectWithTag("CHARACTER");
		PLAYER.transform.position = new Vector3(211.5f, 30.45f, 263.00f);
		PLAYER.transform.rotation = Quaternion.Euler(0, 226, 0);

		MENU_CAR.SetActive(false);
		MAINMENU_UI.SetActive(false);
		GARAGEMENU_UI.SetActive(true);
		MAINCAMERA.SetActive(false);
		GARAGECAMERA.SetActive(true);
		SPAWN_CAR_ = SELECTED_CAR;
		UPGARDE_OBJ.SetActive(false);
		TUNING_OBJ.SetActive(false);
		StartCoroutine(SPAWN_CAR());
	}

	/// <summary>
	/// Advances the shown car and wraps 9 to 0. A new spawn starts only when a car is already
	/// shown. During a spawn's wait the index still moves, and the running coroutine reads
	/// SPAWN_CAR_ after its wait. Example: at index 3, a press starts a spawn and sets 4; a second
	/// press inside the half second sets 5 without a new spawn; the coroutine then shows car 5.
	/// </summary>
	public void NEXT_CAR()
	{
		TUNING_OBJ.SetActive(false);
		UPGARDE_OBJ.SetActive(false);
		AudioSource.PlayClipAtPoint(NEXT_SND, GARAGECAMERA.transform.position, 0.50f);
		SPAWN_CAR_ = SPAWN_CAR_ + 1;
		if (SPAWN_CAR_ > 9)
		{
			SPAWN_CAR_ = 0;
		}
		if (CURRENT_CAR_OBJ != null)
		{
			StartCoroutine(SPAWN_CAR());
		}
	}

	/// <summary>
	/// Mirror of NEXT_CAR, wrapping 0 to 9.
	/// </summary>
	public void PREV_CAR()
	{
		TUNING_OBJ.SetActive(false);
		UPGARDE_OBJ.SetActive(false);
		AudioSource.PlayClipAtPoint(NEXT_SND, GARAGECAMERA.transform.position, 0.50f);
		SPAWN_CAR_ = SPAWN_CAR_ - 1;
		if (SPAWN_CAR_ < 0)
		{
			SPAWN_CAR_ = 9;
		}
		if (CURRENT_CAR_OBJ != null)
		{
			StartCoroutine(SPAWN_CAR());
		}
	}

    // The buy and select button coroutines started for the car shown, so that the next car can
    // stop them.
    IEnumerator BUY_ROUTINE, SELECT_ROUTINE;

    /// <summary>
    /// Shows the buy button after 0.7 real seconds, and only if the garage panel is still open.
    /// CHECK_CAR stores the enumerator in BUY_ROUTINE so that an owned car can stop it.
    /// </summary>
    IEnumerator BUY_BUTTON_()
    {
        yield return new WaitForSecondsRealtime(0.7f);
        if (GARAGEMENU_UI.activeInHierarchy == true)
        {
            BUYCAR_BUTTON.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the current-car marker after the same 0.7 second delay, if the garage is still open.
    /// </summary>
    IEnumerator CURRENT_CAR_ ()
	{
		yield return new WaitForSecondsRealtime(0.7f);
		if (GARAGEMENU_UI.activeInHierarchy == true)
		{
			CURRENT_CAR.SetActive(true);
		}
	}
	/// <summary>
	/// Delayed select button, started through SELECT_ROUTINE so that SPAWN_CAR can stop it for the
	/// next car.
	/// </summary>
	IEnumerator SELECT_CAR_()
	{
		yield return new WaitForSecondsRealtime(0.7f);
		if (GARAGEMENU_UI.activeInHierarchy == true)
		{
			SELECT_BUTTON.SetActive(true);
		}
	}

	/// <summary>
	/// Plays the spawn effect, clears CURRENT_CAR_OBJ so that car-dependent garage buttons do
	/// nothing during the swap, destroys every Player-tagged object and waits 0.5 real seconds. If
	/// the garage is still open it then spawns GARAGE_CARS[SPAWN_CAR_] at a random yaw, with
	/// driving and splash disabled and drag-rotate enabled. It then fills the stats, price and
	/// level for the index and sets up the buy or select controls.
	/// </summary>
	IEnumerator SPAWN_CAR()
	{
		GameObject Clone = Instantiate(EFFECT_SPAWN, new Vector3(203.32f, 33.00f, 261.44f), transform.rotation);

		CURRENT_CAR_OBJ = null;
		// A select button shown, or still to show, for the last car would select the car coming
		// next.
		SELECT_BUTTON.SetActive(false);
		if (SELECT_ROUTINE != null) StopCoroutine(SELECT_ROUTINE);
		var CLEAR_CAR = GameObject.FindGameObjectsWithTag("Player");
		foreach (GameObject CAR in CLEAR_CAR)
		{
			Destroy(CAR);
		}
		yield return new WaitForSecondsRealtime(0.5f);
            // If the garage was closed during the wait, no car is spawned and CURRENT_CAR_OBJ
            // stays null, but the info panel below is still filled.
            if (GARAGEMENU_UI.activeInHierarchy == true)
            {
                GameObject GARAGE_CAR = Instantiate(GARAGE_CARS[SPAWN_CAR_], new Vector3(203.32f, 33.00f, 261.44f), transform.rotation);
                GARAGE_CAR.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
                GARAGE_CAR.GetComponent<RCC_CarControllerV3>().canControl = false;
                GARAGE_CAR.GetComponent<SPLASH_>().enabled = false;
                GARAGE_CAR.GetComponent<Mouse_drag_rotate_scale_control>().enabled = true;
                CURRENT_CAR_OBJ = GARAGE_CAR;
                AudioSource.PlayClipAtPoint(CARCHANGE_SND, Camera.main.transform.position, 0.50f);
            }
        NEED_LEVEL_POPUP.SetActive(false);
        CARINFO_UI.SetActive(true);
        COST_OBJ.SetActive(false);
        BYED_OBJ.SetActive(false);

        // Per-index table of name, stat bars, price and required level. Index 0 costs 3000 at
        // level 0, index 1 costs 8000 at level 5, and so on up to index 9 at 80000 and level 70.
        // CHECK_CAR uses CAR_COST and CAR_LEVEL, and BUY_CAR_ACCEPT uses CAR_COST.
        if (SPAWN_CAR_ == 0)
        {
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ТАКСИ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "TAXI";
            }
            CAR_POWER_INT = 6;
            CAR_SPEED_INT = 4;
            CAR_CONTROL_INT = 5;
            CAR_COST = 3000;
            CAR_LEVEL = 0;
            GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 1)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "МОЛНИЯ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "thunder";
            }
            CAR_POWER_INT = 4;
			CAR_SPEED_INT = 5;
			CAR_CONTROL_INT = 6;
			CAR_COST = 8000;
			CAR_LEVEL = 5;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 2)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "СКОРАЯ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "medic";
            }
            CAR_POWER_INT = 5;
			CAR_SPEED_INT = 6;
			CAR_CONTROL_INT = 4;
			CAR_COST = 13000;
			CAR_LEVEL = 10;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 3)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ТОРНАДО";
            }
            else
            {
                GARAGE_CAR_NAME.text = "TORNADO";
            }
            CAR_POWER_INT = 7;
			CAR_SPEED_INT = 6;
			CAR_CONTROL_INT = 7;
			CAR_COST = 17000;
			CAR_LEVEL = 17;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 4)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ПОЛИЦИЯ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "police";
            }
            CAR_POWER_INT = 7;
			CAR_SPEED_INT = 8;
			CAR_CONTROL_INT = 7;
			CAR_COST = 27000;
			CAR_LEVEL = 23;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 5)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ВИКИНГ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "VIKING";
            }
            CAR_POWER_INT = 8;
			CAR_SPEED_INT = 6;
			CAR_CONTROL_INT = 5;
			CAR_COST = 34000;
			CAR_LEVEL = 30;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 6)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ЧЕРЕП";
            }
            else
            {
                GARAGE_CAR_NAME.text = "SKULL";
            }
            CAR_POWER_INT = 7;
			CAR_SPEED_INT = 9;
			CAR_CONTROL_INT = 9;
			CAR_COST = 45000;
			CAR_LEVEL = 37;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 7)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ГЕНЕРАЛ";
            }
            else
            {
                GARAGE_CAR_NAME.text = "GENERAL";
            }
            CAR_POWER_INT = 9;
			CAR_SPEED_INT = 9;
			CAR_CONTROL_INT = 8;
			CAR_COST = 60000;
			CAR_LEVEL = 50;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		if (SPAWN_CAR_ == 8)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ПРОЕКТ: X";
            }
            else
            {
                GARAGE_CAR_NAME.text = "PROJECT: X";
            }
            CAR_POWER_INT = 9;
			CAR_SPEED_INT = 9;
			CAR_CONTROL_INT = 9;
			CAR_COST = 70000;
			CAR_LEVEL = 60;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}
		if (SPAWN_CAR_ == 9)
		{
            if (LANGUAGE == 1)
            {
                GARAGE_CAR_NAME.text = "ПРОЕКТ: Z";
            }
            else
            {
                GARAGE_CAR_NAME.text = "PROJECT: Z";
            }
            CAR_POWER_INT = 9;
			CAR_SPEED_INT = 9;
			CAR_CONTROL_INT = 9;
			CAR_COST = 80000;
			CAR_LEVEL = 70;
			GARAGE_CAR_COST.text = string.Empty + CAR_COST;
		}

		// The largest value in the table is 9, so each bar array needs at least 9 segments.
		// Example: index 3 lights 7, 6 and 7 segments.
		POWER_POLOSA(CAR_POWER_INT);
		SPEED_POLOSA(CAR_SPEED_INT);
		CONTROL_POLOSA(CAR_CONTROL_INT);

		// Per-index ownership branch, with CAR_k standing for index k-1. An unowned car shows its
		// price and runs CHECK_CAR. An owned car shows the upgrade and tuning entries, stops any
		// pending buy button, and after 0.7 s shows either the current-car marker, when it is the
		// saved selection, or a select button.
		if (SPAWN_CAR_ == 0)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_1 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

		if (SPAWN_CAR_ == 1)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_2 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

        if (SPAWN_CAR_ == 2)
        {
            CURRENT_CAR.SetActive(false);
            SELECT_BUTTON.SetActive(false);
            if (CAR_3 == 0)
            {
                COST_OBJ.SetActive(true);
                BYED_OBJ.SetActive(false);
                UPGARDE_OBJ.SetActive(false);
                TUNING_OBJ.SetActive(false);
                CHECK_CAR();
            }
            else
            {
                UPGARDE_OBJ.SetActive(true);
                TUNING_OBJ.SetActive(true);
                COST_OBJ.SetActive(false);
                BYED_OBJ.SetActive(true);
                if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
                BUYCAR_BUTTON.SetActive(false);
                if (SELECTED_CAR == SPAWN_CAR_)
                {
                    StartCoroutine(CURRENT_CAR_());
                }
                else
                {
                    StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
                }
            }
        }

		if (SPAWN_CAR_ == 3)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_4 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

        if (SPAWN_CAR_ == 4)
        {
            CURRENT_CAR.SetActive(false);
            SELECT_BUTTON.SetActive(false);
            if (CAR_5 == 0)
            {
                COST_OBJ.SetActive(true);
                BYED_OBJ.SetActive(false);
                UPGARDE_OBJ.SetActive(false);
                TUNING_OBJ.SetActive(false);
                CHECK_CAR();
            }
            else
            {
                UPGARDE_OBJ.SetActive(true);
                TUNING_OBJ.SetActive(true);
                COST_OBJ.SetActive(false);
                BYED_OBJ.SetActive(true);
                if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
                BUYCAR_BUTTON.SetActive(false);
                if (SELECTED_CAR == SPAWN_CAR_)
                {
                    StartCoroutine(CURRENT_CAR_());
                }
                else
                {
                    StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
                }
            }
        }

		if (SPAWN_CAR_ == 5)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_6 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

		if (SPAWN_CAR_ == 6)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_7 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

		if (SPAWN_CAR_ == 7)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_8 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

		if (SPAWN_CAR_ == 8)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_9 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}

		if (SPAWN_CAR_ == 9)
		{
			CURRENT_CAR.SetActive(false);
			SELECT_BUTTON.SetActive(false);
			if (CAR_10 == 0)
			{
				COST_OBJ.SetActive(true);
				BYED_OBJ.SetActive(false);
				UPGARDE_OBJ.SetActive(false);
				TUNING_OBJ.SetActive(false);
				CHECK_CAR();
			}
			else
			{
				UPGARDE_OBJ.SetActive(true);
				TUNING_OBJ.SetActive(true);
				COST_OBJ.SetActive(false);
				BYED_OBJ.SetActive(true);
				if (BUY_ROUTINE != null) StopCoroutine(BUY_ROUTINE);
				BUYCAR_BUTTON.SetActive(false);
				if (SELECTED_CAR == SPAWN_CAR_)
				{
					StartCoroutine(CURRENT_CAR_());
				}
				else
				{
					StartCoroutine(SELECT_ROUTINE = SELECT_CAR_());
				}
			}
		}
	}

	/// <summary>
	/// After a one-second real-time wait, plays a random welcome clip, only for LANGUAGE 1. The
	/// integer Random.Range excludes its upper bound, so any index of VOICE_WELCOME can come up;
	/// the array must have at least one clip.
	/// </summary>
	IEnumerator START_VOICE()
	{
        yield return new WaitForSecondsRealtime(1f);

        if (LANGUAGE == 1)
        {
            AudioSource.PlayClipAtPoint(VOICE_WELCOME[UnityEngine.Random.Range(0, VOICE_WELCOME.Length)], MAINCAMERA.transform.position, 1f);
        }
	}

	/// <summary>
	/// Shows the purchase effect for 5 real seconds and places a BUY_FX2 instance at the car's
	/// base.
	/// </summary>
	IEnumerator BUY_FX_()
	{
		BUY_FX.SetActive(true);
		GameObject Clone = Instantiate(BUY_FX2, new Vector3(203.15f, 29.46f, 261.43f), transform.rotation);
		yield return new WaitForSecondsRealtime(5);
		BUY_FX.SetActive(false);
	}

	/// <summary>
	/// Shows the new-car popup for 10 real seconds.
	/// </summary>
	IEnumerator NEWCAR_POPUP_()
	{
		NEWCAR_POPUP.SetActive(true);
		yield return new WaitForSecondsRealtime(10);
		NEWCAR_POPUP.SetActive(false);
	}

    /// <summary>
    /// Saves the viewed index as the selection and reloads it, so SELECTED_CAR matches the save;
    /// then the select button gives way to the current-car marker.
    /// </summary>
    public void SELECT_CAR()
    {
        AudioSource.PlayClipAtPoint(CAR_SND, GARAGECAMERA.transform.position, 1);
        ES2.Save(SPAWN_CAR_, "SELECT_CAR");
        SELECTED_CAR = ES2.Load<int>("SELECT_CAR");
        SELECT_BUTTON.SetActive(false);
        CURRENT_CAR.SetActive(true);
    }

	/// <summary>
	/// Completes a purchase. Funds and level are not checked here; CHECK_CAR decides whether the
	/// buy button can be pressed. Example: CURRENT_MONEY 3500 with index 0 at 3000 saves
	/// PLAYER_MONEY 500, CAR1 = 1 and SELECT_CAR = 0, so the new car also becomes the selection.
	/// The ownership cache is reloaded afterwards.
	/// </summary>
	public void BUY_CAR_ACCEPT()
	{
		StartCoroutine(BUY_FX_());
		StartCoroutine(NEWCAR_POPUP_());
		AudioSource.PlayClipAtPoint(CLICK_SND, GARAGECAMERA.transform.position, 0.50f);
		AudioSource.PlayClipAtPoint(BUY_CAR_SND, GARAGECAMERA.transform.position, 1f);
		BUYCAR_BUTTON.SetActive(false);
		CURRENT_CAR.SetActive(true);
		BUYCAR_UI.SetActive(false);
		CURRENT_MONEY = CURRENT_MONEY - CAR_COST;
		ES2.Save(SPAWN_CAR_, "SELECT_CAR");
		int CAR_NEW = SPAWN_CAR_ + 1;
		// The save key is the index plus one: index 0 writes CAR1.
		ES2.Save(1, "CAR" + CAR_NEW);
		ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
		SELECTED_CAR = ES2.Load<int>("SELECT_CAR");
		CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
		CURRENT_MONEY_TXT2.text = string.Empty + CURRENT_MONEY;
        CAR_1 = ES2.Load<int>("CAR1");
        CAR_2 = ES2.Load<int>("CAR2");
        CAR_3 = ES2.Load<int>("CAR3");
        CAR_4 = ES2.Load<int>("CAR4");
        CAR_5 = ES2.Load<int>("CAR5");
        CAR_6 = ES2.Load<int>("CAR6");
        CAR_7 = ES2.Load<int>("CAR7");
        CAR_8 = ES2.Load<int>("CAR8");
        CAR_9 = ES2.Load<int>("CAR9");
        CAR_10 = ES2.Load<int>("CAR10");
        UPGARDE_OBJ.SetActive(true);
		TUNING_OBJ.SetActive(true);
        if (LANGUAGE == 1)
        {
            AudioSource.PlayClipAtPoint(BUY_CAR_VOICE, GARAGECAMERA.transform.position, 1f);
        }
		// The third tutorial appears once, after a purchase that leaves CAR1 owned. The single &
		// evaluates both loads.
		if (ES2.Load<int>("TUTORIAL_3") == 0 & ES2.Load<int>("CAR1") == 1)
		{
			TUTORIAL3.SetActive(true);
			ES2.Save(1, "TUTORIAL_3");
		}

	}

	public void BUY_CAR_CANCEL()
	{
		AudioSource.PlayClipAtPoint(BACK_SND, GARAGECAMERA.transform.position, 0.50f);
		BUYCAR_UI.SetActive(false);
	}

	/// <summary>
	/// Opens the confirmation only while a car is spawned; BUY_CAR_ACCEPT and BUY_CAR_CANCEL close
	/// it.
	/// </summary>
	public void BUY_CAR()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, GARAGECAMERA.transform.position, 0.50f);
		if (CURRENT_CAR_OBJ != null)
		{
			BUYCAR_UI.SetActive(true);
		}
	}

	/// <summary>
	/// Starts the delayed buy button and stores its handle, then gates the button. Level comes
	/// first: below CAR_LEVEL it is locked and the popup shows the level needed. Money comes
	/// second: below CAR_COST it is locked without a popup. Example: level 4 viewing index 1 (level
	/// 5) shows the level-5 popup; level 12 with 10000 viewing index 2 (13000) locks the button
	/// with no popup. Both values compared are cached copies from OPEN_GARAGE.
	/// </summary>
	private void CHECK_CAR()
	{
		StartCoroutine(BUY_ROUTINE = BUY_BUTTON_());

        if (PLAYER_LEVEL < CAR_LEVEL)
        {
            BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
            BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = BUYCAR_NOT_AVAILIBLE;
            ZAMOK_IMAGE.SetActive(true);
            BUYCAR_TEXT.color = new Color(1, 1, 1, 0.5f);
            if (LANGUAGE == 1)
            {
                NEEDLV_TXT.text = "НЕОБХОДИМ УРОВЕНЬ " + CAR_LEVEL + "!";
            }
            else
            {
                NEEDLV_TXT.text = "NEED LEVEL " + CAR_LEVEL + "!";
            }
            NEED_LEVEL_POPUP.SetActive(true);
        }
        else
        {
            ZAMOK_IMAGE.SetActive(false);
            BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
            BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = BUYCAR_AVAILIBLE;
            BUYCAR_TEXT.color = new Color(1, 1, 1, 1f);
            NEED_LEVEL_POPUP.SetActive(false);
            if (CURRENT_MONEY < CAR_COST)
            {
                BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = false;
                BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = BUYCAR_NOT_AVAILIBLE;
                ZAMOK_IMAGE.SetActive(true);
                BUYCAR_TEXT.color = new Color(1, 1, 1, 0.5f);
            }
            else
            {
                ZAMOK_IMAGE.SetActive(false);
                BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Button>().interactable = true;
                BUYCAR_BUTTON.GetComponent<UnityEngine.UI.Image>().sprite = BUYCAR_AVAILIBLE;
                BUYCAR_TEXT.color = new Color(1, 1, 1, 1f);

            }
        }
	}



	/// <summary>
	/// Tears the garage down only while a car is shown: it destroys the Player-tagged cars, hides
	/// the controls, switches back to the main camera and menu car, and moves the character to its
	/// menu spot. During a spawn's wait it only plays the sound and restores the smoke. The bloom
	/// refresh runs in both cases.
	/// </summary>
	public void CLOSE_GARAGE()
	{
		TIRE_SMOKE_3D.SetActive(true);
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);
		if (CURRENT_CAR_OBJ != null)
		{
			StopCoroutine(SELECT_CAR_());
			StopCoroutine(CURRENT_CAR_());
			StopCoroutine(SPAWN_CAR());
			StopCoroutine(BUY_BUTTON_());
			
			var CLEAR_CAR = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject CAR in CLEAR_CAR)
			{
				Destroy(CAR);
			}
			SELECT_BUTTON.SetActive(false);
			CURRENT_CAR.SetActive(false);
			BUYCAR_BUTTON.SetActive(false);
            

            GARAGECAMERA.GetComponent<ScreenFader>().reset();
            MAINCAMERA.GetComponent<ScreenFader>().reset();
            GARAGECAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;
            MAINCAMERA.GetComponent<ScreenFader>().fadeState = ScreenFader.FadeState.Out;

            MAINMENU_UI.SetActive(true);
			GARAGEMENU_UI.SetActive(false);
			MAINCAMERA.SetActive(true);
			GARAGECAMERA.SetActive(false);
			CARINFO_UI.SetActive(false);
			MENU_CAR.SetActive(true);

			GameObject PLAYER = GameObject.FindGameObjectWithTag("CHARACTER");
			PLAYER.transform.position = new Vector3(201.23f, 30.45f, 263.23f);
			PLAYER.transform.rotation = Quaternion.Euler(0, 230.5f, 0);
		}

        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            MAINCAMERA.GetComponent<FxPro>().enabled = false;
            MAINCAMERA.GetComponent<FxPro>().enabled = true;
        }
	}

	/// <summary>
	/// Reloads CURRENT_MONEY from the save so that a payout counts up from the stored balance.
	/// </summary>
	public void GET_BONUS()
	{
		TIRE_SMOKE_3D.SetActive(false);
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);
		BONUSMENU_UI.SetActive(true);
		MAINMENU_UI.SetActive(false);
		CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
		CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
	}

	public void TO_MAINMENU()
	{
		TIRE_SMOKE_3D.SetActive(true);
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);

		// The bonus screen cannot be left while a payout is still counting (PENDING_MONEY_ at 1 or
		// more).
		if (PENDING_MONEY_ < 1)
		{
			BONUSMENU_UI.SetActive(false);
			MAINMENU_UI.SetActive(true);
		}

	}

	/// <summary>
	/// Shows the claim popup with the amount currently held in MONEY_.
	/// </summary>
	public void GETBONUS_POPUP()
	{
		BONUSGET_UI.SetActive(true);
        MONEY_ADD_BONUS_TXT.text = "+" + MONEY_;
	}
	public void CANCELBONUS_POPUP()
	{
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);
		BONUSGET_UI.SetActive(false);
	}

	/// <summary>
	/// Claims the daily bonus. BONUS_DAY advances and wraps at 20, so it stays within 0..19: 19
	/// becomes 0. The next reward is set 24 hours ahead and the coins are handed to BONUS through
	/// ADD_MONEY_. Turning BONUSMENU_UI off and on makes Unity call OnDisable and OnEnable on its
	/// components. Availability is not checked here; BONUS sets BONUS_BUTTON's interactable state.
	/// </summary>
	public void GRAB_BONUS()
	{
        if (LANGUAGE == 1)
        {
            AudioSource.PlayClipAtPoint(VOICE_BONUS, MAINCAMERA.transform.position, 1);
        }
		AudioSource.PlayClipAtPoint(CLICK_SND, MAINCAMERA.transform.position, 0.50f);
        
			int DAY = ES2.Load<int>("BONUS_DAY");
			DAY++;
			if (DAY == 20)
			{
				DAY = 0;
			}
			ES2.Save(DAY, "BONUS_DAY");
			ResetNextRewardTime();
			BONUS_AVAILABLE = false;
			BONUSGET_UI.SetActive(false);
			BONUSMENU_UI.SetActive(false);
			BONUSMENU_UI.SetActive(true);
        ADD_MONEY_ = true;
	}

	/// <summary>
	/// Called every frame from Update. The top half keeps the bonus button and label in step with
	/// the reward time. The bottom half counts a claimed bonus onto CURRENT_MONEY and saves it.
	/// </summary>
	private void BONUS()
	{
		if (CanRewardNow())
		{
            if (LANGUAGE == 1)
            {
                BONUS_TXT.text = "ПОЛУЧИТЬ БОНУС";
            }
            else
            {
                BONUS_TXT.text = "GET BONUS";
            }
            BONUS_BUTTON.interactable = true;
            BONUS_AVAILABLE = true;
		}
		else
		{
			BONUS_BUTTON.interactable = false;
			BONUS_AVAILABLE = false;
            // TimeUntilReward is negative or zero only when the other branch runs, so the
            // countdown here is always positive. TimeSpan.Hours is the within-day part, and after
            // a claim the wait is at most 24 hours.
            TimeSpan time = TimeUntilReward;
            if (LANGUAGE == 1)
            {
                BONUS_TXT.text = string.Format("БУДЕТ ЧЕРЕЗ {0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                BONUS_TXT.text = string.Format("WILL BE {0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            }

		}



		if (ADD_MONEY_ == true)
		{
			// MONEY_ moves into PENDING_MONEY_ once and is then cleared, so a second claim before
			// MONEY_ is set again pays nothing.
			PENDING_MONEY_ = MONEY_;
			MONEY_ = 0;	
			ADD_MONEY_ = false;
		}
		// Pays 100 coins per step, each step waiting until more than 0.1 s has accumulated.
		// Example: 1000 pending takes ten steps of just over a tenth of a second. The balance is
		// saved once PENDING_MONEY_ drops below 2; for a multiple of 100 that happens on the step
		// that reaches 0.
		if (PENDING_MONEY_ > 0)
		{
			TIMER_ += Time.deltaTime;


			if (TIMER_ > 0.10f)
			{
				PENDING_MONEY_ = PENDING_MONEY_ - 100;	
				CURRENT_MONEY = CURRENT_MONEY + 100;
				CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
				AudioSource.PlayClipAtPoint(MONEY_SND, Camera.main.transform.position);
				TIMER_ = 0;
			}
			if (PENDING_MONEY_ < 2)
			{
				ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");

			}

		}
	}

	/// <summary>
	/// Greys out every segment, then lights the first COUNT. COUNT must not exceed
	/// CARINFO_POWER.Length, and 0 leaves all segments grey. SPEED_POLOSA and CONTROL_POLOSA follow
	/// the same rules.
	/// </summary>
	private void POWER_POLOSA(int COUNT)
	{
		// All segments are reset first, so lowering the count between cars leaves no stale lit
		// segments.
		for (int i = 0; i < CARINFO_POWER.Length; i++)
		{
			CARINFO_POWER[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_off;
			CARINFO_POWER[i].GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		}
		for (int i = 0; i < COUNT; i++)
		{
			CARINFO_POWER[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_power;
			CARINFO_POWER[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1f);
		}
	}

	/// <summary>
	/// Same two-pass fill as POWER_POLOSA, for the speed bar with its own sprite.
	/// </summary>
	private void SPEED_POLOSA(int COUNT)
	{
		for (int i = 0; i < CARINFO_SPEED.Length; i++)
		{
			CARINFO_SPEED[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_off;
			CARINFO_SPEED[i].GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		}
		for (int i = 0; i < COUNT; i++)
		{
			CARINFO_SPEED[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_speed;
			CARINFO_SPEED[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1f);
		}
	}

	/// <summary>
	/// Same two-pass fill, for the control bar.
	/// </summary>
	private void CONTROL_POLOSA(int COUNT)
	{
		for (int i = 0; i < CARINFO_CONTROL.Length; i++)
		{
			CARINFO_CONTROL[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_off;
			CARINFO_CONTROL[i].GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		}
		for (int i = 0; i < COUNT; i++)
		{
			CARINFO_CONTROL[i].GetComponent<UnityEngine.UI.Image>().sprite = planka_control;
			CARINFO_CONTROL[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1f);
		}
	}
	//============================================

	private const string NextRewardTimePPK = "";
	/// <summary>
	/// Sets the next reward to 24 hours after the current local time and stores it through
	/// StoreNextRewardTime.
	/// </summary>
	public void ResetNextRewardTime()
	{
		DateTime newTime = DateTime.Now.Add(new TimeSpan(24, 0, 0));
		StoreNextRewardTime(newTime);
	}

	/// <summary>
	/// Stores the time as DateTime.ToBinary in decimal text, the format GetNextRewardTime and Start
	/// parse with Convert.ToInt64.
	/// </summary>
	private void StoreNextRewardTime(DateTime time)
	{
        ES2.Save(time.ToBinary().ToString(), "NextRewardTimePPK");
	}

	/// <summary>
	/// An empty or null stored string counts as due now. DateTime.Now is read again inside
	/// TimeUntilReward, slightly later, so the difference is zero or negative and CanRewardNow
	/// returns true.
	/// </summary>
	private DateTime GetNextRewardTime()
	{
		string timeStr = ES2.Load<string>("NextRewardTimePPK");
		if (!string.IsNullOrEmpty(timeStr))
		{
			return DateTime.FromBinary(Convert.ToInt64(timeStr));
		}

		return DateTime.Now;
	}

	/// <summary>
	/// Recomputed from the save on every read.
	/// </summary>
	public DateTime NextRewardTime
	{
		get { return GetNextRewardTime(); }
	}

	/// <summary>
	/// True once the stored reward time has been reached or passed.
	/// </summary>
	public bool CanRewardNow()
	{
		return TimeUntilReward <= TimeSpan.Zero;
	}

	/// <summary>
	/// Negative once the reward time has passed; BONUS reads Hours, Minutes and Seconds from it for
	/// the countdown.
	/// </summary>
	public TimeSpan TimeUntilReward
	{
		get { return NextRewardTime.Subtract(DateTime.Now); }
	}

	//============================================
    public GameObject ACHIV_MENU;
    /// <summary>
    /// The achievement-menu handlers play their sound at Camera.main, which needs an active camera
    /// tagged MainCamera. OPEN_ACHIV and OPEN_LEAD, as written here, only close the menu.
    /// </summary>
    public void OPEN_ACHIV_MENU()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, UnityEngine.Camera.main.transform.position, 1f);
        ACHIV_MENU.SetActive(true);
    }
    public void CLOSE_ACHIV_MENU()
    {
        AudioSource.PlayClipAtPoint(BACK_SND, UnityEngine.Camera.main.transform.position, 1f);
        ACHIV_MENU.SetActive(false);
    }
    public void OPEN_ACHIV()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, UnityEngine.Camera.main.transform.position, 1f);
        ACHIV_MENU.SetActive(false);
    }
    public void OPEN_LEAD()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, UnityEngine.Camera.main.transform.position, 1f);
        ACHIV_MENU.SetActive(false);
    }
}
