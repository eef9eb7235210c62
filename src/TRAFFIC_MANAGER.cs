/*
 * Runs a timed endless traffic race on top of the free-roam game. ON_START clears free-roam
 * objects, unloads the static scene, moves and hides the player car, loads the TRAFFIC scene
 * additively and resets time, fuel, prize and distance. START_RACE_ then hides the loading canvas
 * and shows the car. While the static TRAFFIC_MODE is set, Update fills the loading bar, runs a
 * start countdown, drains time and fuel, spawns road pieces, pickups and traffic ahead of the
 * camera, and decides completion or failure. Public static flags such as ADD_TIME, ADD_FUEL and
 * CREATE_ROAD are read and cleared by Update, so setting them from anywhere drives refills and
 * road building. CLOSE_FALIED ends the race through ADS, which restores free roam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Needs an AudioSource and a GAME_MANAGER on the same object, since ON_START, Update and ADS fetch
/// both with GetComponent.
/// </summary>
public class TRAFFIC_MANAGER : MonoBehaviour
{

    /// <summary>
    /// EVENTS is switched off for the one-second wait in ADS and then back on. TUTORIAL_6 is the
    /// panel START_RACE_ shows on the first run only.
    /// </summary>
    public GameObject EVENTS, TUTORIAL_6;
    public GameObject MUSIC_MANAGER;
    public GameObject SHOW_GAS;
    public GameObject RCC_CAMERA;
    public GameObject START_BUTTON;
    /// <summary>
    /// LAODING_FIIL is shown while loading_progress is below 1, and START_BUTTON replaces it once
    /// the bar is full. LOADING_FILL is the Image whose fillAmount follows loading_progress.
    /// </summary>
    public GameObject LAODING_FIIL;
    public GameObject LOADING_CANVAS;
    public Image LOADING_FILL;
    /// <summary>
    /// Runs from 0 to 1. ON_START and START_RACE_ both reset it to 0.
    /// </summary>
    float loading_progress;
    /// <summary>
    /// RACE_FALIED_UI is the failure screen; the other three are its reason panels. Update shows
    /// one reason at a time, and shows damage only when neither the time nor the fuel panel is on.
    /// </summary>
    public GameObject RACE_FALIED_UI, RACE_FALIED_DAMAGE, RACE_FALIED_TIME, RACE_FALIED_FUEL;
    public GameObject RACE_COMPLETE_UI;

    /// <summary>
    /// start_timer counts seconds since the last countdown step. start_count goes 0 to 4 and is
    /// then parked at 99, so every "start_count &gt; 4" test means the countdown is over.
    /// </summary>
    float start_timer;
    int start_count;
    public GameObject СONTROL_OBJ, START_OBJ;
    /// <summary>
    /// When true, ADS skips raising GAME_MANAGER's after-race flags.
    /// </summary>
    public static bool NEED_QUIT;
    public AudioClip AMBIENT;
    public AudioClip FARM_AMBIENT;
    public AudioClip SIGNAL_1;
    public AudioClip SIGNAL_2;
    public AudioClip MONEY_SND;
    public Image START_IMG, START_IMG2, START_IMG3;
    public Sprite SPR_START1, SPR_START2, SPR_START3;
    public AudioClip[] TRAFFIC_MUSIC;
    public GameObject TIME_PREFAB;
    public GameObject TRAFFIC_UI;
    public GameObject FREE_UI;
    public GameObject TRAFFIC_UI2;
    public GameObject COIN_PREFAB;
    public GameObject[] PLAYER_PREFAB;
    public GameObject[] AIRPLANE_PREFAB;
    public GameObject GUARD_PREFAB;
    public GameObject WRONG_WAY;
    public GameObject FREE_DASHBOARD;
    public GameObject RACEPOINTS;
    public GameObject RACEPOINTS2;
    public GameObject MINIMAP_ICO;
    public GameObject MINIMAP;
    public RCC_Camera RCC_Camera;
    public GameObject[] ROAD_PREFAB;
    public GameObject[] TRAFFIC_CAR;
    public GameObject NITRO_PREFAB;
    public Image CLOCK_FILL;
    public Image FUEL_FILL;
    public Text MONEY_TXT;
    public Text MONEY_FINISH_TXT;
    public Image DISTANCE_UI;
    public Button FINISH_CLOSE;
    /// <summary>
    /// COMPLETE and FALIED are the race outcome flags that Update tests. COMPLETE is cleared as
    /// soon as the result screen opens, and ADS clears both.
    /// </summary>
    public static bool COMPLETE;
    public static bool FALIED;
    /// <summary>
    /// Gates all of Update. ON_START sets it and ADS clears it.
    /// </summary>
    public static bool TRAFFIC_MODE;
    /// <summary>
    /// While true and NEW_ROAD is false, Update spawns one road piece. DISABLE_ clears both flags
    /// three real seconds later.
    /// </summary>
    public static bool CREATE_ROAD;
    /// <summary>
    /// The next road piece is placed 564.2 units beyond this z.
    /// </summary>
    public static float ROAD_POINT_Z;
    /// <summary>
    /// The z of the last same-direction traffic car. Each new car moves it forward by a random gap,
    /// and ON_START resets it to -1600.
    /// </summary>
    public static float TRAFFIC_POINT_Z;
    public static int MAX_TRAFFIC;
    public static int CURRENT_TRAFFIC;
    /// <summary>
    /// One-shot requests. Update applies ADD_TIME or ADD_FUEL on its next frame and clears it.
    /// </summary>
    public static bool ADD_TIME;
    public static bool ADD_FUEL;
    // Use this for initialization
    public void ON_START()
    {

		loading_progress = 0;
        NEW_XP = 0;
        FUEL_LOCATION = 0;
        START_BUTTON.SetActive(false);

        // Leftover objects tagged GEAR and TRAFFIC are destroyed first, so nothing from free roam
        // or an earlier run carries into this race.
        GameObject[] roads = GameObject.FindGameObjectsWithTag("GEAR");
        foreach (GameObject road in roads)
        {
            Destroy(road);
        }

   
        GameObject[] roads2 = GameObject.FindGameObjectsWithTag("TRAFFIC");
        foreach (GameObject road2 in roads2)
        {
            Destroy(road2);
        }
        GetComponent<AudioSource>().Stop();
        LOADING_CANVAS.SetActive(true);
        // The static scene is unloaded only when the race was not started from the menu.
        // LOADING_LEVEL 0 means the farm scene and any other value the city scene, matching the
        // reload in ADS.
        if (GAME_MANAGER.START_RACE_FROM_MENU == false)
        {
            if (MENU_MANAGER.LOADING_LEVEL == 0)
            {
                SceneManager.UnloadSceneAsync("FARM_STATIC");
            }
            else
            {
                SceneManager.UnloadSceneAsync("CITY_STATIC");
            }
        }
        Destroy(GameObject.FindGameObjectWithTag("COINS_MANAGER"));
        // The player car is the RCC camera's target. It is moved to the race start, turned to the
        // yaw stored by RACE_TRIGGER and kept hidden until START_RACE_ activates it.
        PLAYER = RCC_CAMERA.GetComponent<RCC_Camera>().playerCar.gameObject;
        PLAYER.transform.position = new Vector3(-1881.5f, 33f, -1707f);

		PLAYER.transform.rotation = Quaternion.Euler(0, RACE_TRIGGER._PLAYER_POSITION.y, 0);
		PLAYER.gameObject.SetActive(false);

        // The additive load is not awaited. The loading bar in Update advances by time alone, not
        // by load progress.
        SceneManager.LoadSceneAsync("TRAFFIC", LoadSceneMode.Additive);

        // A far clip of 180 with fog from 150 to 180 hides where the view ends. ADS puts back 150
        // and 120–150.
        Camera.main.farClipPlane = 180f;
        RenderSettings.fog = true;
        RenderSettings.fogStartDistance = 150f;
        RenderSettings.fogEndDistance = 180f;

        FREE_DASHBOARD.SetActive(false);
        MINIMAP.SetActive(false);
        MINIMAP_ICO.SetActive(false);
        RACEPOINTS.SetActive(false);
        RACEPOINTS2.SetActive(false);
        TRAFFIC_UI2.SetActive(false);

        TRAFFIC_UI.SetActive(true);
        СONTROL_OBJ.SetActive(false);
        WRONG_WAY.SetActive(false);

        CREATE_ROAD = false;
        TRAFFIC_MODE = true;
        FALIED = false;
        COMPLETE = false;

        // Traffic starts at z -1600. RND_CAR starts at 900 against its 1000 threshold, so the
        // first car appears after only about 100 more points.
        TRAFFIC_POINT_Z = -1600;
        RND_CAR = 900;

        GAME_MANAGER.PLAYER_FUEL = 1f;
        // TIME_ and FUEL_ are bar fractions whose maximums, 0.8 and 0.9, match the refill values
        // in Update. The Images are set to 1 here and catch up on the next thirtieth frame.
        TIME_ = 0.8f;
        FUEL_ = 0.9f;

        CLOCK_FILL.fillAmount = 1f;
        FUEL_FILL.fillAmount = 1f;
        ADD_MONEY = 0;
        TIMER_MONEY_ACS = 0;
        FINISH_CLOSE.interactable = false;
        // The prize is paid out in steps of 50 on the complete screen until ADD_MONEY reaches
        // ALL_MONEY, and FINISH_CLOSE stays disabled until then.
        ALL_MONEY = RACE_TRIGGER._1ST_AWARD_;
        // The finish is 500 past the race distance, measured as camera z + 1700. For example, a
        // distance of 5000 gives AMOUNT 5500, which is reached once the camera passes z 3800.
        AMOUNT = RACE_TRIGGER._TRAFFIC_DISTANCE + 500;
        // This is the exclusive upper bound of the random gap between same-direction cars. Each
        // fuel-station road piece shrinks it by 5, but never below 80.
        CAR_AMOUNT = 120;
        start_count = 0;
        start_timer = 0;
        DISTANCE = 0;
        if (ES2.Load<int>("SELECT_CHARACTER") == 3)
        {
            MORE_XP = 1;
        }
        else
        {
            MORE_XP = 0;
        }
        loading_progress = 0;
    }

    /// <summary>
    /// Uses real time, so the four-second gas notice is unaffected by the rising timeScale in
    /// Update.
    /// </summary>
    IEnumerator SHOW_GAS_()
    {
        SHOW_GAS.SetActive(true);
        yield return new WaitForSecondsRealtime(4);
        SHOW_GAS.SetActive(false);

    }
    /// <summary>
    /// After three real seconds this clears both flags and re-arms road building. Until then
    /// NEW_ROAD stops a still-true CREATE_ROAD from spawning a second piece.
    /// </summary>
    IEnumerator DISABLE_()
    {
        yield return new WaitForSecondsRealtime(3);
        CREATE_ROAD = false;
        NEW_ROAD = false;

    }
    /// <summary>
    /// START_BUTTON appears only after loading_progress reaches 1. Hiding LOADING_CANVAS here is
    /// what lets Update's countdown and its time and fuel drains begin, since each of them checks
    /// that canvas. On the first run, when the saved TUTORIAL_17 is 0, the tutorial is shown,
    /// marked as seen and time is frozen until CLOSE_TUT.
    /// </summary>
    public void START_RACE_()
    {
        Camera.main.GetComponent<CameraFilterPack_Blur_Blurry>().enabled = false;

        PLAYER.gameObject.SetActive(true);

        LOADING_CANVAS.SetActive(false);
        loading_progress = 0;
        Camera.main.GetComponent<ScreenFader>().enabled = true;
        Camera.main.GetComponent<ScreenFader>().RS();

        if (ES2.Load<int>("TUTORIAL_17") == 0)
        {
            Camera.main.GetComponent<ScreenFader>().enabled = false;
            TUTORIAL_6.SetActive(true);
            ES2.Save(1, "TUTORIAL_17");
            Time.timeScale = 0f;
        }

    }
    /// <summary>
    /// Resetting timeScale to 1 also drops any speed-up, and Update climbs again from there.
    /// </summary>
    public void CLOSE_TUT()
    {
        Time.timeScale = 1f;
        TUTORIAL_6.SetActive(false);
    }
    /// <summary>
    /// TIME_GLITCH and FUEL_GLITCH are blink timers that cycle from 0 to 1 second while a bar is
    /// low.
    /// </summary>
    float TIME_GLITCH;
    float FUEL_GLITCH;
    float DISTANCE;
    int AMOUNT;
    int CAR_AMOUNT;
    /// <summary>
    /// Each RND_ float is a spawn accumulator. On every frame that spawning is allowed it grows by
    /// deltaTime*10 plus a random integer, and it spawns and resets at its own threshold. Because
    /// the random part dominates, spawn rate follows frame rate.
    /// </summary>
    float RND_TIME;
    int RND_TIME_SIDE;
    float RND_AIR;
    float RND_COIN;
    int RND_COIN_SIDE;
    float RND_CAR;
    int RND_SIDE;
    int RND_CAR2;
    float RND_NITRO;
    float RND_GUARD;
    int RND_GUARD2;
    int RND_NITRO_SIDE;
    int MORE_XP;
    int SELECTED_CAR;
    bool NEW_ROAD;
    /// <summary>
    /// Counts road pieces since the last fuel station. From 0 the sequence is three random pieces,
    /// then a station whenever it reaches 3; it resets to 0 and is then incremented to 1, so after
    /// the 4th piece every 3rd piece is a station.
    /// </summary>
    int FUEL_LOCATION;
    float NEW_XP;
    float TIME_;
    float FUEL_;
    /// <summary>
    /// TIMER_MONEY_ACS is the delay on the complete screen before payout. TIMER_MONEY gains
    /// deltaTime*10 and pays a step each time it passes 1, which is about every 0.1 s.
    /// </summary>
    float TIMER_MONEY_ACS;
    float TIMER_MONEY;
    int ALL_MONEY;
    int ADD_MONEY;
    GameObject PLAYER;
    void Update()
    {
        if (TRAFFIC_MODE)
        {

    
 

            // Game speed creeps up in proportion to itself, because scaled deltaTime grows with
            // timeScale. Going from 1 to 2 takes about 800·ln2 ≈ 555 real seconds. At timeScale 0
            // nothing changes, so a paused tutorial stays paused.
            if (Time.timeScale < 2)
            {
                Time.timeScale += Time.deltaTime / 800f;
            }
			// The deltaTime/4 term alone fills the bar in about four seconds of game time.
			if (loading_progress < 1) {
				loading_progress += Time.deltaTime / 4 + UnityEngine.Random.Range (1500, 3000) / 6190;
				LOADING_FILL.fillAmount = loading_progress;
				START_BUTTON.SetActive (false);
				LAODING_FIIL.SetActive (true);
			} else {
				START_BUTTON.SetActive (true);
				LAODING_FIIL.SetActive (false);
			}
            if (COMPLETE == false || FALIED == false)
            {

                // Distance is refreshed every 10th frame and the text and bars every 30th, not
                // every frame.
                if (Time.frameCount % 10 == 0)
                {
                    DISTANCE = Camera.main.transform.position.z + 1700;
                    DISTANCE_UI.fillAmount = DISTANCE / AMOUNT;

                }
                if (Time.frameCount % 30 == 0)
                {
                    MONEY_TXT.text = string.Empty + GAME_MANAGER.PLAYER_MONEY;
                    CLOCK_FILL.fillAmount = TIME_;
                    FUEL_FILL.fillAmount = FUEL_;

                }
                // Finishing needs both the distance and a finished countdown.
                if (DISTANCE > AMOUNT && start_count > 4)
                {
                    COMPLETE = true;

                }
                // Failure is checked only while the race is not complete. Fuel is tested after
                // time, so when both are low in the same frame the fuel panel is the one left on.
                if (COMPLETE == false)
                {
                    if (TIME_ < 0.1f)
                    {
                        FALIED = true;
                        RACE_FALIED_TIME.SetActive(true);
                        RACE_FALIED_FUEL.SetActive(false);
                        RACE_FALIED_DAMAGE.SetActive(false);
                    }
                    if (FUEL_ < 0.1f)
                    {
                        FALIED = true;
                        RACE_FALIED_TIME.SetActive(false);
                        RACE_FALIED_FUEL.SetActive(true);
                        RACE_FALIED_DAMAGE.SetActive(false);
                    }
                }
            }
            // The activeInHierarchy guard makes this run once. If FALIED was raised with neither
            // reason panel on, the damage panel is shown.
            if (FALIED == true && !RACE_FALIED_UI.activeInHierarchy)
            {
                PLAYER.SetActive(false);
                Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().clip = null;
                Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().enabled = false;
                RACE_FALIED_UI.SetActive(true);
                TRAFFIC_UI.SetActive(false);
                TRAFFIC_UI2.SetActive(false);
                СONTROL_OBJ.SetActive(false);
                if (RACE_FALIED_TIME.activeInHierarchy == false && RACE_FALIED_FUEL.activeInHierarchy == false)
                {
                    RACE_FALIED_DAMAGE.SetActive(true);
                }
            }

            // Runs once, guarded by the screen being active. It saves the race as won under
            // RACE_TRIGGER._INDEX and clears COMPLETE straight away; the guard stops a later
            // distance check from repeating the block.
            if (COMPLETE == true && !RACE_COMPLETE_UI.activeInHierarchy)
            {

                Time.timeScale = 1f;
                Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().clip = null;
                Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().enabled = false;
                RACE_COMPLETE_UI.SetActive(true);
                TRAFFIC_UI.SetActive(false);
                TRAFFIC_UI2.SetActive(false);
                СONTROL_OBJ.SetActive(false);
                PLAYER.SetActive(false);
                ES2.Save(1, "RACE_TRAFFIC" + RACE_TRIGGER._INDEX);
                COMPLETE = false;
            }
            // For example, with a prize of 1020, 20 steps reach 1000, the 21st reaches 1050, and
            // the cap below takes back 30.
            if (ADD_MONEY < ALL_MONEY && RACE_COMPLETE_UI.activeInHierarchy == true)
            {
                TIMER_MONEY_ACS += Time.deltaTime;
                if (TIMER_MONEY_ACS > 1f)
                {
                    TIMER_MONEY += Time.deltaTime * 10;
                    if (TIMER_MONEY > 1)
                    {
                        ADD_MONEY += 50;
                        GAME_MANAGER.PLAYER_MONEY += 50;
                        TIMER_MONEY = 0;
                        AudioSource.PlayClipAtPoint(MONEY_SND, Camera.main.transform.position);
                    }
                    // The last 50 step can go past a prize that is not a multiple of 50, so the
                    // count shown and the money paid are capped at ALL_MONEY.
                    if (ADD_MONEY > ALL_MONEY)
                    {
                        GAME_MANAGER.PLAYER_MONEY -= ADD_MONEY - ALL_MONEY;
                        ADD_MONEY = ALL_MONEY;
                    }
                    MONEY_FINISH_TXT.text = "+ " + ADD_MONEY;
                }
            }
            // Once the full prize is paid, money is saved and the close button is enabled, and the
            // interactable check keeps the save to once. With a prize of 0 this is already true at
            // the start of the race.
            if (ADD_MONEY == ALL_MONEY && !FINISH_CLOSE.interactable)
            {
                ES2.Save(GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");
                FINISH_CLOSE.interactable = true;
            }
            if (ADD_FUEL == true)
            {
                FUEL_ = 0.9f;
                ADD_FUEL = false;
                FUEL_FILL.fillAmount = FUEL_;
            }
            // Fuel drains 1/200 per game second, so it goes from 0.9 to 0.1 in about 160 s at
            // timeScale 1. Draining stops once it is at or below 0.1, where the failure check
            // takes over.
            if (FUEL_ > 0.1f && !LOADING_CANVAS.activeInHierarchy)
            {
                FUEL_ -= Time.deltaTime / 200;

                // Below 0.3 the bar blinks on a 1 second cycle: hidden for the first half, shown
                // for the second; above it, it shows.
                if (FUEL_ < 0.3f)
                {
                    FUEL_GLITCH += Time.deltaTime;
                    if (FUEL_GLITCH > 0.5f)
                    {
                        FUEL_FILL.color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        FUEL_FILL.color = new Color(1, 1, 1, 0);
                    }
                    if (FUEL_GLITCH > 1f)
                    {
                        FUEL_GLITCH = 0;

                    }
                }
                else
                {
                    FUEL_FILL.color = new Color(1, 1, 1, 1);
                }
            }
            // A time pickup adds 0.3, capped at 0.8.
            if (ADD_TIME == true)
            {
                TIME_ = TIME_ + 0.3f;
                if (TIME_ > 0.8f)
                {
                    TIME_ = 0.8f;
                }
                ADD_TIME = false;
                CLOCK_FILL.fillAmount = TIME_;
            }
            // The clock drains 1/120 per game second, so it goes from 0.8 to 0.1 in about 84 s at
            // timeScale 1. It blinks the same way the fuel bar does.
            if (TIME_ > 0.1f && !LOADING_CANVAS.activeInHierarchy)
            {
                TIME_ -= Time.deltaTime / 120;

                if (TIME_ < 0.3f)
                {
                    TIME_GLITCH += Time.deltaTime;
                    if (TIME_GLITCH > 0.5f)
                    {
                        CLOCK_FILL.color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        CLOCK_FILL.color = new Color(1, 1, 1, 0);
                    }
                    if (TIME_GLITCH > 1f)
                    {
                        TIME_GLITCH = 0;
                  
                    }
                }
                else
                {
                    CLOCK_FILL.color = new Color(1, 1, 1, 1);
                }
            }

            // A heading between 100 and 270 degrees faces back down the road, so auto gas stops
            // and the warning shows. The check, and auto gas, wait until the countdown is over.
            if (RCC_Camera.playerCar.transform.rotation.eulerAngles.y > 100 && RCC_Camera.playerCar.transform.rotation.eulerAngles.y < 270 && FALIED == false && START_OBJ.activeInHierarchy == false)
            {
                WRONG_WAY.SetActive(true);
                RCC_Camera.playerCar.permanentGas = false;
            }
            else
            {

                WRONG_WAY.SetActive(false);
                // Auto gas resumes only when the car faces forward, the countdown is over, loading
                // is done and the race is not complete.
                if (COMPLETE == false && !LOADING_CANVAS.activeInHierarchy && start_count > 4)
                {
                    RCC_Camera.playerCar.permanentGas = true;
                }
            }

            // Road pieces are 564.2 units ahead of ROAD_POINT_Z. Regular pieces are drawn from
            // ROAD_PREFAB indices 1 to 3, and index 0 is the fuel station, so the array needs at
            // least four entries.
            if (CREATE_ROAD == true && NEW_ROAD == false)
            {
                if (FUEL_LOCATION == 3)
                {
                    if (CAR_AMOUNT > 80)
                    {
                        CAR_AMOUNT -= 5;
                    }
                    GameObject ROAD_1 = Instantiate(ROAD_PREFAB[0], new Vector3(-1914f, 12f, ROAD_POINT_Z + 564.2f), transform.rotation);
                    ROAD_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    FUEL_LOCATION = 0;
                    StartCoroutine(SHOW_GAS_());
              
                }
                else
                {
                    GameObject ROAD_1 = Instantiate(ROAD_PREFAB[UnityEngine.Random.Range(1, 4)], new Vector3(-1914f, 12f, ROAD_POINT_Z + 564.2f), transform.rotation);
                    ROAD_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                }

              
             
                NEW_ROAD = true;
                StartCoroutine(DISABLE_());
                FUEL_LOCATION += 1;
            }

            // Pickups and traffic spawn only above speed 60 and at timeScale above 0.9, so nothing
            // appears while paused, during a slow start or while stopped.
            if (RCC_CarControllerV3.SPEED > 60f && Time.timeScale > 0.9f)
            {
                // Guards appear only past DISTANCE 3000. At 60 fps the accumulator gains about
                // 4.67 per frame, so it reaches 3000 in roughly 640 frames, or about 11 s.
                if (DISTANCE > 3000)
                {
                    RND_GUARD += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 15);
                    if (RND_GUARD > 3000)
                    {
                        RND_GUARD = 0;
                        RND_GUARD2 = UnityEngine.Random.Range(0, 2);
                        GameObject GUARD_1 = Instantiate(GUARD_PREFAB, new Vector3(-1882.2f, 25.26f, Camera.main.transform.position.z + 200), transform.rotation);
                        GUARD_1.transform.rotation = Quaternion.Euler(0, 90, 0);
                        GUARD_1.GetComponent<GUARD>().DYNAMIC = true;
                    }
                }

                // At 60 fps the accumulator gains about 2.17 per frame, so a time pickup comes
                // roughly every 15 s. Each one goes in either of two lanes with equal chance, 200
                // ahead of the camera.
                RND_TIME += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 10);
                if (RND_TIME > 2000)
                {
                    RND_TIME = 0;
                    RND_TIME_SIDE = UnityEngine.Random.Range(0, 2);
                    if (RND_TIME_SIDE == 1)
                    {

                        GameObject TIME_1 = Instantiate(TIME_PREFAB, new Vector3(-1887f, 32.9f, Camera.main.transform.position.z + 200), transform.rotation);
                        TIME_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        GameObject TIME_1 = Instantiate(TIME_PREFAB, new Vector3(-1881.4f, 32.9f, Camera.main.transform.position.z + 200), transform.rotation);
                        TIME_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                }
                // At the same rate an airplane comes roughly every 23 s. It is placed at a random
                // x and 300 to 450 ahead, and turned to face back.
                RND_AIR += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 10);
                if (RND_AIR > 3000)
                {
                    RND_AIR = 0;
                    GameObject AIR_1 = Instantiate(AIRPLANE_PREFAB[UnityEngine.Random.Range(0, AIRPLANE_PREFAB.Length)], new Vector3(UnityEngine.Random.Range(-1850f, -1920f), 50.5f, Camera.main.transform.position.z + UnityEngine.Random.Range(300f, 450f)), transform.rotation);
                    AIR_1.transform.rotation = Quaternion.Euler(0, 180, 0);
                }
                // At the same rate a coin comes roughly every 6 s.
                RND_COIN += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 10);
                if (RND_COIN > 800)
                {
                    RND_COIN = 0;
                    RND_COIN_SIDE = UnityEngine.Random.Range(0, 2);
                    if (RND_COIN_SIDE == 1)
                    {

                        GameObject COIN_1 = Instantiate(COIN_PREFAB, new Vector3(-1885.8f, 14.8f, Camera.main.transform.position.z + 200), transform.rotation);
                        COIN_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        GameObject COIN_1 = Instantiate(COIN_PREFAB, new Vector3(-1880f, 14.8f, Camera.main.transform.position.z + 200), transform.rotation);
                        COIN_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                }
                // At the same rate a nitro comes roughly every 19 s.
                RND_NITRO += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 10);
                if (RND_NITRO > 2500)
                {
                    RND_NITRO = 0;
                    RND_NITRO_SIDE = UnityEngine.Random.Range(0, 2);
                    if (RND_NITRO_SIDE == 1)
                    {

                        GameObject NITRO_1 = Instantiate(NITRO_PREFAB, new Vector3(-1886.94f, 32.46f, Camera.main.transform.position.z + 200), transform.rotation);
                        NITRO_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        GameObject NITRO_1 = Instantiate(NITRO_PREFAB, new Vector3(-1881.56f, 32.46f, Camera.main.transform.position.z + 200), transform.rotation);
                        NITRO_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                }
                // At 60 fps the accumulator gains about 7.17 per frame, so a same-direction car
                // comes roughly every 2.3 s. RND_CAR2 is redrawn on every frame for the
                // oncoming-car check.
                RND_CAR += Time.deltaTime * 10 + UnityEngine.Random.Range(-5, 20);
                RND_CAR2 = UnityEngine.Random.Range(0, 350);
                if (RND_CAR > 1000)
                {
                    RND_CAR = 0;
                    // RND_SIDE cycles 1, 2, 3, so one car in three uses the first lane. The
                    // oncoming branch overwrites it with 1 or 2, which shifts the cycle.
                    RND_SIDE += 1;
                    if (RND_SIDE > 3)
                    {
                        RND_SIDE = 1;
                    }

                    // The gap is drawn from 55 up to CAR_AMOUNT minus 1, so 55 to 119 at the
                    // start. If the point has fallen behind camera + 200, it jumps to camera +
                    // 240, so cars never appear closer than 200 ahead.
                    TRAFFIC_POINT_Z += UnityEngine.Random.Range(55, CAR_AMOUNT);
                    if (TRAFFIC_POINT_Z < Camera.main.transform.position.z + 200)
                    {
                        TRAFFIC_POINT_Z = Camera.main.transform.position.z + 240;
                    }

                    if (RND_SIDE == 2)
                    {
                        GameObject CAR_1 = Instantiate(TRAFFIC_CAR[UnityEngine.Random.Range(0, TRAFFIC_CAR.Length)], new Vector3(-1887.15f, 34, TRAFFIC_POINT_Z), transform.rotation);
                        CAR_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        GameObject CAR_1 = Instantiate(TRAFFIC_CAR[UnityEngine.Random.Range(0, TRAFFIC_CAR.Length)], new Vector3(-1881.31f, 34, TRAFFIC_POINT_Z), transform.rotation);
                        CAR_1.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                }
                // A 1-in-350 chance on each spawning frame, about once every 5.8 s at 60 fps. It
                // places an oncoming car 200 ahead in one of two lanes, turned 180 with KUDA set.
                if (RND_CAR2 == 1)
                {
                    RND_SIDE = UnityEngine.Random.Range(1, 3);
                    if (RND_SIDE == 1)
                    {
                        GameObject CAR_1 = Instantiate(TRAFFIC_CAR[UnityEngine.Random.Range(0, TRAFFIC_CAR.Length)], new Vector3(-1908.65f, 33, Camera.main.transform.position.z + 200), transform.rotation);
                        CAR_1.transform.rotation = Quaternion.Euler(0, 180, 0);
                        CAR_1.GetComponent<TRAFFIC_MOVE>().KUDA = true;
                    }
                    else
                    {
                        GameObject CAR_1 = Instantiate(TRAFFIC_CAR[UnityEngine.Random.Range(0, TRAFFIC_CAR.Length)], new Vector3(-1914.42f, 33, Camera.main.transform.position.z + 200), transform.rotation);
                        CAR_1.transform.rotation = Quaternion.Euler(0, 180, 0);
                        CAR_1.GetComponent<TRAFFIC_MOVE>().KUDA = true;
                    }


                }
            }

            // The countdown starts only after loading ends. START_OBJ appears after 0.15 s, and
            // each further second advances one step, so control returns about four seconds in.
            if (start_count < 5 && !LOADING_CANVAS.activeInHierarchy)
            {
                start_timer += Time.deltaTime;
                if (start_timer > 0.15f)
                {
                    START_OBJ.SetActive(true);
                }
                if (start_timer > 1f)
                {
                    start_count += 1;
                    start_timer = 0;
                    // Step 1 also makes the three light images opaque before swapping sprites.
                    if (start_count == 1)
                    {
                        START_IMG.color = new Color(1, 1, 1, 1); START_IMG2.color = new Color(1, 1, 1, 1); START_IMG3.color = new Color(1, 1, 1, 1);
                        START_IMG.sprite = SPR_START1; START_IMG2.sprite = SPR_START1; START_IMG3.sprite = SPR_START1;
                        AudioSource.PlayClipAtPoint(SIGNAL_1, Camera.main.transform.position);
                    }
                    if (start_count == 2)
                    {
                        START_IMG.sprite = SPR_START2; START_IMG2.sprite = SPR_START2; START_IMG3.sprite = SPR_START2;
                        AudioSource.PlayClipAtPoint(SIGNAL_1, Camera.main.transform.position);
                    }
                    if (start_count == 3)
                    {
                        START_IMG.sprite = SPR_START3; START_IMG2.sprite = SPR_START3; START_IMG3.sprite = SPR_START3;
                        AudioSource.PlayClipAtPoint(SIGNAL_2, Camera.main.transform.position);
                    }
                    // The last step starts ambient sound and random race music at the saved
                    // volume, shows the race UI and controls, and parks start_count at 99 so this
                    // block stops.
                    if (start_count == 4)
                    {
                        GetComponent<AudioSource>().clip = AMBIENT;
                        GetComponent<AudioSource>().Play();
                        Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().clip = TRAFFIC_MUSIC[UnityEngine.Random.Range(0, TRAFFIC_MUSIC.Length)];

                        Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().enabled = true;
                        Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().volume = GAME_MANAGER.MUSIC_VOLUME;
                        Terrain.activeTerrain.gameObject.GetComponent<AudioSource>().Play();
                        TRAFFIC_UI2.SetActive(true);
                        START_OBJ.SetActive(false);
                        СONTROL_OBJ.SetActive(true);
                        start_count = 99;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The after-race flags are raised only when not quitting and the race was not failed.
    /// </summary>
    IEnumerator ADS()
    {
        if (NEED_QUIT == false && RACE_FALIED_UI.activeInHierarchy == false)
        {
            GAME_MANAGER.AFTER_RACE = true;
            GAME_MANAGER.RND_POS = true;
            GAME_MANAGER.SHOW_XP = true;
        }
        EVENTS.SetActive(false);
        yield return new WaitForSeconds(1f);
        EVENTS.SetActive(true);
        EVENTS.SetActive(true);
        // The daily mission counter rises only for a WIN_RACES mission, after a race that was not
        // failed, and while it is below the target. Reaching the target sets DTAST_COMPELTE.
        if (ES2.Load<string>("DAILY_MISSION_2_TYPE") == "WIN_RACES" && RACE_FALIED_UI.activeInHierarchy == false && ES2.Load<int>("DAILY_MISSION_2") < ES2.Load<int>("DAILY_MISSION_2_NEED"))
        {
            ES2.Save(ES2.Load<int>("DAILY_MISSION_2") + 1, "DAILY_MISSION_2");
            if (ES2.Load<int>("DAILY_MISSION_2") == ES2.Load<int>("DAILY_MISSION_2_NEED"))
            {
                GAME_MANAGER.DTAST_COMPELTE = true;
            }
        }
        // Clearing TRAFFIC_MODE stops Update's race logic before the scenes are swapped.
        TRAFFIC_MODE = false;
        FALIED = false;
        COMPLETE = false;

        bool adss = false;

        if (adss == false)
        {
            // Resets the speed-up from Update before returning to free roam. The static scene that
            // comes back matches LOADING_LEVEL, as in ON_START.
            Time.timeScale = 1f;
            if (MENU_MANAGER.LOADING_LEVEL == 0)
            {
                SceneManager.LoadSceneAsync("FARM_STATIC", LoadSceneMode.Additive);
                RACEPOINTS.SetActive(true);
            }
            else
            {
                SceneManager.LoadSceneAsync("CITY_STATIC", LoadSceneMode.Additive);
                RACEPOINTS2.SetActive(true);
            }


            // Race objects tagged TRAFFIC, COIN2 and NUTRO are destroyed before the TRAFFIC scene
            // is unloaded.
            GameObject[] roads = GameObject.FindGameObjectsWithTag("TRAFFIC");
            foreach (GameObject road in roads)
            {
                Destroy(road);
            }

            GameObject[] coins = GameObject.FindGameObjectsWithTag("COIN2");
            foreach (GameObject coin in coins)
            {
                Destroy(coin);
            }

            GameObject[] nitros = GameObject.FindGameObjectsWithTag("NUTRO");
            foreach (GameObject nitro in nitros)
            {
                Destroy(nitro);
            }
            gameObject.GetComponent<GAME_MANAGER>().GEAR();
            gameObject.GetComponent<GAME_MANAGER>().COINS();
            SceneManager.UnloadSceneAsync("TRAFFIC");

            // Restores the free-roam view distance and fog.
            Camera.main.farClipPlane = 150f;
            RenderSettings.fogStartDistance = 120f;
            RenderSettings.fogEndDistance = 150f;
            PLAYER.transform.position = new Vector3(307f, 33f, 539f);
            PLAYER.transform.rotation = Quaternion.Euler(0, -10f, 0);


            TRAFFIC_UI.SetActive(false);
            TRAFFIC_UI2.SetActive(false);
            MINIMAP.SetActive(true);
            MINIMAP_ICO.SetActive(true);
            FREE_UI.SetActive(true);
            СONTROL_OBJ.SetActive(true);

            RACE_FALIED_UI.SetActive(false);
            RACE_COMPLETE_UI.SetActive(false);
            PLAYER.SetActive(true);
            RCC_Camera.playerCar.permanentGas = false;
            WRONG_WAY.SetActive(false);

            gameObject.GetComponent<AudioSource>().clip = FARM_AMBIENT;
            gameObject.GetComponent<AudioSource>().Play();
            START_BUTTON.SetActive(false);
            Camera.main.GetComponent<ScreenFader>().enabled = true;
            Camera.main.GetComponent<ScreenFader>().RS();



            gameObject.GetComponent<GAME_MANAGER>().SET_RANDROM_POSITION();
            Camera.main.GetComponent<ScreenFader>().enabled = true;
            Camera.main.GetComponent<ScreenFader>().RS();



            MUSIC_MANAGER.GetComponent<MUSIC_MANAGER>().PLAY_();
            adss = true;
            // Unloading unused assets and forcing a garbage collection release memory held by the
            // destroyed race objects and the unloaded scene.
            GAME_MANAGER.AV_MISSIONS = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();


        }


    }
    /// <summary>
    /// Serves both result screens. APPODEAL_ADS_TIMER is set to 50 only when the complete screen is
    /// the one showing, and ADS then performs the return to free roam.
    /// </summary>
    public void CLOSE_FALIED()
    {
        
        GAME_MANAGER.TRAFFIC_CURRENT = 0;

        GAME_MANAGER.AV_MISSIONS = 0;

        if (RACE_FALIED_UI.activeInHierarchy == false && RACE_COMPLETE_UI.activeInHierarchy == true)
        {

            MENU_MANAGER.APPODEAL_ADS_TIMER = 50f;


        }
        StartCoroutine(ADS());
    }
}
