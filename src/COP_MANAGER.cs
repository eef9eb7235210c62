/*
 * Runs the cop job loop for the player's car. A toggle turns the job on, and a countdown spawns a
 * passenger car at a random preset spot. Each frame, static flags and GPS_DIST, which other
 * scripts write, drive the comfort and distance gauges, the hit sounds and the fail or complete
 * outcome. Completion pays a random sum coin by coin and raises the saved progress; closing the
 * result panel can then raise the cop level. The close and fuel methods destroy spawned objects,
 * clear the shared flags of this and the taxi, medic and race managers, and restart the countdown.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class COP_MANAGER : MonoBehaviour 
{
    /// <summary>
    /// Spawn spots read per index: x and z place the passenger car at height 32, and y is used as
    /// its yaw in degrees. The second array is used when MENU_MANAGER.LOADING_LEVEL is not 0.
    /// </summary>
    public Vector3[] PASSENGER_POSITION, PASSENGER_POSITION2;
    public AudioClip NEGATIVE; // ОШИБКА
    public GameObject WORD_DAY;
    /// <summary>
    /// Shown while the spawn countdown runs and hidden again when a job completes or fails.
    /// </summary>
    public GameObject STOP_;
    public GameObject STOP2_;
    public GameObject AUDIO_OBJ;
    public AudioClip VOICE_ZADANIE;
    public AudioClip[] VOICE_COMPLETE;
    public AudioClip[] VOICE_FAIL;
    private bool BLACK_; // БЛОКИРОВКА
    public GameObject NEAR_SND; // OBJ
    /// <summary>
    /// Written by other scripts; while a passenger is active, Update switches COP_LIGHT and
    /// NEAR_SND on or off to match it each frame.
    /// </summary>
    public static bool NEAR;
    public Button COMPLETE_BUTTON; // ЗАВЕРШИТЬ
    public GameObject[] PASSENGER_PREFAB; // ПАССАЖИР
    public GameObject COP_UI_NEW_CLIENT; // НОВЫЙ КЛИЕНТ ШАПЧКА
    public GameObject COP_UI_START; // НАЧАЛО
    public GameObject COP_UI_NEW_LEVEl; // НОВЫЙ УРОВЕНЬ
    public GameObject COP_UI_COMPLETE; // ЗАВЕРШИТИ
    public GameObject COP_UI_CONTROL; // KONTROL
    public GameObject COP_UI_FAIL; // ПРОВАЛИТИ
    public GameObject COP_UI_CONTROL_2;
    public Text LEVELUP_LEVEL_TXT; // ТЕКСТ НОВОГО УРОВНЯ
    public Text COMPLETE_LEVEL_TXT;
    public Text COMPLETE_MONEY_TXT; // ТЕКСТ ЗАРАБОТОК
    public Text CONTROL_FILL_TEXT;
    public Text START_UI_LEVEL_TXT_DESCR;
    public Text START_UI_LEVEL_TXT; // ТЕКСТ УРОВЕНЬ
    public Text START_UI_LEVEL_TXT2;
    public Image LEVELUP_LEVEL_IMG; // ЗАПОЛНЕННОСТ НОВОГО УРОВНЯ
    public Image COMPLETE_LEVEL_IMG; // ЗАПОЛНЕННОСТЬ ЗАВЕРШЕНИЯ
    public Image CONTROL_FILL_IMG; // ПРОЦЕНТ КОМФОРТ
    public Image CONTROL_FILL_IMG2;
    public Image BUTTON_, BUTTON_ICON;
    public Image START_UI_LEVEL_FILL; // ЗАПОЛНЕННОСТЬ НАЧАЛЬНОГО УРОВНЯ
    public Sprite BUTTON_OFF, BUTTON_ON;
    public AudioClip CALL_SND, MONEY_SND, UI_CLICK;
    public AudioClip[] WOMAN_HIT_SND;
    public AudioClip[] MAN_HIT_SND;
    public static bool PASSENGER_GENDER; // ТИП ПАССАЖИРА (false - Женщина, true - Мужчина)
    public static bool PASSENGER_PICKUP; // ПАССАЖИР НА ВЕСУ (true - ДА)
    public static bool PASSENGER_COMPLETE; // ЗАДАНИЕ ВЫПОЛНЕНО (true - ДА)
    /// <summary>
    /// Set by other code when the passenger car is hit; Update consumes it in the frame it sees it.
    /// </summary>
    public static bool PASSENGER_HIT;
    public static bool PASSENGER_FAIL; // ЗАДАНИЕ ПРОВАЛЕНО (true - ДА)
    private bool air_snd;
    /// <summary>
    /// Comfort from 1 down to 0: reset to 1 at each spawn and lowered on each hit according to the
    /// car's speed.
    /// </summary>
    public static float PASSENGER_COMFORT_;
    /// <summary>
    /// Distance gauge value from 1 down to 0. It is set to 1 at spawn and is otherwise written
    /// outside this class; below 0.01 the job fails.
    /// </summary>
    public static float GPS_DIST;
    private int SND_RND;
    /// <summary>
    /// Payout pacing: TIMER_MONEY fills toward 1 for each coin, and TIMER_MONEY_ACS grows every
    /// frame of the payout, so coins tick faster the longer counting runs.
    /// </summary>
    private float TIMER_MONEY;
    private float TIMER_MONEY_ACS;
    /// <summary>
    /// Countdown before the next spawn; Update runs it at half speed and spawns once it drops below
    /// 1.
    /// </summary>
    private float PASSENGER_TIMER;
    private int PASSENGER_RND; // РАНДОМАЙЗЕР ТИПА ПАССАЖИРА
    /// <summary>
    /// True from spawn until the job is closed or aborted. While it is set the countdown does not
    /// run, so no second passenger is spawned.
    /// </summary>
    private bool PASSENGER_CREATE;
    /// <summary>
    /// Set when progress reaches 1; Update turns it into a level-up once the result panel is
    /// closed.
    /// </summary>
    private bool NEW_LEVEL_;
    private int POSITION_RND;
    /// <summary>
    /// Payout target and coins paid so far; the complete button becomes interactable only when the
    /// two are equal.
    /// </summary>
    private int ALL_MONEY;
    private int ADD_MONEY;
    /// <summary>
    /// Waypoint index handed to the spawned car's AI, taken at the same index as the chosen spawn
    /// spot, so each array must be at least as long as its position array.
    /// </summary>
    public int[] PASSENGER_WAYPOINT;
    public int[] PASSENGER_WAYPOINT2;
    public GameObject COP_LIGHT;
    /// <summary>
    /// Only the value 1 lets SWITCH_ start or stop the job.
    /// </summary>
    private int LICENSE;

    // Use this for initialization
    void Start () 
	{
        // Read once per scene start. All three job flags are then cleared, so no job is active
        // when the scene begins.
        LICENSE = ES2.Load<int>("COP_LICENSE");
        BLACK_ = false;
        GAME_MANAGER.MEDIC_DRIVER = false;
        GAME_MANAGER.TAXI_DRIVER = false;
        GAME_MANAGER.COP_DRIVER = false;
    }
    /// <summary>
    /// Fills the start panel from COP_DRIVER_LEVEL. Levels under 10 show their number, a bar of
    /// level / 10 and the level times 10 as a percent; 10 or more shows as level 10 at 100 percent.
    /// The title is picked by exact level 0 to 10, so any other value leaves the previous title
    /// text in place.
    /// </summary>
    void START_INFO() 
    {
        if (GAME_MANAGER.COP_DRIVER_LEVEL < 10)
        {
            if(MENU_MANAGER.LANGUAGE == 0)
            {
                START_UI_LEVEL_TXT.text = "LEVEL " + GAME_MANAGER.COP_DRIVER_LEVEL;
            } else
            {
                START_UI_LEVEL_TXT.text = "УРОВЕНЬ " + GAME_MANAGER.COP_DRIVER_LEVEL;
            }
            START_UI_LEVEL_FILL.fillAmount = GAME_MANAGER.COP_DRIVER_LEVEL / 10f;
            // Integer arithmetic: level 3 gives 30000 / 1000 = 30, shown as 30 %.
            START_UI_LEVEL_TXT2.text = Mathf.Round((GAME_MANAGER.COP_DRIVER_LEVEL * 10000) / 1000) + " %";
        } else
        {
            START_UI_LEVEL_TXT2.text = "100 %";
            if (MENU_MANAGER.LANGUAGE == 0)
            {
                START_UI_LEVEL_TXT.text = "LEVEL 10";
            } else
            {
                START_UI_LEVEL_TXT.text = "УРОВЕНЬ 10";
            }
            START_UI_LEVEL_FILL.fillAmount = 1f;
        }
        if (MENU_MANAGER.LANGUAGE == 0)
        {
            if(GAME_MANAGER.COP_DRIVER_LEVEL == 0)
            {
                START_UI_LEVEL_TXT_DESCR.text = "BEGINNER";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 1)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ROOKIE";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 2)
            {
                START_UI_LEVEL_TXT_DESCR.text = "STUDENT";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 3)
            {
                START_UI_LEVEL_TXT_DESCR.text = "REGULAR";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 4)
            {
                START_UI_LEVEL_TXT_DESCR.text = "STRONG";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 5)
            {
                START_UI_LEVEL_TXT_DESCR.text = "RACER";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 6)
            {
                START_UI_LEVEL_TXT_DESCR.text = "MASTER";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 7)
            {
                START_UI_LEVEL_TXT_DESCR.text = "EXPERT";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 8)
            {
                START_UI_LEVEL_TXT_DESCR.text = "PROFESSIONAL";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 9)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ELITE";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 10)
            {
                START_UI_LEVEL_TXT_DESCR.text = "LEGEND";
            }
        }
        else
        {
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 0)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ЧАЙНИК";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 1)
            {
                START_UI_LEVEL_TXT_DESCR.text = "НОВИЧОК";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 2)
            {
                START_UI_LEVEL_TXT_DESCR.text = "СТУДЕНТ";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 3)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ОБЫЧНЫЙ";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 4)
            {
                START_UI_LEVEL_TXT_DESCR.text = "УВЕРЕННЫЙ";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 5)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ГОНЩИК";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 6)
            {
                START_UI_LEVEL_TXT_DESCR.text = "МАСТЕР";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 7)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ЭКСПЕРТ";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 8)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ПРОФЕССИОНАЛ";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 9)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ЭЛИТА";
            }
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 10)
            {
                START_UI_LEVEL_TXT_DESCR.text = "ЛЕГЕНДА";
            }
        }
    }
    /// <summary>
    /// Toggles the cop job; it only works outside races, missions and payouts and with COP_LICENSE
    /// equal to 1, otherwise the negative sound plays.
    /// </summary>
    public void SWITCH_()
    {
        // The non-short-circuit & evaluates all four checks. The job can neither start nor stop
        // during a race, a mission or a completed job that has not yet been closed.
        if (!GAME_MANAGER.IN_RACE & LICENSE == 1 & !GAME_MANAGER.IN_MISSION & !PASSENGER_COMPLETE)
        {
            // When turning on, COP_LIGHT is fetched from the TRAIL_CONTROLLER on the player's car
            // if it is not assigned, since Update and CLOSE_COMPLETE switch it during each job.
            if(!GAME_MANAGER.COP_DRIVER)
            {
                AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
                GAME_MANAGER.COP_DRIVER = true;
                WORD_DAY.SetActive(false);
                if (COP_LIGHT == null)
                {
                    COP_LIGHT = FindObjectOfType<RCC_CarControllerV3>().GetComponent<TRAIL_CONTROLLER>().COP_LIGHT;
                }
            } else
            {
                // Stopping is allowed only with no passenger on board. Otherwise the press is
                // ignored without the negative sound, and the job stays on.
                if(!PASSENGER_PICKUP)
                {
                    this.gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
                    AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
                    GAME_MANAGER.COP_DRIVER = !GAME_MANAGER.COP_DRIVER;
                    // Removes the spawned passenger car, so a later start begins from a fresh
                    // countdown instead of an old passenger.
                    if (PASSENGER_CREATE)
                    {
                        GameObject[] target = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
                        foreach (GameObject suspect in target)
                        {
                            Destroy(suspect);
                        }
                        PASSENGER_CREATE = false;
                    }
                }
            }
            // Runs right after a start. Saved level and progress replace the in-memory values only
            // when those keys exist; then the start panel is filled and the spawn countdown is
            // set.
            if (GAME_MANAGER.COP_DRIVER == true && !PASSENGER_PICKUP)
            {
                if (ES2.Exists("COP_DRIVER_LEVEL"))
                {
                    GAME_MANAGER.COP_DRIVER_LEVEL = ES2.Load<int>("COP_DRIVER_LEVEL");
                }
                if(ES2.Exists("COP_DRIVER_PROGRESS"))
                {
                    GAME_MANAGER.COP_DRIVER_PROGRESS = ES2.Load<float>("COP_DRIVER_PROGRESS");
                }
                START_INFO();
                // Int overload, so the upper bound is excluded and the result is 5 to 9. At half
                // speed with a spawn below 1, that is about 8 to 16 seconds before the passenger
                // appears.
                PASSENGER_TIMER = UnityEngine.Random.Range(5, 10);
                COP_UI_START.SetActive(true);
                BUTTON_.sprite = BUTTON_ON;
                BUTTON_ICON.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
            if(!GAME_MANAGER.COP_DRIVER)
            {
                COP_UI_START.SetActive(false);
                BUTTON_.sprite = BUTTON_OFF;
                BUTTON_ICON.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
            }
        } else
        {
            AudioSource.PlayClipAtPoint(NEGATIVE, Camera.main.transform.position);
        }
    }
	/// <summary>
	/// Waits one real-time second, unaffected by timeScale, then plays a random fail voice only
	/// when LANGUAGE is 1.
	/// </summary>
	IEnumerator FAIL_VOICE()
    {
        yield return new WaitForSecondsRealtime(1);
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_FAIL[UnityEngine.Random.Range(0, VOICE_FAIL.Length)];
            AUDIO_OBJ.GetComponent<AudioSource>().Play();
        }
    }
	// Update is called once per frame
	void Update () 
	{
		// Nothing below runs while the job is off, so the shared flags are neither read nor
		// changed then.
		if(!GAME_MANAGER.COP_DRIVER)
        {
            return;
        }
        if (PASSENGER_TIMER > 0 && !PASSENGER_CREATE && GAME_MANAGER.COP_DRIVER == true)
        {
            STOP_.SetActive(true);
            STOP2_.SetActive(true);
            PASSENGER_TIMER -= Time.deltaTime / 2;
            if (PASSENGER_TIMER < 1)
            {
                COP_UI_START.SetActive(false);
                // Picks a random passenger prefab and a random spot; the spot index also selects
                // the waypoint.
                PASSENGER_RND = UnityEngine.Random.Range(0, PASSENGER_PREFAB.Length);
                if (MENU_MANAGER.LOADING_LEVEL == 0)
                {
                    POSITION_RND = UnityEngine.Random.Range(0, PASSENGER_POSITION.Length);
                    // Height is fixed at 32 regardless of the stored y, which becomes the yaw on
                    // the next line.
                    GameObject target = Instantiate(PASSENGER_PREFAB[PASSENGER_RND], new Vector3(PASSENGER_POSITION[POSITION_RND].x, 32, PASSENGER_POSITION[POSITION_RND].z), this.transform.rotation);
                    target.transform.eulerAngles = new Vector3(0, PASSENGER_POSITION[POSITION_RND].y, 0);
                    target.GetComponent<RCC_AICarController>().currentWaypoint = PASSENGER_WAYPOINT[POSITION_RND];
                }
                else
                {
                    POSITION_RND = UnityEngine.Random.Range(0, PASSENGER_POSITION2.Length);
                    GameObject target = Instantiate(PASSENGER_PREFAB[PASSENGER_RND], new Vector3(PASSENGER_POSITION2[POSITION_RND].x, 32, PASSENGER_POSITION2[POSITION_RND].z), this.transform.rotation);
                    target.transform.eulerAngles = new Vector3(0, PASSENGER_POSITION2[POSITION_RND].y, 0);
                    target.GetComponent<RCC_AICarController>().currentWaypoint = PASSENGER_WAYPOINT2[POSITION_RND];
                }
                // Setting both flags ends the countdown and lets the active-job checks below run
                // in this same frame.
                PASSENGER_CREATE = true;
                PASSENGER_PICKUP = true;
                if (COP_LIGHT != null)
                {
                    COP_LIGHT.SetActive(false);
                }
                NEAR_SND.SetActive(false);
                AudioSource.PlayClipAtPoint(CALL_SND, Camera.main.transform.position);
                // Fresh job state: comfort and distance start full, and the payout counters and
                // outcome flags are cleared before the gauges are drawn.
                PASSENGER_COMFORT_ = 1f;
                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_ZADANIE;
                    AUDIO_OBJ.GetComponent<AudioSource>().Play();
                }
                this.gameObject.GetComponent<GAME_MANAGER>().HIDE_3D_ICONS();
                COP_UI_NEW_CLIENT.SetActive(true);
                // NEW_CLIENT shows the control panel after 3 seconds and shows COP_UI_CONTROL_2 3
                // seconds after that.
                StartCoroutine(NEW_CLIENT());
                ALL_MONEY = 0;
                ADD_MONEY = 0;
                PASSENGER_FAIL = false;
                PASSENGER_COMPLETE = false;
                PASSENGER_HIT = false;
                GPS_DIST = 1f;
                CONTROL_FILL_IMG2.fillAmount = 1f;
                CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_;
                // Percent text: a comfort of 0.75 gives 7500 / 100 = 75, shown as 75 %.
                CONTROL_FILL_TEXT.text = Mathf.Round(PASSENGER_COMFORT_ * 10000f / 100) + " %";
            }
        }
        // While a job is running, the light and near sound follow NEAR, and the distance bar
        // follows GPS_DIST every frame.
        if (PASSENGER_PICKUP == true && !PASSENGER_COMPLETE && !PASSENGER_FAIL)
        {
            if (NEAR)
            {
                COP_LIGHT.SetActive(true);
                NEAR_SND.SetActive(true);
            }
            else
            {
                COP_LIGHT.SetActive(false);
                NEAR_SND.SetActive(false);
            }
            CONTROL_FILL_IMG2.fillAmount = GPS_DIST;
            // Falling below 0.01 fails the job. The fail block further down then swaps the job
            // panels for the fail panel.
            if (GPS_DIST < 0.01f && !PASSENGER_FAIL)
            {
                StartCoroutine(FAIL_VOICE());
                PASSENGER_FAIL = true;
            }
        }
        // Each hit plays a random sound chosen by PASSENGER_GENDER, then lowers comfort by the
        // car's speed divided by a random whole number from 400 to 599.
        if (PASSENGER_HIT == true && !PASSENGER_FAIL && !PASSENGER_COMPLETE)
        {
            if (PASSENGER_GENDER == false)
            {
                SND_RND = UnityEngine.Random.Range(0, WOMAN_HIT_SND.Length);
                AudioSource.PlayClipAtPoint(WOMAN_HIT_SND[SND_RND], Camera.main.transform.position);
            }
            else
            {
                SND_RND = UnityEngine.Random.Range(0, MAN_HIT_SND.Length);
                AudioSource.PlayClipAtPoint(MAN_HIT_SND[SND_RND], Camera.main.transform.position);
            }
            if (PASSENGER_COMFORT_ > 0)
            {
                PASSENGER_COMFORT_ -= (RCC_CarControllerV3.SPEED / UnityEngine.Random.Range(400, 600));
            }
            // Comfort below 0.01 is clamped to 0 and sets PASSENGER_COMPLETE, so the block below
            // then treats the job as finished and pays out.
            if(PASSENGER_COMFORT_ < 0.01f && !PASSENGER_COMPLETE)
            {
                PASSENGER_COMPLETE = true;
                PASSENGER_COMFORT_ = 0;
            }
            
            CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_;
            CONTROL_FILL_TEXT.text = Mathf.Round(PASSENGER_COMFORT_ * 10000f / 100) + " %";
        }
        // The hit flag is cleared the frame it is seen, so each hit counts once and one while a
        // panel is open does not count later.
        PASSENGER_HIT = false;
        // Runs once per job, because it clears PASSENGER_PICKUP at its end. It fixes the payout,
        // adds progress and shows the result panel; the coins are counted later in the else
        // branch.
        if (PASSENGER_COMPLETE == true && PASSENGER_PICKUP == true)
        {
            NEAR_SND.SetActive(false);
            STOP_.SetActive(false);
            STOP2_.SetActive(false);
            COMPLETE_BUTTON.interactable = false;
            if (GAME_MANAGER.COP_DRIVER_LEVEL == 0) // ПОЛУЧЕНИЕ ДЕНЕГ ЗА ЗАДАНИЕ НУЛЕВОГО УРОВНЯ
            {
                // The int range is 30 to 49, so level 0 pays 40 to 59, the same as level 1, and
                // level 3 pays 60 to 79.
                ALL_MONEY = UnityEngine.Random.Range(30, 50) + 10;
            }
            else // ПОЛУЧЕНИЕ ДЕНЕГ ЗА ЗАДАНИЕ ОТ ПЕРВОГО УРОВНЯ
            {
                ALL_MONEY = UnityEngine.Random.Range(30, 50) + 10 * GAME_MANAGER.COP_DRIVER_LEVEL;
            }
            if(GAME_MANAGER.COP_DRIVER_LEVEL < 10) // ЕСЛИ ТЕКУЩИЙ УРОВЕНЬ ДО 9
            {
                if(GAME_MANAGER.COP_DRIVER_LEVEL > 0)
                {
                    // Comfort is reset to 1 first, so the gain does not depend on the ride: level
                    // 2 needs 5 jobs at 0.2 each.
                    PASSENGER_COMFORT_ = 1f;
                    int JOBS_PER_LEVEL = GAME_MANAGER.COP_DRIVER_LEVEL + 3;
                    float PROGRESS_GAIN = PASSENGER_COMFORT_ / JOBS_PER_LEVEL;
                    GAME_MANAGER.COP_DRIVER_PROGRESS += PROGRESS_GAIN;
                } else
                {
                    // Level 0 needs two jobs at 0.5 each.
                    GAME_MANAGER.COP_DRIVER_PROGRESS += 0.5f;
                }
                // The 0.99 threshold absorbs float rounding, such as five additions of 0.2 that
                // land just under 1; the value is then clamped to exactly 1.
                if (GAME_MANAGER.COP_DRIVER_PROGRESS > 0.99f) // ЕСЛИ ПРОГРЕСС 1 ТО НОВОЕ ЗВАНИЕ
                {
                    GAME_MANAGER.COP_DRIVER_PROGRESS = 1f;
                    NEW_LEVEL_ = true;
                }
                COMPLETE_LEVEL_TXT.text = Mathf.Round(GAME_MANAGER.COP_DRIVER_PROGRESS * 10000f / 100) + " %";
                COMPLETE_LEVEL_IMG.fillAmount = GAME_MANAGER.COP_DRIVER_PROGRESS;
            } else // ЛИБО СРАЗУ ЕСЛИ ЛЕГЕНДА
            {
                COMPLETE_LEVEL_TXT.text = "100 %";
                COMPLETE_LEVEL_IMG.fillAmount = 1;
            }
            COP_LIGHT.SetActive(false);
            NEAR_SND.SetActive(false);
            NEAR = false;
            COP_UI_COMPLETE.SetActive(true);
            COP_UI_CONTROL.SetActive(false);
            COP_UI_CONTROL_2.SetActive(false);
            PASSENGER_PICKUP = false;
        } else
        {
            // Between jobs both values are 0, so the button is enabled. During a payout it unlocks
            // once the last coin is counted.
            if(ADD_MONEY == ALL_MONEY)
            {
                COMPLETE_BUTTON.interactable = true;
            }
            if (ADD_MONEY < ALL_MONEY && PASSENGER_COMPLETE == true) // ПЕРЕБОР ДЕНЕГ
            {
                // At 60 frames per second the first coin takes about 11 frames. TIMER_MONEY_ACS is
                // not cleared per coin, so later coins come faster until CLOSE_COMPLETE resets it.
                // Each coin goes into PLAYER_MONEY immediately.
                TIMER_MONEY += Time.deltaTime * 5 + TIMER_MONEY_ACS;
                TIMER_MONEY_ACS += Time.deltaTime / 10;
                if (TIMER_MONEY > 1)
                {
                    ADD_MONEY++;
                    GAME_MANAGER.PLAYER_MONEY++;
                    TIMER_MONEY = 0;
                    AudioSource.PlayClipAtPoint(MONEY_SND, Camera.main.transform.position);
                }
                COMPLETE_MONEY_TXT.text = "+ " + ADD_MONEY;
            }
            // The level-up waits until the result panel is no longer active. Progress then
            // restarts at 0, the level rises by one, and both values are saved at once.
            if(NEW_LEVEL_ == true && !COP_UI_COMPLETE.activeInHierarchy)
            {
                COP_UI_NEW_LEVEl.SetActive(true);
                GAME_MANAGER.COP_DRIVER_PROGRESS = 0f;
                GAME_MANAGER.COP_DRIVER_LEVEL += 1;

                if (GAME_MANAGER.COP_DRIVER_LEVEL > 9)
                {
                    LEVELUP_LEVEL_IMG.fillAmount = 1f;
                    LEVELUP_LEVEL_TXT.text = "100 %";
                } else
                {
                    LEVELUP_LEVEL_IMG.fillAmount = GAME_MANAGER.COP_DRIVER_LEVEL / 10f;
                    // Same integer arithmetic as the start panel: level 4 shows 40 %.
                    LEVELUP_LEVEL_TXT.text = Mathf.Round((GAME_MANAGER.COP_DRIVER_LEVEL * 10000) / 1000) + " %";
                }
                ES2.Save(GAME_MANAGER.COP_DRIVER_LEVEL, "COP_DRIVER_LEVEL");
                ES2.Save(GAME_MANAGER.COP_DRIVER_PROGRESS, "COP_DRIVER_PROGRESS");
                // Hides the level-up panel after 3 real-time seconds.
                StartCoroutine(NEW_LEVEL());
                NEW_LEVEL_ = false;
            }
        }
        // Runs once per failed job, because it clears PASSENGER_PICKUP. It replaces the job panels
        // with the fail panel and empties the comfort gauge.
        if (PASSENGER_FAIL == true && PASSENGER_PICKUP == true)
        {
            NEAR_SND.SetActive(false);
            STOP_.SetActive(false);
            STOP2_.SetActive(false);
            PASSENGER_PICKUP = false;
            COP_UI_CONTROL.SetActive(false);
            COP_UI_CONTROL_2.SetActive(false);
            COP_UI_FAIL.SetActive(true);
            PASSENGER_FAIL = true;
            CONTROL_FILL_IMG.fillAmount = 0;
            CONTROL_FILL_TEXT.text = "0 %";
        }
    }
    /// <summary>
    /// Aborts the job without a payout. It destroys every object tagged as passenger or drop-off,
    /// clears this class's outcome flags and those of the taxi, medic and race managers, and sets a
    /// whole 10 to 19 countdown. With the job still on, a new passenger comes about 18 to 36
    /// seconds later.
    /// </summary>
    public void END_FUEL()
    {
        this.gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        COP_UI_CONTROL.SetActive(false);
        if (COP_LIGHT != null)
        {
            COP_LIGHT.SetActive(false);
        }
        NEAR_SND.SetActive(false);
        NEAR = false;
        GameObject[] target = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject suspect in target)
        {
            Destroy(suspect);
        }
        GameObject[] target2 = GameObject.FindGameObjectsWithTag("PASSENGER_TARGET");
        foreach (GameObject dropOff in target2)
        {
            Destroy(dropOff);
        }
        PASSENGER_PICKUP = false;
        PASSENGER_FAIL = false;
        COP_UI_FAIL.SetActive(false);
        PASSENGER_CREATE = false;
        BLACK_ = false;
        PASSENGER_TIMER = UnityEngine.Random.Range(10, 20);
        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;
        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        MEDIC_MANAGER.PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        MEDIC_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        PASSENGER_COMPLETE = false;
    }
    IEnumerator NEW_LEVEL()
    {
        yield return new WaitForSecondsRealtime(3);
        COP_UI_NEW_LEVEl.SetActive(false);
    }
    /// <summary>
    /// Uses real-time waits, so the panel changes still happen when timeScale pauses the game.
    /// </summary>
    IEnumerator NEW_CLIENT()
    {
        yield return new WaitForSecondsRealtime(3);
        COP_UI_CONTROL.SetActive(true);
        COP_UI_NEW_CLIENT.SetActive(false);
        StartCoroutine(NEW_CLIENT2());
    }
    IEnumerator NEW_CLIENT2()
    {
        COP_UI_CONTROL_2.SetActive(false);
        yield return new WaitForSecondsRealtime(3);
        COP_UI_CONTROL_2.SetActive(true);
    }
    /// <summary>
    /// Closes the fail panel. It destroys the passenger car and drop-off objects, clears the shared
    /// flags the same way END_FUEL does, and restarts the countdown at a whole 10 to 19.
    /// </summary>
    public void CLOSE_FAIL()
    {
        if (COP_LIGHT != null) // ЛАМПА ВЫКЛ
        {
            COP_LIGHT.SetActive(false);
        }
        GameObject[] target = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject suspect in target)
        {
            Destroy(suspect);
        }
        GameObject[] target2 = GameObject.FindGameObjectsWithTag("PASSENGER_TARGET");
        foreach (GameObject dropOff in target2)
        {
            Destroy(dropOff);
        }
        this.gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
        if (COP_LIGHT != null) // ЛАМПА ВЫКЛ
        {
            COP_LIGHT.SetActive(false);
        }
        NEAR_SND.SetActive(false);
        PASSENGER_PICKUP = false;
        PASSENGER_FAIL = false;
        COP_UI_FAIL.SetActive(false);
        PASSENGER_CREATE = false;
        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;
        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        MEDIC_MANAGER.PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        MEDIC_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        PASSENGER_COMPLETE = false;

        GameObject[] target3 = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject suspect in target3)
        {
            Destroy(suspect);
        }
        PASSENGER_TIMER = UnityEngine.Random.Range(10, 20);
    }
    /// <summary>
    /// Closes the result panel: saves money and progress, clears the payout and job state, and may
    /// advance the daily mission. The next spawn comes after a whole 20 to 39, about 38 to 76
    /// seconds at half speed. Closing this panel is also what lets Update show a pending level-up.
    /// </summary>
    public void CLOSE_COMPLETE()
    {
        // The int range is 0 to 2, so there is a one in three chance to set the ad timer, and only
        // when it is already 0.
        int CHANCE_ADS = UnityEngine.Random.Range(0, 3);
        if (CHANCE_ADS == 1 && MENU_MANAGER.APPODEAL_ADS_TIMER == 0)
        {
            MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
        }
        if (COP_LIGHT != null) // ЛАМПА ВЫКЛ
        {
            COP_LIGHT.SetActive(false);
        }
        this.gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[UnityEngine.Random.Range(0, VOICE_COMPLETE.Length)];
            AUDIO_OBJ.GetComponent<AudioSource>().Play();
        }
        // Coins were added to PLAYER_MONEY one by one during counting; this is where the total is
        // written to the save.
        ES2.Save(GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");
        ES2.Save(GAME_MANAGER.COP_DRIVER_PROGRESS, "COP_DRIVER_PROGRESS");
        PASSENGER_CREATE = false;
        AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
        PASSENGER_PICKUP = false;
        TIMER_MONEY = 0;
        TIMER_MONEY_ACS = 0;
        ADD_MONEY = 0;
        ALL_MONEY = 0;
        PASSENGER_COMPLETE = false;
        COP_UI_COMPLETE.SetActive(false);
        PASSENGER_TIMER = UnityEngine.Random.Range(20, 40);
        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;
        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        MEDIC_MANAGER.PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        MEDIC_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        PASSENGER_COMPLETE = false;
        COP_LIGHT.SetActive(false);
        NEAR_SND.SetActive(false);
        // When the daily mission type is the cop job and its count is under the goal, the count
        // goes up by one. Reaching the goal sets GAME_MANAGER.DTAST_COMPELTE.
        if (ES2.Load<string>("DAILY_MISSION_2_TYPE") == "WIN_COP_JOB")
        {
            if (ES2.Load<int>("DAILY_MISSION_2") < ES2.Load<int>("DAILY_MISSION_2_NEED"))
            {
                ES2.Save(ES2.Load<int>("DAILY_MISSION_2") + 1, "DAILY_MISSION_2");
                if (ES2.Load<int>("DAILY_MISSION_2") == ES2.Load<int>("DAILY_MISSION_2_NEED"))
                {
                    GAME_MANAGER.DTAST_COMPELTE = true;
                }
            }
        }
        GameObject[] target = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject suspect in target)
        {
            Destroy(suspect);
        }
    }
}
