/*
 * Runs the medic job loop of the driving game. SWITCH_ turns the mode on or off and reloads the
 * saved level and progress. While the mode is on, Update counts down to a call, spawns a passenger
 * at a random spot, and then reacts to static flags (PASSENGER_PICKUP, PASSENGER_HIT,
 * PASSENGER_AIR, PASSENGER_COMPLETE). This class reads those flags but only ever clears them. From
 * them it sets up the ride, lowers comfort, pays out, levels up or fails the job. CLOSE_COMPLETE,
 * CLOSE_FAIL and END_FUEL reset this class's flags and the taxi, cop and race flags, then schedule
 * the next call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MEDIC_MANAGER : MonoBehaviour
{
    /// <summary>
    /// The plain arrays are used when MENU_MANAGER.LOADING_LEVEL is 0 and the "2" arrays otherwise.
    /// For passengers, x and z give the spot, the height is forced to 30 and y is reused as the yaw
    /// angle. Targets are spawned at the full stored vector.
    /// </summary>
    public Vector3[] PASSENGER_POSITION, PASSENGER_POSITION2;
    public Vector3[] TARGET_POSITION, TARGET_POSITION2;
    /// <summary>
    /// TIME_LOW counts seconds to blink the timer fill once less than a quarter is left. It wraps
    /// at 1 s, and the fill is hidden for the first half of each cycle.
    /// </summary>
    public AudioClip NEGATIVE; float TIME_LOW;
    public GameObject FALIED_TIME_UI;
    public GameObject TIME_OBJ;
    /// <summary>
    /// TIME__ is the fraction left on a timed ride. It starts at 0.7 and falls by 1/70 per second,
    /// so it would empty after about 49 s. TIME_RND equal to 1 marks the ride as timed.
    /// </summary>
    public Image TIME_FILL; float TIME__; int TIME_RND;
    public GameObject WORD_DAY;
    public GameObject STOP_;
    public GameObject STOP2_;
    public GameObject AUDIO_OBJ;
    public AudioClip VOICE_ZADANIE;
    public AudioClip[] VOICE_COMPLETE;
    public AudioClip[] VOICE_FAIL;
  
    /// <summary>
    /// BLACK_ makes the pickup setup in Update run once per ride. Update sets it after the setup,
    /// and spawning, completing and every reset clear it.
    /// </summary>
    bool BLACK_;
    public Button COMPLETE_BUTTON;
    public GameObject[] PASSENGER_PREFAB;
    public GameObject TARGET_PREFAB;
    public GameObject BLACK_FX;
    public GameObject MEDIC_UI_NEW_CLIENT;
    public GameObject MEDIC_UI_START;
    public GameObject MEDIC_UI_NEW_LEVEl;
    public GameObject MEDIC_UI_COMPLETE;
    public GameObject MEDIC_UI_CONTROL;
    public GameObject MEDIC_UI_FAIL;
    public Text LEVELUP_LEVEL_TXT;
    public Text COMPLETE_LEVEL_TXT;
    public Text COMPLETE_MONEY_TXT;
    public Text CONTROL_FILL_TEXT;
    public Text START_UI_LEVEL_TXT_DESCR;
    public Text START_UI_LEVEL_TXT;
    public Text START_UI_LEVEL_TXT2;
    public Image LEVELUP_LEVEL_IMG;
    public Image COMPLETE_LEVEL_IMG;
    public Image CONTROL_FILL_IMG;
    public Image BUTTON_;
    public Image BUTTON_ICON;
    public Image START_UI_LEVEL_FILL;
    public Sprite BUTTON_OFF;
    public Sprite BUTTON_ON;
    public AudioClip CALL_SND;
    public AudioClip MONEY_SND;
    public AudioClip UI_CLICK;
    public AudioClip DOOR_CLOSED_SND;
    public AudioClip[] WOMAN_HIT_SND;
    public AudioClip[] MAN_HIT_SND;
    public AudioClip[] WOMAN_COMPLETE_SND;
    public AudioClip[] MAN_COMPLETE_SND;
    public AudioClip[] WOMAN_AIR_SND;
    public AudioClip[] MAN_AIR_SND;
    /// <summary>
    /// These statics are the channel between this manager and the passenger and target objects.
    /// PASSENGER_GENDER false selects the woman clips and true the man clips.
    /// </summary>
    public static bool PASSENGER_GENDER;
    public static bool PASSENGER_PICKUP;
    public static bool PASSENGER_COMPLETE;
    public static bool PASSENGER_HIT;
    public static bool PASSENGER_AIR;
    public static bool PASSENGER_FAIL;

    /// <summary>
    /// Scratch values, used only while a completed ride adds its progress.
    /// </summary>
    int JOBS_PER_LEVEL; float PROGRESS_GAIN;
    /// <summary>
    /// Latch so that each airborne spell plays only one clip; it resets once PASSENGER_AIR goes
    /// false.
    /// </summary>
    bool air_snd;
    /// <summary>
    /// Comfort runs from 1 (full) downward. Each hit removes 0.3 to 0.5, and anything below 0.01
    /// during a ride fails the job. The value also scales the pay and the progress at completion.
    /// </summary>
    float PASSENGER_COMFORT_;
    int SND_RND;
    /// <summary>
    /// TIMER_MONEY and TIMER_MONEY_ACS pace the coin-by-coin count-up on the complete panel, and
    /// CLOSE_COMPLETE zeroes both.
    /// </summary>
    float TIMER_MONEY;
    float TIMER_MONEY_ACS;
    /// <summary>
    /// Seconds until the next call, counted down at half speed. A passenger appears once it drops
    /// below 1.
    /// </summary>
    float PASSENGER_TIMER;
    int PASSENGER_RND;
    /// <summary>
    /// True while a spawned passenger exists, which stops the call countdown.
    /// </summary>
    bool PASSENGER_CREATE;
    /// <summary>
    /// Set when progress fills. The level-up itself waits until the complete panel is closed.
    /// </summary>
    bool NEW_LEVEL_;
    int POSITION_RND;
    int ALL_MONEY;
    int ADD_MONEY;
    /// <summary>
    /// The car's light, taken from its TRAIL_CONTROLLER the first time the mode is switched on. It
    /// is lit at pickup and turned off by every ending.
    /// </summary>
    GameObject MED_LIGHT;
    /// <summary>
    /// Read once in Start and checked only by SWITCH_, which requires the value 1.
    /// </summary>
    int LICENSE;
    
    /// <summary>
    /// Clears all three driver modes, so the scene starts with no job active.
    /// </summary>
    void Start()
    {   LICENSE=ES2.Load<int>("MEDIC_LICENSE");
        GAME_MANAGER.MEDIC_DRIVER = false;
        GAME_MANAGER.TAXI_DRIVER = false;
        GAME_MANAGER.COP_DRIVER = false;
        BLACK_ = false;
    }
    /// <summary>
    /// Fills the start panel from MEDIC_DRIVER_LEVEL. The bar shows level/10, and levels of 10 or
    /// more show a full bar.
    /// </summary>
    void START_INFO()
    {


        if (GAME_MANAGER.MEDIC_DRIVER_LEVEL < 10)
        {
            if(MENU_MANAGER.LANGUAGE==0)
            {
                START_UI_LEVEL_TXT.text = "LEVEL "+GAME_MANAGER.MEDIC_DRIVER_LEVEL;
            }
            else
            {
                START_UI_LEVEL_TXT.text = "УРОВЕНЬ "+GAME_MANAGER.MEDIC_DRIVER_LEVEL;
            }
            
              START_UI_LEVEL_FILL.fillAmount = GAME_MANAGER.MEDIC_DRIVER_LEVEL / 10f;
            // This is integer math, so level 3 gives 30000/1000 = 30 and shows "30 %". The
            // rounding does not change the value.
            START_UI_LEVEL_TXT2.text = Mathf.Round((GAME_MANAGER.MEDIC_DRIVER_LEVEL * 10000) / 1000) + " %";
        }
        else
        {
            START_UI_LEVEL_TXT2.text = "100 %";
            if (MENU_MANAGER.LANGUAGE == 0)
            {
                START_UI_LEVEL_TXT.text = "LEVEL 10" ;
            }
            else
            {
                START_UI_LEVEL_TXT.text = "УРОВЕНЬ 10";
            }
            START_UI_LEVEL_FILL.fillAmount = 1f;
        }
        // One title per level from 0 to 10, with LANGUAGE 0 taking the first set. A level outside
        // 0..10 leaves the previous title text in place.
        if (MENU_MANAGER.LANGUAGE == 0)
        {
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 0) { START_UI_LEVEL_TXT_DESCR.text = "BEGINNER"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 1) { START_UI_LEVEL_TXT_DESCR.text = "ROOKIE"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 2) { START_UI_LEVEL_TXT_DESCR.text = "STUDENT"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 3) { START_UI_LEVEL_TXT_DESCR.text = "REGULAR"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 4) { START_UI_LEVEL_TXT_DESCR.text = "STRONG"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 5) { START_UI_LEVEL_TXT_DESCR.text = "RACER"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 6) { START_UI_LEVEL_TXT_DESCR.text = "MASTER"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 7) { START_UI_LEVEL_TXT_DESCR.text = "EXPERT"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 8) { START_UI_LEVEL_TXT_DESCR.text = "PROFESSIONAL"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 9) { START_UI_LEVEL_TXT_DESCR.text = "ELITE"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 10) { START_UI_LEVEL_TXT_DESCR.text = "LEGEND"; }
        }
        else
        {
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 0) { START_UI_LEVEL_TXT_DESCR.text = "ЧАЙНИК"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 1) { START_UI_LEVEL_TXT_DESCR.text = "НОВИЧОК"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 2) { START_UI_LEVEL_TXT_DESCR.text = "СТУДЕНТ"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 3) { START_UI_LEVEL_TXT_DESCR.text = "ОБЫЧНЫЙ"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 4) { START_UI_LEVEL_TXT_DESCR.text = "УВЕРЕННЫЙ"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 5) { START_UI_LEVEL_TXT_DESCR.text = "ГОНЩИК"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 6) { START_UI_LEVEL_TXT_DESCR.text = "МАСТЕР"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 7) { START_UI_LEVEL_TXT_DESCR.text = "ЭКСПЕРТ"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 8) { START_UI_LEVEL_TXT_DESCR.text = "ПРОФЕССИОНАЛ"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 9) { START_UI_LEVEL_TXT_DESCR.text = "ЭЛИТА"; }
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 10) { START_UI_LEVEL_TXT_DESCR.text = "ЛЕГЕНДА"; }
        }
    }
    public void SWITCH_()
    {
      
        // Switching is refused with a warning sound during a race, a mission, a payout, or when
        // the loaded license flag is not 1.
        if ( GAME_MANAGER.IN_RACE==false & LICENSE==1& GAME_MANAGER.IN_MISSION==false & PASSENGER_COMPLETE==false)
        {

          
            // Switching on plays the click, hides WORD_DAY and caches the light.
            if (GAME_MANAGER.MEDIC_DRIVER == false)
            {

                
                AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
                GAME_MANAGER.MEDIC_DRIVER = true;
                WORD_DAY.SetActive(false);

              

                if(MED_LIGHT==null)
                {
                    // This needs a RCC_CarControllerV3 in the scene with a TRAIL_CONTROLLER on the
                    // same object when the mode is first switched on.
                    MED_LIGHT= FindObjectOfType<RCC_CarControllerV3>().GetComponent<TRAIL_CONTROLLER>().COP_LIGHT;
                }
            
                
            }
            else
            {
             
                // Switching off is only allowed with no passenger aboard. Otherwise nothing
                // changes, and neither panel block below matches, so no sound plays either.
                if (PASSENGER_PICKUP == false)
                {
                    gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
                    AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
                    // Inside this branch the mode is already true, so the negation always turns it
                    // off.
                    GAME_MANAGER.MEDIC_DRIVER = !GAME_MANAGER.MEDIC_DRIVER;
                    if (PASSENGER_CREATE == true)
                    {
                        GameObject[] GameObjectsToDestroy;
                        // Removes the passenger waiting for pickup, if one was spawned.
                        GameObjectsToDestroy = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
                        foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy)
                        {
                            Destroy(GameObjectToDestroy);
                        }

                    
                       
                        
                 
                        PASSENGER_CREATE = false;
                    }

              
                }

            }

            // Runs right after switching on. If a saved level or progress key exists it replaces
            // the current static, and otherwise the static keeps its value.
            if (GAME_MANAGER.MEDIC_DRIVER == true&PASSENGER_PICKUP==false)
            {
                if (ES2.Exists("MEDIC_DRIVER_LEVEL"))
                {
                    GAME_MANAGER.MEDIC_DRIVER_LEVEL = ES2.Load<int>("MEDIC_DRIVER_LEVEL");
                }
                if (ES2.Exists("MEDIC_DRIVER_PROGRESS"))
                {
                    GAME_MANAGER.MEDIC_DRIVER_PROGRESS = ES2.Load<float>("MEDIC_DRIVER_PROGRESS");
                }
                START_INFO();
                // The integer overload excludes 10, so this gives 5 to 9. At half speed down to 1,
                // that is 8 to 16 s before the first call, e.g. (9-1)*2 = 16.
                PASSENGER_TIMER = Random.Range(5, 10);
                MEDIC_UI_START.SetActive(true);
                BUTTON_.sprite = BUTTON_ON;
                BUTTON_ICON.GetComponent<Image>().color=new Color(1,1,1,1);
            
            }
            if (GAME_MANAGER.MEDIC_DRIVER == false)
            {
                MEDIC_UI_START.SetActive(false);
                BUTTON_.sprite = BUTTON_OFF;
                BUTTON_ICON.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
            }
        }
        else
        {
            AudioSource.PlayClipAtPoint(NEGATIVE, Camera.main.transform.position);
        }

      
       
    }
    /// <summary>
    /// Steps run in a fixed order each frame: call countdown, ride timer, pickup setup, air and hit
    /// sounds, completion, payout, level-up, then the fail check. The fail check therefore sees
    /// comfort changes made earlier in the same frame.
    /// </summary>
    void Update()
    {
        // All the steps below, including the payout count-up, need the mode on.
        if (GAME_MANAGER.MEDIC_DRIVER == false) { return; }
        if (PASSENGER_TIMER > 0f & PASSENGER_CREATE == false &GAME_MANAGER.MEDIC_DRIVER==true)
        {
            // Dividing deltaTime by 2 makes each timer unit last two real seconds.
            PASSENGER_TIMER -= Time.deltaTime/2f;
            if (PASSENGER_TIMER < 1)
            {
                MEDIC_UI_START.SetActive(false);
                PASSENGER_RND = Random.Range(0, PASSENGER_PREFAB.Length);
                if (MENU_MANAGER.LOADING_LEVEL == 0)
                {
                    POSITION_RND = Random.Range(0, PASSENGER_POSITION.Length);
                    // The spawn height is fixed at 30 rather than taken from the array, and the
                    // heading comes from the stored y.
                    GameObject GO = Instantiate(PASSENGER_PREFAB[PASSENGER_RND], new Vector3(PASSENGER_POSITION[POSITION_RND].x, 30, PASSENGER_POSITION[POSITION_RND].z), transform.rotation);
                    GO.transform.eulerAngles = new Vector3(0, PASSENGER_POSITION[POSITION_RND].y, 0);
                }
                else
                {
                    POSITION_RND = Random.Range(0, PASSENGER_POSITION2.Length);
                    GameObject GO = Instantiate(PASSENGER_PREFAB[PASSENGER_RND], new Vector3(PASSENGER_POSITION2[POSITION_RND].x, 30, PASSENGER_POSITION2[POSITION_RND].z), transform.rotation);
                    GO.transform.eulerAngles = new Vector3(0, PASSENGER_POSITION2[POSITION_RND].y, 0);
                }
             
                // Setting PASSENGER_CREATE stops this countdown. Clearing BLACK_ arms the one-time
                // pickup setup for this passenger.
                PASSENGER_CREATE = true;
                BLACK_ = false;
                AudioSource.PlayClipAtPoint(CALL_SND, Camera.main.transform.position);
                PASSENGER_COMFORT_ = 1f;
                MEDIC_UI_NEW_CLIENT.SetActive(true);
                // The icons stay hidden until CLOSE_COMPLETE, CLOSE_FAIL or END_FUEL calls
                // SHOW_3D_ICONS, or SWITCH_ turns the mode off.
                gameObject.GetComponent<GAME_MANAGER>().HIDE_3D_ICONS();
                StartCoroutine(NEW_CLIENT());

                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    // The call voice plays only when LANGUAGE is 1.
                    AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_ZADANIE;
                    AUDIO_OBJ.GetComponent<AudioSource>().Play();
                }
             
            }
        }

       
        // Runs only on a timed ride while time is left, after pickup.
        if(PASSENGER_PICKUP==true&TIME_RND==1&TIME__>0)
        {
            TIME__ -= Time.deltaTime / 70;
            TIME_FILL.fillAmount = TIME__;
            if(TIME__<0.25f)
            {
                TIME_LOW += Time.deltaTime;
                // Blink pattern: with TIME_LOW between 0 and 0.5 s the fill is invisible, from 0.5
                // to 1 s it is visible, and then it wraps.
                if (TIME_LOW < 0.5f)
                {
                    TIME_FILL.color = new Color(1, 1, 1, 0);
                }
                else
                {
                    TIME_FILL.color = new Color(1, 1, 1, 1);
                }
                if (TIME_LOW > 1.0f)
                {
                    TIME_LOW = 0;
                }

            }
            // The fill starts at 0.7 and falls 1/70 per second, so it crosses 0.2 after
            // (0.7-0.2)*70 = 35 s. Zeroing comfort then triggers the fail check later in this same
            // frame.
            if (TIME__<0.2f)
            {
                PASSENGER_COMFORT_ = 0;
            }
        }
        
        // One-time setup after pickup; BLACK_ = true at its end keeps it from repeating.
        if (PASSENGER_PICKUP == true & BLACK_ == false)
        {

            // Random.Range(0,3) yields 0, 1 or 2, so only one roll in three makes the ride timed.
            TIME_RND=Random.Range(0,3);
            if(TIME_RND==1)
            {
                TIME__ = 0.7f;
                TIME_OBJ.SetActive(true);
                TIME_FILL.fillAmount = TIME__;
                TIME_FILL.color = new Color(1, 1, 1, 1);
            }
          


            AudioSource.PlayClipAtPoint(DOOR_CLOSED_SND, Camera.main.transform.position);
            STOP_.SetActive(true);
            STOP2_.SetActive(true);
            PASSENGER_COMFORT_ = 1f;
            // Clears the previous payout so the count-up and the button check start from zero.
            ALL_MONEY = 0 ;
            ADD_MONEY = 0;
            PASSENGER_FAIL = false;
            PASSENGER_HIT = false;
            
            CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_ ;
            // Comfort times 100 rounded, e.g. 0.55 shows "55 %".
            CONTROL_FILL_TEXT.text = Mathf.Round(PASSENGER_COMFORT_ * 10000/ 100) + " %";
            BLACK_FX.SetActive(true);
            MEDIC_UI_CONTROL.SetActive(true);
            BLACK_ = true;
            if (MENU_MANAGER.LOADING_LEVEL == 0)
            {
                POSITION_RND = Random.Range(0, TARGET_POSITION.Length);
                GameObject GO = Instantiate(TARGET_PREFAB, TARGET_POSITION[POSITION_RND], transform.rotation);
            }
            else
            {
                POSITION_RND = Random.Range(0, TARGET_POSITION2.Length);
                GameObject GO = Instantiate(TARGET_PREFAB, TARGET_POSITION2[POSITION_RND], transform.rotation);
            }
             
       

            // The light is only set after SWITCH_ has cached it on switching on.
            MED_LIGHT.SetActive(true);
        }
        if(PASSENGER_AIR==false)
        {
            air_snd = false;
        }
        // Picks a random clip from the gender's array each time the passenger goes airborne.
        if (PASSENGER_AIR == true &air_snd==false)
        {
            if (PASSENGER_GENDER == false)
            {
                SND_RND = Random.Range(0, WOMAN_AIR_SND.Length);
                AudioSource.PlayClipAtPoint(WOMAN_AIR_SND[SND_RND], Camera.main.transform.position);
            }
            else
            {
                SND_RND = Random.Range(0, MAN_AIR_SND.Length);
                AudioSource.PlayClipAtPoint(MAN_AIR_SND[SND_RND], Camera.main.transform.position);
            }
            air_snd = true;
        }


        // Each raised hit flag is handled once, because the flag is cleared at the end. Hits are
        // ignored after a fail.
        if (PASSENGER_HIT == true & PASSENGER_FAIL == false)
        {

            if (PASSENGER_GENDER == false)
            {
                SND_RND = Random.Range(0, WOMAN_HIT_SND.Length);
                AudioSource.PlayClipAtPoint(WOMAN_HIT_SND[SND_RND], Camera.main.transform.position);
            }
            else
            {
                SND_RND = Random.Range(0, MAN_HIT_SND.Length);
                AudioSource.PlayClipAtPoint(MAN_HIT_SND[SND_RND], Camera.main.transform.position);
            }
            if (PASSENGER_COMFORT_ > 0)
            {
                // Comfort can fall below zero: hits of 0.4, 0.35 and 0.45 from 1 give 0.6, 0.25
                // and -0.2, which fails the ride.
                PASSENGER_COMFORT_ = PASSENGER_COMFORT_ - Random.Range(0.3f, 0.5f);
            }
          
            CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_;
            CONTROL_FILL_TEXT.text = Mathf.Round(PASSENGER_COMFORT_ * 10000 / 100) + " %";
            PASSENGER_HIT = false;
        }
        // Runs once per delivery, since PASSENGER_PICKUP is cleared at the end. PASSENGER_COMPLETE
        // stays set until a close method, which keeps the payout running.
        if (PASSENGER_COMPLETE == true & PASSENGER_PICKUP == true)
        {


            TIME_OBJ.SetActive(false);
            if (MED_LIGHT != null)
            {
                MED_LIGHT.SetActive(false);
            }
            STOP_.SetActive(false);
            STOP2_.SetActive(false);
            // The button is re-enabled once the coin count reaches ALL_MONEY.
            COMPLETE_BUTTON.interactable = false;
            
            //money!
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL == 0)
            {
                // The bonus is comfort times 10, rounded down; comfort 0.6 with roll 30 pays 36,
                // full comfort pays 40. Random.Range(int,int) excludes 40, so the base is 20 to 39.
                ALL_MONEY = Random.Range(20, 40) + (int)(PASSENGER_COMFORT_ * 10);
            }
            else
            {
                // Comfort times 10 times the level, rounded down, e.g. level 4 with roll 25 pays 65
                // at comfort 1 and 49 at comfort 0.6.
                ALL_MONEY = Random.Range(20, 40) + (int)(PASSENGER_COMFORT_ * 10 * GAME_MANAGER.MEDIC_DRIVER_LEVEL);
            }

          

                AudioSource.PlayClipAtPoint(DOOR_CLOSED_SND, Camera.main.transform.position);
            BLACK_FX.SetActive(true);
            // The passenger's thanks plays after a short real-time delay.
            StartCoroutine(COMPLETE_VOICE());

            // Progress only grows below level 10, and at 10 the panel simply shows full.
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL < 10)
            {
                JOBS_PER_LEVEL = 0;
                PROGRESS_GAIN = 0;
                if (GAME_MANAGER.MEDIC_DRIVER_LEVEL >0)
                {
                    JOBS_PER_LEVEL = GAME_MANAGER.MEDIC_DRIVER_LEVEL + 3;
                    // Progress per delivery shrinks as level rises: at level 2, JOBS_PER_LEVEL is 5 and full
                    // comfort adds 0.2, so five clean deliveries fill the bar; at level 0 it is
                    // comfort / 2, two clean deliveries.
                    PROGRESS_GAIN = (PASSENGER_COMFORT_) / JOBS_PER_LEVEL;
                    
                    GAME_MANAGER.MEDIC_DRIVER_PROGRESS += PROGRESS_GAIN;
                }
                else
                {
                    // Level 0 takes half the comfort, so two deliveries at full comfort fill the
                    // bar.
                    GAME_MANAGER.MEDIC_DRIVER_PROGRESS += (PASSENGER_COMFORT_) /2;
                }
               
                // Snapping anything above 0.99 to 1 lets a sum that falls just short still level
                // up. For example, five deliveries at comfort 0.995 at level 2 reach 0.995.
                if (GAME_MANAGER.MEDIC_DRIVER_PROGRESS > 0.99f)
                {
                    GAME_MANAGER.MEDIC_DRIVER_PROGRESS = 1;
                    NEW_LEVEL_ = true;
                }
                    COMPLETE_LEVEL_TXT.text = Mathf.Round(GAME_MANAGER.MEDIC_DRIVER_PROGRESS * 10000 / 100) +" %";
                COMPLETE_LEVEL_IMG.fillAmount = GAME_MANAGER.MEDIC_DRIVER_PROGRESS;
            }
            else
            {
                COMPLETE_LEVEL_TXT.text = "100 %";
                COMPLETE_LEVEL_IMG.fillAmount = 1f;
            }
            // The level-up waits for this panel to close, which keeps the two panels from
            // overlapping.
            MEDIC_UI_COMPLETE.SetActive(true);
            MEDIC_UI_CONTROL.SetActive(false);
            BLACK_ = false;
            PASSENGER_PICKUP = false;
            
        }
        // This also holds when both are zero, as they are right after pickup.
        if(ADD_MONEY==ALL_MONEY)
        {
            COMPLETE_BUTTON.interactable = true; 
        }
        if (ADD_MONEY < ALL_MONEY & PASSENGER_COMPLETE == true)
        {

            // TIMER_MONEY_ACS grows by 0.1 per second and is added every frame, so the count
            // speeds up. At 60 fps, 2 s in, each frame adds about 0.28 and a coin ticks about
            // every fourth frame.
            TIMER_MONEY += Time.deltaTime*5 + TIMER_MONEY_ACS;
            TIMER_MONEY_ACS += Time.deltaTime/10;
            if (TIMER_MONEY > 1)
            {
             
                ADD_MONEY += 1;
                // Money is credited one unit per tick here but is only saved in CLOSE_COMPLETE.
                GAME_MANAGER.PLAYER_MONEY +=1;
                TIMER_MONEY = 0;
                AudioSource.PlayClipAtPoint(MONEY_SND, Camera.main.transform.position);
            }
            COMPLETE_MONEY_TXT.text = "+ " + ADD_MONEY;
        }



        // Runs on the first frame after CLOSE_COMPLETE hides the complete panel, once per full
        // bar.
        if (NEW_LEVEL_ == true&MEDIC_UI_COMPLETE.activeInHierarchy==false)
        {
            MEDIC_UI_NEW_LEVEl.SetActive(true);
            GAME_MANAGER.MEDIC_DRIVER_LEVEL += 1;
            if (GAME_MANAGER.MEDIC_DRIVER_LEVEL > 9)
            {
                LEVELUP_LEVEL_IMG.fillAmount = 1f;
                LEVELUP_LEVEL_TXT.text = "100 %";
            }
            else
            {
                // Shows the new level as tenths, e.g. level 4 fills 0.4 and reads "40 %".
                LEVELUP_LEVEL_IMG.fillAmount = (GAME_MANAGER.MEDIC_DRIVER_LEVEL ) / 10f;
                LEVELUP_LEVEL_TXT.text = Mathf.Round((GAME_MANAGER.MEDIC_DRIVER_LEVEL * 10000) / 1000) + " %";
            }
            ES2.Save(GAME_MANAGER.MEDIC_DRIVER_LEVEL, "MEDIC_DRIVER_LEVEL");
            // The coroutine zeroes progress, saves it and hides the panel after 3 s.
            StartCoroutine(NEW_LEVEL());
            NEW_LEVEL_ = false;

            
        }

        // Repeats every frame until a close method clears PASSENGER_PICKUP. The inner guard makes
        // the sound, the voice and the target removal happen once.
        if (PASSENGER_COMFORT_ < 0.01f & PASSENGER_PICKUP == true)
        {
            TIME_OBJ.SetActive(false);
            STOP_.SetActive(false);
            STOP2_.SetActive(false);
            if (MED_LIGHT != null)
            {
                MED_LIGHT.SetActive(false);
            }
            MEDIC_UI_CONTROL.SetActive(false);
            if (MEDIC_UI_FAIL.activeInHierarchy == false&FALIED_TIME_UI.activeInHierarchy==false)
            {
                AudioSource.PlayClipAtPoint(DOOR_CLOSED_SND, Camera.main.transform.position);
                BLACK_FX.SetActive(true);
                StartCoroutine(FAIL_VOICE());
                GameObject[] GameObjectsToDestroy;
                GameObjectsToDestroy = GameObject.FindGameObjectsWithTag("PASSENGER_TARGET");
                foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy)
                {
                    Destroy(GameObjectToDestroy);
                }
            }
            // Clearing TIME_RND stops the timer branch above; later frames of this failure keep
            // the time panel alone.
            if(TIME_RND==1)
            {
                FALIED_TIME_UI.SetActive(true);
                TIME_RND = 0;
            }
            else if (FALIED_TIME_UI.activeInHierarchy == false)
            {
                MEDIC_UI_FAIL.SetActive(true);
            }
            // Marking the fail stops hit handling for the rest of this ride.
            PASSENGER_FAIL = true;
            CONTROL_FILL_IMG.fillAmount = 0f;
            CONTROL_FILL_TEXT.text = "0 %";
        }
    }
    /// <summary>
    /// Abandons any medic job: removes the passenger and target, restores the icons and clears this
    /// class's flags and the race, taxi and cop flags. MEDIC_DRIVER stays on, so a new call
    /// follows.
    /// </summary>
    public void END_FUEL()
    {
        TIME_OBJ.SetActive(false);
        if (MED_LIGHT != null)
        {
            MED_LIGHT.SetActive(false);
        }
        gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        MEDIC_UI_CONTROL.SetActive(false);
        GameObject[] GameObjectsToDestroy2;
        GameObjectsToDestroy2 = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy2)
        {
            Destroy(GameObjectToDestroy);
        }
        GameObject[] GameObjectsToDestroy;
        GameObjectsToDestroy = GameObject.FindGameObjectsWithTag("PASSENGER_TARGET");
        foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy)
        {
            Destroy(GameObjectToDestroy);
        }
        PASSENGER_PICKUP = false;
        PASSENGER_FAIL = false;
        MEDIC_UI_FAIL.SetActive(false);
        PASSENGER_CREATE = false;
        BLACK_ = false;
        PASSENGER_TIMER = Random.Range(10, 20);
        FALIED_TIME_UI.SetActive(false);

        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;

        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_COMPLETE = false;


        FALIED_TIME_UI.SetActive(false);
        TIME_OBJ.SetActive(false);
        PASSENGER_PICKUP = false;
        PASSENGER_FAIL = false;
        MEDIC_UI_FAIL.SetActive(false);
        PASSENGER_CREATE = false;
        BLACK_ = false;

        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;

        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_COMPLETE = false;
        // This gives 10 to 19 timer units, i.e. 18 to 36 s of real time at half speed.
        PASSENGER_TIMER = Random.Range(10, 20);
    }
    /// <summary>
    /// Waits one real-time second, which is unaffected by timeScale, then plays a random fail voice
    /// when LANGUAGE is 1.
    /// </summary>
    IEnumerator FAIL_VOICE()
    {



        yield return new WaitForSecondsRealtime(1f);

        if (MENU_MANAGER.LANGUAGE == 1)
        {
            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_FAIL[Random.Range(0, VOICE_FAIL.Length)];
            AUDIO_OBJ.GetComponent<AudioSource>().Play();
        }

    }
    /// <summary>
    /// After half a real-time second, plays a completion clip matching PASSENGER_GENDER, only when
    /// LANGUAGE is 1.
    /// </summary>
    IEnumerator COMPLETE_VOICE()
    {



        yield return new WaitForSecondsRealtime(0.5f);

        if (MENU_MANAGER.LANGUAGE == 1)
        {
            if (PASSENGER_GENDER == false)
            {
                SND_RND = Random.Range(0, WOMAN_COMPLETE_SND.Length);
                AudioSource.PlayClipAtPoint(WOMAN_COMPLETE_SND[SND_RND], Camera.main.transform.position);
            }
            else
            {
                SND_RND = Random.Range(0, MAN_COMPLETE_SND.Length);
                AudioSource.PlayClipAtPoint(MAN_COMPLETE_SND[SND_RND], Camera.main.transform.position);
            }
        }
    }
    /// <summary>
    /// Clears progress to 0 before saving level and progress, so the new level starts empty.
    /// </summary>
    IEnumerator NEW_LEVEL()
    {
      
        GAME_MANAGER.MEDIC_DRIVER_PROGRESS = 0; 
        ES2.Save(GAME_MANAGER.MEDIC_DRIVER_LEVEL, "MEDIC_DRIVER_LEVEL");
        ES2.Save(GAME_MANAGER.MEDIC_DRIVER_PROGRESS, "MEDIC_DRIVER_PROGRESS");
        
        yield return new WaitForSecondsRealtime(3f);
        MEDIC_UI_NEW_LEVEl.SetActive(false);
    }
    /// <summary>
    /// Hides the new-call panel 3 real-time seconds after the passenger spawns.
    /// </summary>
    IEnumerator NEW_CLIENT()
    {
      
        yield return new WaitForSecondsRealtime(3f);
        MEDIC_UI_NEW_CLIENT.SetActive(false);
    }
    /// <summary>
    /// Closes a failed job with the same resets as END_FUEL plus a click. The next call comes 18 to
    /// 36 s later.
    /// </summary>
    public void CLOSE_FAIL()
    {
      
    
        if (MED_LIGHT != null)
        {
            MED_LIGHT.SetActive(false);
        }
        GameObject[] GameObjectsToDestroy;

        GameObjectsToDestroy = GameObject.FindGameObjectsWithTag("PASSENGER_PREFAB");
        foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy)
        {
            Destroy(GameObjectToDestroy);
        }

        GameObjectsToDestroy = GameObject.FindGameObjectsWithTag("PASSENGER_TARGET");
        foreach (GameObject GameObjectToDestroy in GameObjectsToDestroy)
        {
            Destroy(GameObjectToDestroy);
        }
        TIME_OBJ.SetActive(false);
        FALIED_TIME_UI.SetActive(false);
        TIME_OBJ.SetActive(false);
        gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();
        AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
        PASSENGER_PICKUP = false;
        PASSENGER_FAIL = false;
        MEDIC_UI_FAIL.SetActive(false);
        PASSENGER_CREATE = false;
        BLACK_ = false;

        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;

        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_COMPLETE = false;
        PASSENGER_TIMER = Random.Range(10, 20);
    }
    /// <summary>
    /// Closes the payout, saves money and progress, and schedules the next call. It also clears
    /// PASSENGER_COMPLETE and hides the panel, which lets the pending level-up in Update run.
    /// </summary>
    public void CLOSE_COMPLETE()
    {
        int RND = Random.Range(0, 3);
        // With a roll of 1 out of 0..2, about one close in three sets MENU_MANAGER's ads timer to
        // 40, and only when it is at 0.
        if(RND==1&&MENU_MANAGER.APPODEAL_ADS_TIMER==0)
        {
            MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
        }
        if (MED_LIGHT != null)
        {
            MED_LIGHT.SetActive(false);
        }
        TIME_OBJ.SetActive(false);
        //ДАЕМ ДЕНЬГИ И ОПЫТ
        gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();

        if (MENU_MANAGER.LANGUAGE == 1)
        {
            AUDIO_OBJ.GetComponent<AudioSource>().clip = VOICE_COMPLETE[Random.Range(0, VOICE_COMPLETE.Length)];
        }
        // Play runs in every language. Outside LANGUAGE 1 it replays whatever clip the source
        // already holds.
        AUDIO_OBJ.GetComponent<AudioSource>().Play();




        ES2.Save(GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");
        // If the bar just filled, this saves 1. The level-up coroutine then saves 0 on the next
        // frame.
        ES2.Save(GAME_MANAGER.MEDIC_DRIVER_PROGRESS, "MEDIC_DRIVER_PROGRESS");
        PASSENGER_CREATE = false;
      
        AudioSource.PlayClipAtPoint(UI_CLICK, Camera.main.transform.position);
        PASSENGER_PICKUP = false;
        TIMER_MONEY = 0;
        TIMER_MONEY_ACS = 0;
        ADD_MONEY = 0;
        PASSENGER_COMPLETE = false;
        MEDIC_UI_COMPLETE.SetActive(false);
        // This gives 20 to 39 units, i.e. 38 to 76 s of real time before the next call.
        PASSENGER_TIMER = Random.Range(20, 40);
     

        RACE_MANAGER.START_RACE = false;
        GAME_MANAGER.IN_RACE_POINT = 0;

        TAXI_MANAGER.PASSENGER_COMPLETE = false;
        PASSENGER_COMPLETE = false;
        TAXI_MANAGER.PASSENGER_FAIL = false;
        PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_FAIL = false;
        COP_MANAGER.PASSENGER_COMPLETE = false;
        // If the second daily mission counts medic jobs, the counter rises by one up to its
        // target. Reaching or already sitting at the target sets GAME_MANAGER.DTAST_COMPELTE on
        // each such close.
        if (ES2.Load<string>("DAILY_MISSION_2_TYPE") == "WIN_MEDIC_JOB")
        {
            if (ES2.Load<int>("DAILY_MISSION_2") < ES2.Load<int>("DAILY_MISSION_2_NEED"))
            {
                ES2.Save(ES2.Load<int>("DAILY_MISSION_2") + 1, "DAILY_MISSION_2");
            }
            if (ES2.Load<int>("DAILY_MISSION_2") == ES2.Load<int>("DAILY_MISSION_2_NEED")) { GAME_MANAGER.DTAST_COMPELTE = true; }
        }
    }
}
