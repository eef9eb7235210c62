/*
 * Runs one race from the offer screen to the payout and back to free roam. START_RACE_UI resets
 * the shared static counters and shows the loading canvas. While that canvas is up, Update fills
 * the loading bar and, at 0.8, builds the race: it spawns the race prefab, places the player,
 * spawns three AI cars and counts the checkpoints. START_RACE_ then hides the canvas so
 * START_COUNT can run the light countdown. During the race Update reads public static flags and
 * counters, which other classes can also set, to rank the player, move the progress bar, run the
 * time and speed modes and respawn the car. When FINISH_RACE is raised Update picks and saves the
 * place and pays the award, and CLOSE_COMPLETE_ starts ADS, which tears the race down.
 */
using Tayx.Graphy;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RACE_MANAGER : MonoBehaviour {
    public GameObject EVENTS;
    public GameObject TUTORIAL_7;
    public GameObject TUTORIAL_8;
    public GameObject TUTORIAL_9;
    public AudioClip[] RACING_MUSIC;

    public GameObject MUSIC_MANAGER;

    public GameObject GAME_MANAGER_;

    float NEW_XP;
    int MORE_XP;

    public Text PL_TXT, AI1_TXT, AI2_TXT, AI3_TXT;
    public GameObject NEW_LAP_FX, AUDIO_OBJ, TRAFFIC_OBJ;

    public AudioClip[] VOICE_COMPLETE;
    public AudioClip[] VOICE_FAIL;

    public GameObject ADD_TIME,CHECKPOINT_FX;
    /// <summary>
    /// Fade level of the green checkpoint flash in time races; it falls from 1 to 0 in about three
    /// seconds.
    /// </summary>
    float checkpoint_fx_timer;

    public GameObject RACE_POINTS;
    public AudioClip LOWTIME_SND, MONEY_SND;


    public GameObject RCC_CAMERA, FINISH_UI, FINISH_1MESTO, FINISH_2MESTO, FINISH_3MESTO, FALIED_UI, COINS_MANAGER, GEAR;
    public Text FINISH_1MESTO_TXT, FINISH_2MESTO_TXT, FINISH_3MESTO_TXT;
    public GameObject AWARD_SILVER, AWARD_BRONZE;
    public Button FINISH_CLOSE;

    public GameObject LOADING_CANVAS;
    public Image LOADING_FILL;
    public GameObject LOADING_OBJ_,START_OBJ_;
    /// <summary>
    /// Fill of the loading bar, from 0 up to at least 1. The race is built when it passes 0.8, and
    /// the start button is offered once it reaches 1.
    /// </summary>
    float loading_progress;
    /// <summary>
    /// Makes sure the race setup in Update runs only once per load; START_RACE_UI clears it.
    /// </summary>
    bool Start_load;
    /// <summary>
    /// Seconds left in which the speed bar does not drain after a speed checkpoint. It is snapped
    /// to exactly 0 so the drain check can test for equality.
    /// </summary>
    float fire_timer;

    public GameObject[] RACE_PREFAB;
    public GameObject[] RACE_AI_CARS;
    private GameObject START_;
    GameObject PLAYER;

    public GameObject DASHBOARD_UI, RACING_DASHBOARD_UI,LASTLAP_UI,HUD_UI,RACE_UI;

    public AudioClip CLICK, SIGNAL_1, SIGNAL_2;

    public GameObject RACE_PROGRESS, START_OBJ, RACE_UI_,RACE_LAP_,RACE_PLACE_,RACE_TIME_,RACE_SPEED_;
    public Image RACE_SPEED_PROGRESS,RACE_SPEED_PROGRESS2;
    public static bool NEED_QUIT;
    public Text TIME_SEC_;
    /// <summary>
    /// Speed race bar, from 1 for full to 0 for empty. The race fails when it drops below 0.01.
    /// </summary>
    public static float fire_polosa;
    /// <summary>
    /// Whole seconds left in a time race. It is set to -5 once time runs out so the zero branch
    /// cannot fire again.
    /// </summary>
    public static int sec;
    /// <summary>
    /// Fraction of the current second left in a time race. It counts down from 1, and each time it
    /// passes below 0 one second is taken from sec.
    /// </summary>
    float ms;

    public Text LAPRACE_CURRENT_PLACE,LAPRACE_CURRENT_LAP,LAPRACE_ALL_LAP;
    public Image START_IMG,START_IMG2,START_IMG3,PROGRESS_IMG;
    public Sprite SPR_START1,SPR_START2,SPR_START3;
    /// <summary>
    /// Countdown clock. Setup sets it to -2, so the first light comes about three seconds after the
    /// countdown starts.
    /// </summary>
    float start_timer;
    /// <summary>
    /// Countdown step from 0 to 4. Steps 1 and 2 are the first lights, step 3 is the go light, and
    /// step 4 starts the race.
    /// </summary>
    int start_count;
    bool show_last_lap;
    int RND_CARS;
    /// <summary>
    /// Target fill for the progress bar, as the share of all checkpoints passed. PROGRESS_IMG moves
    /// toward it a little each frame.
    /// </summary>
    float PROGRESS_REAL;
    public static bool IN_SPEED_CHECKPOINT,NEW_LAP,FINISH_RACE,START_RACE,CHEKPOINT_UPDATE,IN_CHECKPOINT;
    /// <summary>
    /// ALL_CHECKPOINTS counts the checkpoints in one lap. The two CURRENT_CHECKPOINT counters drive
    /// ranking and progress, and CURRENT_CHECKPOINT_FOR_FINISH drives the finish particles.
    /// </summary>
    public static int CURRENT_LAP, CURRENT_PLACE, CURRENT_CHECKPOINT_, CURRENT_CHECKPOINT, CURRENT_CHECKPOINT_FOR_FINISH,ALL_CHECKPOINTS;
    /// <summary>
    /// Number of checkpoints over the whole race; progress is measured against it. For a circuit it
    /// is the per-lap count times the number of laps.
    /// </summary>
    int ALL_CHECKPOINTS_;
    public static int CURRENT_CHECKPOINT_AI1, CURRENT_CHECKPOINT_FOR_FINISH_AI1, CURRENT_CHECKPOINT_AI2, CURRENT_CHECKPOINT_FOR_FINISH_AI2, CURRENT_CHECKPOINT_AI3, CURRENT_CHECKPOINT_FOR_FINISH_AI3;
    public static float PROGRESS_RACE;
    public static int CAR_LEVEL;
    /// <summary>
    /// ALL_MONEY is the award for the place taken. ADD_MONEY is the amount paid so far; it climbs
    /// toward ALL_MONEY in steps of 50.
    /// </summary>
    int ALL_MONEY,ADD_MONEY;
    /// <summary>
    /// TIMER_MONEY_ACS holds the payout back by one second. TIMER_MONEY spaces out the payment
    /// steps.
    /// </summary>
    float TIMER_MONEY_ACS, TIMER_MONEY;

    public static bool RETURN_;
    /// <summary>
    /// Respawn timer. It starts at 1 and falls at half speed, so a respawn takes about two seconds.
    /// </summary>
    public static float return_timer;
    /// <summary>
    /// Pose that a respawn puts the car back to. LAST_rot is used as yaw only, and LAST_y is raised
    /// by 1 when it is applied.
    /// </summary>
    public static float LAST_x, LAST_y, LAST_z, LAST_rot;
    bool Creater_level;
    /// <summary>
    /// Counts up at two per second once the race is under way; each time it passes 1 it triggers a
    /// ranking and progress refresh, about every half second.
    /// </summary>
    float UPD_;

    /// <summary>
    /// Loads the free-roam static scene additively for the level chosen in the menu: level 0 loads
    /// one scene and every other value loads the other. It yields each frame until the load is done
    /// and does nothing afterwards.
    /// </summary>
    IEnumerator AsyncLoad()
    {
        if (MENU_MANAGER.LOADING_LEVEL==0)
        {
            AsyncOperation operation = SceneManager.LoadSceneAsync("FARM_STATIC", LoadSceneMode.Additive);
            while (!operation.isDone)
            {
             yield return null;

           }
        }
        else
        {
            AsyncOperation operation = SceneManager.LoadSceneAsync("CITY_STATIC", LoadSceneMode.Additive);
            while (!operation.isDone)
            {
                yield return null;

            }
        }

    
    }
  
    // Update is called once per frame
    void Update () {
        // Loading phase. It runs only while the loading canvas is shown and traffic mode is off.
        if ((LOADING_CANVAS.activeInHierarchy == true)&!TRAFFIC_MANAGER.TRAFFIC_MODE)
        {
            HUD_UI.SetActive(false);

            // Once the bar is nearly full, the player car is shown and the loading graphic is
            // replaced by the start button. PLAYER is assigned by the setup step below, which runs
            // at 0.8 in an earlier frame.
            if (loading_progress> 0.99f&!START_OBJ_.activeInHierarchy)
            {
                PLAYER.SetActive(true);
                LOADING_OBJ_.SetActive(false);
                START_OBJ_.SetActive(true);
            }

            // While the fill is below 1 the start button is hidden again in the same frame. So the
            // button stays up only once progress reaches 1, even though the check above has
            // already passed at 0.99.
            if (loading_progress<1f)
            {
                START_OBJ_.SetActive(false);
                loading_progress += Time.deltaTime /4 + Random.Range(1500, 3000)/6190;
                LOADING_FILL.fillAmount = loading_progress;


                // One-time race setup, guarded by Start_load. The static scene is unloaded only
                // when the race was not started from the menu. The same scene is then reloaded by
                // AsyncLoad below.
                if (loading_progress>0.8f&Start_load==false)
                {
                    if (GAME_MANAGER.START_RACE_FROM_MENU==false)
                    {
                        if (MENU_MANAGER.LOADING_LEVEL == 0)
                        {
                         SceneManager.UnloadSceneAsync("FARM_STATIC");
                        }
                        if (MENU_MANAGER.LOADING_LEVEL == 1)
                        {
                            SceneManager.UnloadSceneAsync("CITY_STATIC");
                        }
                    }
                  
                    // The race layout is cloned from the prefab at RACE_TRIGGER._INDEX, at the
                    // prefab's own pose. ADS later removes every object tagged RACE_PREFAB.
                    GameObject RACE_PREAFAB = Instantiate(RACE_PREFAB[RACE_TRIGGER._INDEX], RACE_PREFAB[RACE_TRIGGER._INDEX].transform.position, RACE_PREFAB[RACE_TRIGGER._INDEX].transform.rotation);
                    RACE_PREAFAB.gameObject.SetActive(true);

                    // The START object found here is used later to show and hide the finish
                    // particles. Finish particles start hidden.
                    START_ = GameObject.FindGameObjectWithTag("START");
                    START_.GetComponent<FINISH_POINT>().HIDE_PARTICLES();
                    StartCoroutine(AsyncLoad());
                    Start_load = true;

                    RACE_UI_.SetActive(false);

                    PROGRESS_RACE = 0;
                    PROGRESS_REAL = 0;
                    PROGRESS_IMG.fillAmount = 0;

                    FINISH_CLOSE.interactable = false;
                    start_timer = 0;
                    start_count = 0;
                    show_last_lap = false;
                    START_IMG.color = new Color(0, 0, 0, 0.4f);
                    START_IMG2.color = new Color(0, 0, 0, 0.4f);
                    START_IMG3.color = new Color(0, 0, 0, 0.4f);

                    // Free-roam traffic, letters, gears and the coins manager are removed for the
                    // race. ADS brings letters and gears back, and a new coins manager is cloned
                    // at the finish.
                    GameObject[] TRAFFIC_ = GameObject.FindGameObjectsWithTag("TRAFFIC");
                    foreach (GameObject cur_TRAFFIC in TRAFFIC_)
                    {
                        Destroy(cur_TRAFFIC);
                    }

                    GameObject[] LETTER_ = GameObject.FindGameObjectsWithTag("LETTER");
                    foreach (GameObject cur_LETTER in LETTER_)
                    {
                        Destroy(cur_LETTER);
                    }

                    GameObject[] GEAR_ = GameObject.FindGameObjectsWithTag("GEAR");
                    foreach (GameObject cur_GEAR in GEAR_)
                    {
                        Destroy(cur_GEAR);
                    }

                    Destroy(GameObject.FindGameObjectWithTag("COINS_MANAGER"));

                    ALL_CHECKPOINTS = 0;
                    RETURN_ = false;
                    
                    GAME_MANAGER.IN_RACE = true;
         
                    
                    // Arms the countdown. START_COUNT does not run it until the loading canvas is
                    // closed by START_RACE_.
                    START_RACE=true;
                    start_timer = -2;
                  
                    
                    // The player car is the car the RCC camera follows. It is moved to the start
                    // at height 33, and the y part of _PLAYER_POSITION is used as its yaw rather
                    // than as height.
                    PLAYER = RCC_CAMERA.GetComponent<RCC_Camera>().playerCar.gameObject;
                    PLAYER.transform.position = new Vector3(RACE_TRIGGER._PLAYER_POSITION.x, 33, RACE_TRIGGER._PLAYER_POSITION.z);
                    PLAYER.transform.rotation = Quaternion.Euler(0, RACE_TRIGGER._PLAYER_POSITION.y, 0);
                    // The car stays hidden until loading passes 0.99. Its nitro value is set to
                    // 100 for the race.
                    PLAYER.gameObject.SetActive(false);
                    PLAYER.GetComponent<RCC_CarControllerV3>().NoS = 100;
                    // For AI races the three AI cars are spawned in a fixed order, from
                    // RACE_AI_CARS slots 0, 1 and 2. Each gets the same height-33 start and yaw
                    // from the y part of its position.
                    if (RACE_TRIGGER._AI_RACE)
                    {
                        RND_CARS = Random.Range(0, RACE_AI_CARS.Length);

                        GameObject AI_CAR1 = Instantiate(RACE_AI_CARS[0], new Vector3(RACE_TRIGGER._AI1_POSITION.x, 33, RACE_TRIGGER._AI1_POSITION.z), transform.rotation);
                        AI_CAR1.transform.rotation = Quaternion.Euler(0, RACE_TRIGGER._AI1_POSITION.y, 0);
                        // The base speed is staggered: the first car loses 5 to 9 and the second
                        // loses 1 to 4 (Random.Range with ints leaves out the upper bound), while
                        // the third gains 5 to 9.
                        AI_CAR1.GetComponent<RCC_AICarController>().REAL_SPD -= Random.Range(5, 10);

                        // The player level bonuses add up and use integer division. For example,
                        // with CAR_LEVEL 12 and player level 35, all three branches apply: 12/4 +
                        // 12/3 + 12/2 = 3 + 4 + 6 = 13.
                        if (GAME_MANAGER.PLAYER_LEVEL > 9)
                        {
                            AI_CAR1.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 4;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 19)
                        {
                            AI_CAR1.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 3;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 29)
                        {
                            AI_CAR1.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 2;
                        }



                        // Engine torque also rises by twice CAR_LEVEL; for example, CAR_LEVEL 12
                        // adds 24.
                        AI_CAR1.GetComponent<RCC_CarControllerV3>().engineTorque = AI_CAR1.GetComponent<RCC_CarControllerV3>().engineTorque + CAR_LEVEL * 2;


                        GameObject AI_CAR2 = Instantiate(RACE_AI_CARS[1], new Vector3(RACE_TRIGGER._AI2_POSITION.x, 33, RACE_TRIGGER._AI2_POSITION.z), transform.rotation);
                        AI_CAR2.transform.rotation = Quaternion.Euler(0, RACE_TRIGGER._AI2_POSITION.y, 0);
                        AI_CAR2.GetComponent<RCC_AICarController>().REAL_SPD -= Random.Range(1, 5);
                        if (GAME_MANAGER.PLAYER_LEVEL > 9)
                        {
                            AI_CAR2.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 4;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 19)
                        {
                            AI_CAR2.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 3;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 29)
                        {
                            AI_CAR2.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 2;
                        }

                        AI_CAR2.GetComponent<RCC_CarControllerV3>().engineTorque = AI_CAR2.GetComponent<RCC_CarControllerV3>().engineTorque + CAR_LEVEL * 2;

                        GameObject AI_CAR3 = Instantiate(RACE_AI_CARS[2], new Vector3(RACE_TRIGGER._AI3_POSITION.x, 33, RACE_TRIGGER._AI3_POSITION.z), transform.rotation);
                        AI_CAR3.transform.rotation = Quaternion.Euler(0, RACE_TRIGGER._AI3_POSITION.y, 0);
                        AI_CAR3.GetComponent<RCC_AICarController>().REAL_SPD += Random.Range(5, 10);

                        if (GAME_MANAGER.PLAYER_LEVEL > 9)
                        {
                            AI_CAR3.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 4;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 19)
                        {
                            AI_CAR3.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 3;
                        }
                        if (GAME_MANAGER.PLAYER_LEVEL > 29)
                        {
                            AI_CAR3.GetComponent<RCC_AICarController>().REAL_SPD += CAR_LEVEL / 2;
                        }

                        AI_CAR3.GetComponent<RCC_CarControllerV3>().engineTorque = AI_CAR3.GetComponent<RCC_CarControllerV3>().engineTorque + CAR_LEVEL * 2;
                    }

  
                    GAME_MANAGER.PLAYER_FUEL = 1;





                    // Every tagged checkpoint is reset for the player and all three AI racers, and
                    // it is counted into ALL_CHECKPOINTS.
                    GameObject[] CHEKPOINTS_ = GameObject.FindGameObjectsWithTag("CHEKPOINT");
                    foreach (GameObject cur_CHEKPOINT in CHEKPOINTS_)
                    {
                        if (cur_CHEKPOINT != null)
                        {
                            cur_CHEKPOINT.GetComponent<RACE_CHECKPOINT>().AI1_CIRCUIT_RESET();
                            cur_CHEKPOINT.GetComponent<RACE_CHECKPOINT>().AI2_CIRCUIT_RESET();
                            cur_CHEKPOINT.GetComponent<RACE_CHECKPOINT>().AI3_CIRCUIT_RESET();
                            cur_CHEKPOINT.GetComponent<RACE_CHECKPOINT>().PLAYER_CIRCUIT_RESET();
                            ALL_CHECKPOINTS =ALL_CHECKPOINTS+1;


                        }
                    }

                    // For a circuit one tagged checkpoint is taken off before the per-lap count is
                    // multiplied by the laps. For example, 13 tagged checkpoints over 3 laps give
                    // 12 × 3 = 36. A sprint uses the raw count.
                    if (RACE_TRIGGER._RACE_CIRCUIT)
                    {
                        ALL_CHECKPOINTS = ALL_CHECKPOINTS-1;
                        ALL_CHECKPOINTS_ = ALL_CHECKPOINTS * RACE_TRIGGER._RACE_CIRCUIT_LAPS;
                    }
                    else
                    {
                        ALL_CHECKPOINTS_ = ALL_CHECKPOINTS;
                    }

                }

            }

        }

       
        // Offers the race panel when the car is at a race point and no race is running.
        if ((GAME_MANAGER.IN_RACE_POINT > 0)&(RACE_UI.activeInHierarchy==false)&(GAME_MANAGER.IN_RACE==false))
        {
            RACE_UI.SetActive(true);
        }

        // Everything below runs only during a race.
        if (GAME_MANAGER.IN_RACE == false)
        {
            return;
        }

        if (GAME_MANAGER.IN_RACE == true)
        {
            // A respawn request turns off camera follow and starts the two-second timer. The flag
            // is cleared so the request is handled once.
            if (RETURN_==true)
            {
                RCC_CAMERA.GetComponent<RCC_Camera>().enabled = false;
                return_timer = 1;
                RETURN_ = false;
            }

            if (return_timer>0)
            {
                return_timer -= Time.deltaTime/2;
                // After about 1.8 seconds the car is put to sleep and hidden. Shortly after that,
                // below 0.01, it is shown again at the saved pose and the camera is turned back
                // on.
                if (return_timer<0.1f)
                {
                    PLAYER.GetComponent<Rigidbody>().Sleep();
                    PLAYER.SetActive(false);
                }
                
                if (return_timer<0.01f)
                {
                    return_timer = 0;
                    PLAYER.SetActive(true);
                    PLAYER.transform.position = new Vector3(LAST_x, LAST_y+1, LAST_z);
                    PLAYER.transform.rotation = Quaternion.Euler(0,LAST_rot,0);
                    RCC_CAMERA.GetComponent<RCC_Camera>().enabled = true;
                }
            }

            // Shows the new lap effect once per raised flag.
            if (NEW_LAP == true)
            {
                NEW_LAP_FX.SetActive(true);
                NEW_LAP = false;
            }

            if (START_RACE == true)
            {
                START_COUNT();
                
            }

            // Finish handling runs in one frame and then clears FINISH_RACE. First the place is
            // worked out from the checkpoint counts, in the same way as the periodic ranking
            // below.
            if (FINISH_RACE == true)
            {
              
                // Ranking: the player is 1st when ahead of all three AI racers and 4th when behind
                // all three. A tie with any racer matches no branch, so CURRENT_PLACE keeps its
                // earlier value.
                if ((CURRENT_CHECKPOINT>CURRENT_CHECKPOINT_AI1)& (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2)&(CURRENT_CHECKPOINT>CURRENT_CHECKPOINT_AI3))
                {
                    CURRENT_PLACE = 1;
                }

                // Behind exactly one AI racer gives 2nd. For example, if the player has 12, AI1
                // has 10, AI2 has 14 and AI3 has 9, the player is behind only AI2 and the branch
                // that tests AI2 sets 2.
                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                {
                    CURRENT_PLACE = 2;
                }

                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1))
                {
                    CURRENT_PLACE = 2;
                }

                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                {
                    CURRENT_PLACE = 2;
                }

                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2))
                {
                    CURRENT_PLACE = 2;
                }

                // Behind exactly two AI racers gives 3rd.
                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                {
                    CURRENT_PLACE = 3;
                }

                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1)&(CURRENT_CHECKPOINT<CURRENT_CHECKPOINT_AI3))
                {
                    CURRENT_PLACE = 3;
                }

                if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2))
                {
                    CURRENT_PLACE = 3;
                }

                if ((CURRENT_CHECKPOINT_AI1 > CURRENT_CHECKPOINT) & (CURRENT_CHECKPOINT_AI2 > CURRENT_CHECKPOINT) & (CURRENT_CHECKPOINT_AI3 > CURRENT_CHECKPOINT))
                {
                    CURRENT_PLACE = 4;
                }


                // The AI cars are found by their clone names and destroyed, and the race prefab
                // asset is switched off.
                if (RACE_TRIGGER._AI_RACE == true)
                {
                    Destroy(GameObject.Find("AI_RACE_CAR(Clone)"));
                    Destroy(GameObject.Find("AI_RACE_CAR2(Clone)"));
                    Destroy(GameObject.Find("AI_RACE_CAR3(Clone)"));
                }
                    RACE_PREFAB[RACE_TRIGGER._INDEX].SetActive(false);
                   GameObject COINS_MANAGER_ = Instantiate(COINS_MANAGER, COINS_MANAGER.transform.position, COINS_MANAGER.transform.rotation);
                    // In an AI race any place up to 3rd shows the finish panel. A voice clip plays
                    // only when MENU_MANAGER.LANGUAGE is 1.
                    if (RACE_TRIGGER._AI_RACE == true)
                    {
                        if (CURRENT_PLACE<4)
                        {
                            FINISH_UI.SetActive(true);
                            if (MENU_MANAGER.LANGUAGE==1)
                            {
                                // The 1st-place voice is always clip 0. Other places pick from
                                // clip 1 onward, so VOICE_COMPLETE needs at least two clips.
                                if (CURRENT_PLACE==1)
                                {
                                    AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[0];
                                    
                                }
                                else
                                {
                                    AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[Random.Range(1, VOICE_COMPLETE.Length)];

                                }
                                AUDIO_OBJ.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            FALIED_UI.SetActive(true);
                            if (MENU_MANAGER.LANGUAGE == 1)
                            {
                                AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_FAIL[Random.Range(0, VOICE_FAIL.Length)];
                                AUDIO_OBJ.GetComponent<AudioSource>().Play();
                            }
                        }
                    }

                    // A time race has only two outcomes: time left means 1st and the finish panel,
                    // and no time left means 4th and the failed panel.
                    if (RACE_TRIGGER._TIME_RACE == true)
                    {
                    if (sec>0)
                    {
                        FINISH_UI.SetActive(true);
                        CURRENT_PLACE = 1;
                        if (MENU_MANAGER.LANGUAGE == 1)
                        {
                            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[Random.Range(0, VOICE_COMPLETE.Length)];
                            AUDIO_OBJ.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        FALIED_UI.SetActive(true);
                        CURRENT_PLACE = 4;
                        if (MENU_MANAGER.LANGUAGE == 1)
                        {
                            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_FAIL[Random.Range(0, VOICE_FAIL.Length)];
                            AUDIO_OBJ.GetComponent<AudioSource>().Play();
                        }
                    }
                }


                // A speed race passes only if the bar still holds more than 0.02. A bar that ran
                // out was zeroed below, so it fails.
                if (RACE_TRIGGER._SPEED_RACE == true)
                {
                    if (fire_polosa > 0.02f)
                    {
                        FINISH_UI.SetActive(true);
                        CURRENT_PLACE = 1;
                        if (MENU_MANAGER.LANGUAGE == 1)
                        {
                            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[Random.Range(0, VOICE_COMPLETE.Length)];
                            AUDIO_OBJ.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        FALIED_UI.SetActive(true);
                        CURRENT_PLACE = 4;
                        if (MENU_MANAGER.LANGUAGE == 1)
                        {
                            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_FAIL[Random.Range(0, VOICE_FAIL.Length)];
                            AUDIO_OBJ.GetComponent<AudioSource>().Play();
                        }
                    }
                }
               // Camera follow and the racing music are stopped while the result panels are up.
               RCC_CAMERA.GetComponent<RCC_Camera>().enabled = false;
               GetComponent<AudioSource>().enabled = false;

                RACING_DASHBOARD_UI.SetActive(false);
                    HUD_UI.SetActive(false);
                    FINISH_1MESTO.SetActive(false);
                    FINISH_2MESTO.SetActive(false);
                    FINISH_3MESTO.SetActive(false);
                    // The award for the place is stored in ALL_MONEY, and the place is saved under
                    // a key built from the race index. Fourth place sets no award and saves
                    // nothing.
                    if (CURRENT_PLACE == 3)
                    {
                        ALL_MONEY = RACE_TRIGGER._3ST_AWARD_;
                
                        FINISH_3MESTO.SetActive(true);
                        ES2.Save(3, "RACE_" + RACE_TRIGGER._INDEX);
                    }

                    if (CURRENT_PLACE == 2)
                    {
                        ALL_MONEY = RACE_TRIGGER._2ST_AWARD_;
                        FINISH_2MESTO.SetActive(true);
                        ES2.Save(2, "RACE_" + RACE_TRIGGER._INDEX);
                    }

                    if (CURRENT_PLACE == 1)
                    {
                        ALL_MONEY = RACE_TRIGGER._1ST_AWARD_;
                        FINISH_1MESTO.SetActive(true);

                        ES2.Save(1, "RACE_" + RACE_TRIGGER._INDEX);
                    }
                    

                    // The award labels start at 0 and count up as the payout runs.
                    FINISH_1MESTO_TXT.text = "0";
                    FINISH_2MESTO_TXT.text = "0";
                    FINISH_3MESTO_TXT.text = "0";

                    FINISH_RACE = false;
            }

            // While either result panel is up, the car stays hidden. Once the paid amount equals
            // the award, the player's money is saved and the close button is enabled. The button
            // state makes sure this happens only once.
            if ((FINISH_UI.activeInHierarchy==true) || (FALIED_UI.activeInHierarchy == true))
                    {
                    PLAYER.SetActive(false);
                    GAME_MANAGER.IN_RACE_POINT = 1;
                    if (ADD_MONEY==ALL_MONEY&(FINISH_CLOSE.interactable==false))
                    {
                        ES2.Save(GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");
                        FINISH_CLOSE.interactable = true;
                    }


                }

            // The award is paid out only while the finish panel is shown; the failed panel pays
            // nothing.
            if ((FINISH_UI.activeInHierarchy == true))
                {
                    if (ADD_MONEY < ALL_MONEY)
                    {
                        TIMER_MONEY_ACS += Time.deltaTime;
                        if (TIMER_MONEY_ACS>1)
                        {
                            // After a one second delay the award is paid in steps of 50, one about
                            // every tenth of a second; for example, a 1000 coin award takes 20
                            // steps, about 3 seconds. The last step of an award that is not a
                            // multiple of 50 is cut back to it, in what is shown and what is paid.
                            TIMER_MONEY += Time.deltaTime * 10;
                            if (TIMER_MONEY > 1)
                            {
                                ADD_MONEY = ADD_MONEY + 50;
                                GAME_MANAGER.PLAYER_MONEY += 50;
                                TIMER_MONEY = 0;
                                AudioSource.PlayClipAtPoint(MONEY_SND, Camera.main.transform.position);


                            }

                            if (ADD_MONEY > ALL_MONEY)
                            {
                                GAME_MANAGER.PLAYER_MONEY -= ADD_MONEY - ALL_MONEY;
                                ADD_MONEY = ALL_MONEY;
                            }
                            if (CURRENT_PLACE == 3)
                            {
                                FINISH_3MESTO_TXT.text = "+ " + ADD_MONEY;
                            }

                            if (CURRENT_PLACE == 2)
                            {
                                FINISH_2MESTO_TXT.text = "+ " + ADD_MONEY;
                            }

                            if (CURRENT_PLACE == 1)
                            {
                                FINISH_1MESTO_TXT.text = "+ " + ADD_MONEY;
                            }
                        }
                
                    }

                  
                }

            // Speed mode runs after the countdown and before either result panel appears. It keeps
            // both bars in sync with fire_polosa.
            if ((RACE_TRIGGER._SPEED_RACE==true)&(START_RACE==false)&(FINISH_UI.activeInHierarchy==false)&(FALIED_UI.activeInHierarchy == false)&(START_RACE == false))
            {
                RACE_SPEED_PROGRESS.fillAmount = fire_polosa;
                RACE_SPEED_PROGRESS2.fillAmount = fire_polosa;
                if ((fire_polosa>0)&(fire_timer==0))
                {
                    // The drain per second is CAR_LEVEL/400. For example, CAR_LEVEL 10 drains
                    // 0.025 a second, so a full bar lasts 40 seconds; CAR_LEVEL 0 never drains it.
                    fire_polosa -= Time.deltaTime/250*CAR_LEVEL/1.6f;
                }

                // An empty bar ends the race as a failure through the finish block.
                if (fire_polosa < 0.01f)
                {
                    fire_polosa = 0;
                    CURRENT_PLACE = 4;
                    FINISH_RACE = true;
                }

                if (fire_timer > 0)
                {
                    fire_timer -= Time.deltaTime;
                    if (fire_timer<0.01f)
                    {
                        fire_timer = 0;
                    }
                }

                // Each speed checkpoint plays a sound and pauses the drain for 0.7 seconds.
                if (IN_SPEED_CHECKPOINT == true)
                {
                    fire_timer = 0.7f;
                    RACE_SPEED_.GetComponent<AudioSource>().Play();
                    IN_SPEED_CHECKPOINT = false;
                }
            }

            // Time mode. In the last nine seconds the counter blinks red for the second half of
            // each second.
            if ((RACE_TRIGGER._TIME_RACE == true)&(START_RACE == false))
            {

                TIME_SEC_.text = "" + sec;
                if (sec<10)
                {
                if (ms < 0.5f)
                {
                    TIME_SEC_.color = new Color(1, 1, 1, 1);
                }

                if (ms > 0.49f)
                {
                    TIME_SEC_.color = new Color(1, 0, 0, 1);
                }
            }
                else
                {
                    TIME_SEC_.color = new Color(1, 1, 1, 1);
                }

                // The clock runs only while no result panel is shown. At zero, sec stays at 0; it
                // is not pushed below.
                if ((FINISH_UI.activeInHierarchy==false)&(FALIED_UI.activeInHierarchy == false))
                {
                    ms -= Time.deltaTime;
                    if (ms < 0)
                    {
                        if (sec>0)
                        {
                            sec--;
                        }
                        ms = 1;

                        // The warning tick sounds from 9 down to 1 seconds left.
                        if ((sec<10) & (sec > 0))
                        {
                            AudioSource.PlayClipAtPoint(LOWTIME_SND, Camera.main.transform.position);

                        }

                        // When time runs out the race is finished, which the finish block treats
                        // as a fail. Setting sec to -5 stops this branch from firing on every
                        // later second.
                        if (sec==0)
                        {
                            TIME_SEC_.text ="0";
                            
                            FINISH_RACE = true;
                            sec = -5;
                        }
                    }

             }

                   // On a time checkpoint the added-time label and the green flash are shown. The
                   // flash fades over about three seconds and then both are hidden.
                   if (IN_CHECKPOINT==true)
                {
                    ADD_TIME.SetActive(true);
                    CHECKPOINT_FX.SetActive(true);
                    checkpoint_fx_timer = 1;
                    IN_CHECKPOINT = false;
                }

                if (checkpoint_fx_timer > 0)
                {
                    checkpoint_fx_timer -= Time.deltaTime/3;
                    CHECKPOINT_FX.GetComponent<SpriteRenderer>().color = new Color(0,1,0,checkpoint_fx_timer);

                    if (checkpoint_fx_timer<0.01f)
                    {
                        checkpoint_fx_timer = 0;
                        CHECKPOINT_FX.SetActive(false);
                        ADD_TIME.SetActive(false);
                    }
                }
                
            }

            // The progress bar eases toward the target. The speed depends on track size: a circuit
            // with 12 checkpoints fills at 1/(27+24) = 1/51 per second, and a sprint with 12 fills
            // at 1/39.
            if (RACE_TRIGGER._RACE_CIRCUIT)
            {
                if (PROGRESS_IMG.fillAmount< PROGRESS_REAL)
                {
                    PROGRESS_IMG.fillAmount += Time.deltaTime / (27 + (ALL_CHECKPOINTS*2));
                }
            }
            else
            {
                if (PROGRESS_IMG.fillAmount < PROGRESS_REAL)
                {
                    PROGRESS_IMG.fillAmount += Time.deltaTime / (27+ALL_CHECKPOINTS);
                }
            }



            // The refresh clock starts only after the countdown and once the player has passed a
            // checkpoint.
            if ((START_RACE==false)&(CURRENT_CHECKPOINT>0))
            {

                UPD_ += Time.deltaTime*2;
            }

            if (UPD_>1)
            {
                CHEKPOINT_UPDATE = true;
                UPD_ = 0;
            }

    
                // Refresh step, which also runs whenever CHEKPOINT_UPDATE is raised. The place is
                // recomputed only once CURRENT_CHECKPOINT_FOR_FINISH is above 1.
                if (CHEKPOINT_UPDATE ==true)
                {
                    if (CURRENT_CHECKPOINT_FOR_FINISH > 1)
                    {
                        if ((CURRENT_CHECKPOINT>CURRENT_CHECKPOINT_AI1)& (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2)&(CURRENT_CHECKPOINT>CURRENT_CHECKPOINT_AI3))
                        {
                            CURRENT_PLACE = 1;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                        {
                            CURRENT_PLACE = 2;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1))
                        {
                            CURRENT_PLACE = 2;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                        {
                            CURRENT_PLACE = 2;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2))
                        {
                            CURRENT_PLACE = 2;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                        {
                            CURRENT_PLACE = 3;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI2) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI3))
                        {
                            CURRENT_PLACE = 3;
                        }

                        if ((CURRENT_CHECKPOINT > CURRENT_CHECKPOINT_AI3) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI1) & (CURRENT_CHECKPOINT < CURRENT_CHECKPOINT_AI2))
                        {
                            CURRENT_PLACE = 3;
                        }

                        if ((CURRENT_CHECKPOINT_AI1 > CURRENT_CHECKPOINT) & (CURRENT_CHECKPOINT_AI2 > CURRENT_CHECKPOINT) & (CURRENT_CHECKPOINT_AI3 > CURRENT_CHECKPOINT))
                        {
                            CURRENT_PLACE = 4;
                        }
                    }
                    // Finish particles appear once the counter passes ALL_CHECKPOINTS - 11; for
                    // example, with 30 checkpoints they appear from 20 on. At exactly 2 the hide
                    // call runs after the show call, so the particles end up hidden.
                    if (CURRENT_CHECKPOINT_FOR_FINISH>ALL_CHECKPOINTS-11)
                    {
                     START_.GetComponent<FINISH_POINT>().ACTIVE_PARTICLES();
                    }

                    if (CURRENT_CHECKPOINT_FOR_FINISH==2)
                    {
                        START_.GetComponent<FINISH_POINT>().HIDE_PARTICLES();
                    }


                        // In both modes progress is checkpoints passed over the whole-race total.
                        // For example, 18 of 36 gives a target fill of 0.5.
                        if (RACE_TRIGGER._RACE_CIRCUIT == true)
                        {
                        PROGRESS_REAL = (float)CURRENT_CHECKPOINT_ / ALL_CHECKPOINTS_;
                    
                            LAPRACE_CURRENT_LAP.text = "" + CURRENT_LAP;
                            LAPRACE_CURRENT_PLACE.text = "" + CURRENT_PLACE;

                            // The last-lap banner is shown once, when the lap count reaches the
                            // race's lap total.
                            if ((CURRENT_LAP == RACE_TRIGGER._RACE_CIRCUIT_LAPS)&(show_last_lap==false))
                            {
                                StartCoroutine(SHOW_LASTLAP());
                                show_last_lap = true;
                            }
                         }
                        else
                        {
                            LAPRACE_CURRENT_PLACE.text = "" + CURRENT_PLACE;

                            PROGRESS_REAL = (float)CURRENT_CHECKPOINT_ / ALL_CHECKPOINTS_;
                        
                        }
                    CHEKPOINT_UPDATE = false;
                }

              


        }



    }

    /// <summary>
    /// Tears down a finished or abandoned race and restores free roam. The failed panel is still
    /// active during the checks here, and it is turned off further down. So these checks see
    /// whether the race was lost.
    /// </summary>
    IEnumerator ADS(){

        // The after-race flags for position, XP and related steps are set only for a race that was
        // not failed and not quit.
        if ((NEED_QUIT==false)&(FALIED_UI.activeInHierarchy == false))
        {
            GAME_MANAGER.AFTER_RACE = true;
            GAME_MANAGER.RND_POS = true;
            GAME_MANAGER.SHOW_XP = true;

        }
        // EVENTS is turned off for one second of scaled time before the rest of the teardown runs.
        EVENTS.SetActive(false);



        yield return new WaitForSeconds(1);

        EVENTS.SetActive(true);

        

        // Every race prefab clone is removed by tag.
        GameObject[] PREAFAB_ = GameObject.FindGameObjectsWithTag("RACE_PREFAB");
        foreach (GameObject cur_PREAFAB_ in PREAFAB_)
        {
                Destroy(cur_PREAFAB_);
        }

        // A won race adds one to the daily mission when that mission counts race wins, stopping at
        // the needed total. The task is flagged complete only when the new count equals that
        // total.
        if ((ES2.Load<string>("DAILY_MISSION_2_TYPE") == "WIN_RACES")&(FALIED_UI.activeInHierarchy == false)&(ES2.Load<int>("DAILY_MISSION_2") < ES2.Load<int>("DAILY_MISSION_2_NEED")))
            {
                ES2.Save(ES2.Load<int>("DAILY_MISSION_2")+1, "DAILY_MISSION_2");
            if (ES2.Load<int>("DAILY_MISSION_2") == ES2.Load<int>("DAILY_MISSION_2_NEED"))
            {
                GAME_MANAGER.DTAST_COMPELTE = true;
            }
        }

        // Sets the ad timer in MENU_MANAGER to 50.
        MENU_MANAGER.APPODEAL_ADS_TIMER = 50f;

        // The payout counters are reset so the next award starts from 0.
        TIMER_MONEY = 0;
        TIMER_MONEY_ACS = 0;
        ADD_MONEY = 0;

        // Race state is cleared, and IN_RACE is set to false, which stops the race part of Update.
        START_RACE =false;
        RETURN_ = false;
        Creater_level = false;
        return_timer = 0;
        GAME_MANAGER.IN_RACE_POINT = 0;
        GAME_MANAGER.IN_RACE = false;
        // The GAME_MANAGER tutorial is shown only after a race that was not failed, and only while
        // the TUTORIAL_13 key is still 0.
        if ((FALIED_UI.activeInHierarchy == false)& (ES2.Load<int>("TUTORIAL_13") == 0))
        {
            GAME_MANAGER_.GetComponent<GAME_MANAGER>().SHOW_TUT();
        }
        GAME_MANAGER_.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        TRAFFIC_OBJ.GetComponent<GAME_MANAGER>().LETTER();
        TRAFFIC_OBJ.GetComponent<GAME_MANAGER>().GEAR();
        RCC_CAMERA.GetComponent<RCC_Camera>().enabled = true;
        PLAYER.SetActive(true);
        FINISH_UI.SetActive(false);

        RACE_POINTS.SetActive(true);
        FALIED_UI.SetActive(false);
     
         HUD_UI.SetActive(true);
        DASHBOARD_UI.SetActive(true);

        RACE_POINTS.SetActive(true);
        RCC_CAMERA.GetComponent<RCC_Camera>().enabled = true;
        RACE_UI.SetActive(false);
      
        Camera.main.GetComponent<ScreenFader>().enabled = true;
        Camera.main.GetComponent<ScreenFader>().RS();
     

        MUSIC_MANAGER.GetComponent<MUSIC_MANAGER>().PLAY_();





        // Unused assets are released and a garbage collection is forced after the race objects are
        // destroyed.
        Resources.UnloadUnusedAssets();

        System.GC.Collect();
        
    }

    /// <summary>
    /// Handler for closing the result panel. It clears the traffic count and runs the teardown.
    /// </summary>
    public void CLOSE_COMPLETE_()
    {
        GAME_MANAGER.TRAFFIC_CURRENT = 0;
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);

        
        StartCoroutine(ADS());
        
    }

    /// <summary>
    /// Handler for the start button on the loading screen. Hiding the loading canvas lets
    /// START_COUNT begin the countdown.
    /// </summary>
    public void START_RACE_()
    {
        Camera.main.GetComponent<CameraFilterPack_Blur_Blurry>().enabled = false;
        Creater_level = false;
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
        DASHBOARD_UI.SetActive(false);
        RACING_DASHBOARD_UI.SetActive(true);
        GAME_MANAGER.TRAFFIC_CURRENT = 0;
        LOADING_CANVAS.GetComponent<AudioSource>().enabled = false;
        LOADING_CANVAS.SetActive(false);
        TRAFFIC_OBJ.GetComponent<AudioSource>().mute = false;
        Camera.main.GetComponent<ScreenFader>().enabled = true;
        Camera.main.GetComponent<ScreenFader>().RS();


        // Each tutorial is shown the first time its race type is started, and its save key is set
        // to 1 so it is not shown again. Time is frozen with timeScale 0, which also holds the
        // countdown, until the matching CLOSE_TUT handler restores it.
        if ((RACE_TRIGGER._AI_RACE==true) || (RACE_TRIGGER._RACE_SPRINT == true))
        {
            if (ES2.Load<int>("TUTORIAL_18")==0)
            {
                Camera.main.GetComponent<ScreenFader>().enabled = false;
                TUTORIAL_7.SetActive(true);
                ES2.Save(1, "TUTORIAL_18");
                Time.timeScale = 0;
            }
        }

        if ((RACE_TRIGGER._AI_RACE == false) & (RACE_TRIGGER._SPEED_RACE == true) && (ES2.Load<int>("TUTORIAL_19") == 0))
        {
            Camera.main.GetComponent<ScreenFader>().enabled = false;
            TUTORIAL_8.SetActive(true);
            ES2.Save(1, "TUTORIAL_19");
            Time.timeScale = 0;
        }

        if ((RACE_TRIGGER._AI_RACE == false) && (RACE_TRIGGER._TIME_RACE == true) && (ES2.Load<int>("TUTORIAL_20") == 0))
        {
            Camera.main.GetComponent<ScreenFader>().enabled = false;
            TUTORIAL_9.SetActive(true);
            ES2.Save(1, "TUTORIAL_20");
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// The three CLOSE_TUT handlers each hide their tutorial panel and restore timeScale to 1.
    /// </summary>
    public void CLOSE_TUT()
    {
        Time.timeScale = 1;
        TUTORIAL_7.SetActive(false);
    }

    public void CLOSE_TUT2()
    {
        Time.timeScale = 1;
        TUTORIAL_8.SetActive(false);
    }

    public void CLOSE_TUT3()
    {
        Time.timeScale = 1;
        TUTORIAL_9.SetActive(false);
    }


    /// <summary>
    /// Handler for accepting a race at a race point. MORE_XP is set to 1 only when the saved
    /// character is 3.
    /// </summary>
    public void START_RACE_UI()
    {
        if (ES2.Load<int>("SELECT_CHARACTER")==3)
        {
            MORE_XP = 1;
        }
        else
        {
            MORE_XP = 0;
        }


        GAME_MANAGER_.GetComponent<GAME_MANAGER>().HIDE_3D_ICONS();

        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);

        // Traffic races are handed to TRAFFIC_MANAGER and skip everything below.
        if (RACE_TRIGGER._TRAFFIC_RACE == true)
        {
            RACE_UI.SetActive(false);
            TRAFFIC_OBJ.GetComponent<TRAFFIC_MANAGER>().ON_START();
            GAME_MANAGER.IN_RACE_POINT = 0;
            return;
        }

        
        // All counters for the player and the AI racers are reset before loading starts. The
        // player starts in 4th place and on lap 1.
        RACE_POINTS.SetActive(false);
      
        CURRENT_CHECKPOINT_AI1 = 0;
        CURRENT_CHECKPOINT_AI2 = 0;
        CURRENT_CHECKPOINT_AI3 = 0;
        CURRENT_CHECKPOINT_FOR_FINISH_AI1 = 0;
        CURRENT_CHECKPOINT_FOR_FINISH_AI2 = 0;
        CURRENT_CHECKPOINT_FOR_FINISH_AI3 = 0;
        CURRENT_CHECKPOINT_FOR_FINISH = 0;
        GAME_MANAGER.IN_RACE_POINT = 0;

        FINISH_RACE = false;
        show_last_lap = false;
        PROGRESS_IMG.fillAmount = 0;
        PROGRESS_RACE = 0f;
        CURRENT_LAP = 1;
        CURRENT_PLACE = 4;
        ALL_CHECKPOINTS = 0;
        CURRENT_CHECKPOINT = 0;
        CHEKPOINT_UPDATE = false;
        START_RACE = false;

        RACE_UI.SetActive(false);
       
        // Clearing loading_progress and Start_load and showing the canvas starts the loading phase
        // in Update. The canvas music plays 0.2 below the music volume.
        loading_progress = 0;
        Start_load = false;
        
        LOADING_FILL.fillAmount = loading_progress;
        LOADING_OBJ_.SetActive(true);
        START_OBJ_.SetActive(false);
        LOADING_CANVAS.SetActive(true);
        LOADING_CANVAS.GetComponent<AudioSource>().enabled = true;
        LOADING_CANVAS.GetComponent<AudioSource>().volume = GAME_MANAGER.MUSIC_VOLUME - 0.2f;
        TRAFFIC_OBJ.GetComponent<AudioSource>().mute = true;

        // Time and speed races end in only 1st or 4th, so the silver and bronze awards are hidden
        // for them.
        if ((RACE_TRIGGER._TIME_RACE == true) || (RACE_TRIGGER._SPEED_RACE == true))
        {
            AWARD_BRONZE.SetActive(false);
            AWARD_SILVER.SetActive(false);
        }
        else
        {
            AWARD_BRONZE.SetActive(true);
            AWARD_SILVER.SetActive(true);
        }



        NEW_XP = 0;
        // Starting values: a full speed bar and 31 seconds on the time-race clock.
        fire_polosa = 1f;
        sec = 31;
    }

    /// <summary>
    /// Closes the race offer. A race started from the menu also runs the teardown and loads scene
    /// 0.
    /// </summary>
    public void CLOSE_RACE_UI()
    {
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
        if (GAME_MANAGER.START_RACE_FROM_MENU == true)
        {
            StartCoroutine(ADS());
            Application.LoadLevel(0);
        }
        GAME_MANAGER.IN_RACE_POINT = 0;
       RACE_UI.SetActive(false);
    
    }

    /// <summary>
    /// Shows the last-lap banner for three real seconds. It uses realtime, so a timeScale of 0 does
    /// not stall it.
    /// </summary>
    IEnumerator SHOW_LASTLAP()
    {
        LASTLAP_UI.SetActive(true);
        yield return new WaitForSecondsRealtime(3);
        LASTLAP_UI.SetActive(false);
    }

    /// <summary>
    /// Light countdown, run once per frame by Update while START_RACE is set. It advances only
    /// after the loading canvas is closed.
    /// </summary>
    void START_COUNT()
    {
        if ((START_RACE == true)&(LOADING_CANVAS.activeInHierarchy==false))
        {
            start_timer += Time.deltaTime;

     

            // The light object appears 0.15 seconds into each step, and the first time only after
            // setup's -2 start has climbed past 0.15.
            if (start_timer>0.15f)
            {
                START_OBJ.SetActive(true);
            }


            // Each second advances one step. Steps 1 and 2 light the lights with the first signal.
            if (start_timer>1)
            {
                start_count++;
                start_timer = 0;
                if (start_count == 1)
                {
                    START_IMG.color = new Color(1, 1, 1, 1);
                    START_IMG2.color = new Color(1, 1, 1, 1);
                    START_IMG3.color = new Color(1, 1, 1, 1);
                    START_IMG.sprite = SPR_START1;
                    START_IMG2.sprite = SPR_START1;
                    START_IMG3.sprite = SPR_START1;
                    AudioSource.PlayClipAtPoint(SIGNAL_1, Camera.main.transform.position);
                }

                if (start_count == 2)
                {
                    START_IMG.sprite = SPR_START2;
                    START_IMG2.sprite = SPR_START2;
                    START_IMG3.sprite = SPR_START2;
                    AudioSource.PlayClipAtPoint(SIGNAL_1, Camera.main.transform.position);
                }

                    // Step 3 plays the go signal and starts a random racing track at the music
                    // volume.
                    if (start_count == 3)
                {
                    START_IMG.sprite = SPR_START3;
                    START_IMG2.sprite = SPR_START3;
                    START_IMG3.sprite = SPR_START3;
                    AudioSource.PlayClipAtPoint(SIGNAL_2, Camera.main.transform.position);

                    GetComponent<AudioSource>().clip = RACING_MUSIC[Random.Range(0, RACING_MUSIC.Length)];
                    GetComponent<AudioSource>().enabled = true;
                    GetComponent<AudioSource>().volume = GAME_MANAGER.MUSIC_VOLUME;
                }

                // Step 4 resets the player's progress counter, shows the widgets for the race type
                // and ends the countdown by clearing START_RACE.
                if (start_count == 4)
                {
                    RACE_PROGRESS.SetActive(true);
                    RACE_UI_.SetActive(true);
                    RACE_LAP_.SetActive(false);
                    RACE_PLACE_.SetActive(false);
                    RACE_TIME_.SetActive(false);
                    RACE_SPEED_.SetActive(false);

                    CURRENT_CHECKPOINT_ = 0;
                    GAME_MANAGER.IN_RACE_POINT = 0;

                    LAPRACE_CURRENT_PLACE.text = "" + CURRENT_PLACE;

                    if (RACE_TRIGGER._RACE_CIRCUIT == true)
                    {
                        RACE_PLACE_.SetActive(true);
                        RACE_LAP_.SetActive(true);
                        LAPRACE_ALL_LAP.text = "" + RACE_TRIGGER._RACE_CIRCUIT_LAPS;
                        LAPRACE_CURRENT_LAP.text = "" + CURRENT_LAP;
                    }

                    if (RACE_TRIGGER._RACE_SPRINT == true)
                    {
                        RACE_PLACE_.SetActive(true);
                    }


                    if (RACE_TRIGGER._TIME_RACE == true)
                    {
                        RACE_TIME_.SetActive(true);
                        TIME_SEC_.text = "30";
                    }

                    // Speed races show the speed bar in place of the progress bar and start it
                    // full.
                    if (RACE_TRIGGER._SPEED_RACE == true)
                    {
                        RACE_SPEED_.SetActive(true);
                        RACE_PROGRESS.SetActive(false);
                        RACE_SPEED_PROGRESS.fillAmount = 1f;
                        RACE_SPEED_PROGRESS2.fillAmount = 1f;
                        fire_polosa = 1;
                    }



                    START_OBJ.SetActive(false);
                    HUD_UI.SetActive(true);
                    START_RACE = false;
                    
                }




            }
            }
        }
}
