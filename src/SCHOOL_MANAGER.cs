/*
 * Runs one driving-school level scene. Start resets the shared static state, applies saved audio,
 * bloom and view-distance settings, and picks the taxi, medic or cop school panel. Other code then
 * calls SHOW_LEVEL to turn on one parking, checkpoint, orientation or guard level and read its
 * spawn point and time factor, then CREATE_CAR to spawn the car there. Update runs the start-light
 * countdown through PLAYER_EVENTS, drains the time bar, checks for pass or fail, and saves unlock
 * keys through ES2. The pause, skip, restart and quit handlers reload scene 5 or scene 0, passing
 * state through static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Static fields here are read and written by other components (penalties, checkpoint counts,
/// finish flag), so they outlive the scene and must be reset in Start.
/// </summary>
public class SCHOOL_MANAGER : MonoBehaviour
{
    public GameObject TUTORIAL;
    public GameObject TUTORIAL2;
    public GameObject TUTORIAL3;
    public GameObject TUTORIAL4;
    public AudioClip CLICK;
    public GameObject LOADING_SCREEN;

    public GameObject TAXI_LICENSE_GET_UI;
    public GameObject MEDIC_LICENSE_GET_UI;
    public GameObject COP_LICENSE_GET_UI;
    public Image TAXI_PROGRESS_FILL;
    public Text TAXI_PROGRESS_TXT;
    public Image MEDIC_PROGRESS_FILL;
    public Text MEDIC_PROGRESS_TXT;
    public Image COP_PROGRESS_FILL;
    public Text COP_PROGRESS_TXT;

    public GameObject SKIP_UI;

    public GameObject NITROS_PREFABS;
    public Text CUR_TARGET;
    public Text ALL_TARGET;
    public GameObject TARGET_UI;
    public GameObject NITRO_AVA;

    public GameObject FALIED_UI;
    public GameObject COMPLETE_UI;

    public AudioClip SHTRAF_SND;
    public CameraFilterPack_Color_GrayScale FGX_;
    /// <summary>
    /// Strength of the grayscale flash shown after a penalty. Each penalty raises it by 0.4, up to
    /// 1, and it fades back down in Update.
    /// </summary>
    float FGX_power;
    public static bool SHTRAF;

    public GameObject PICKUP_OBJ4;
    public GameObject PROGRESS_UI;

    public GameObject START_OBJ;
    /// <summary>
    /// Seconds counted toward the next countdown step. It only advances while every tutorial panel
    /// is hidden.
    /// </summary>
    float start_timer;
    /// <summary>
    /// Countdown stage. 0 to 3 are the start lights, 4 means the run is live and the timer drains,
    /// and 99 marks a completed level so the live-run block stops running.
    /// </summary>
    int start_count;
    public Image START_IMG;
    public Image START_IMG2;
    public Image START_IMG3;
    public Sprite SPR_START1;
    public Sprite SPR_START2;
    public Sprite SPR_START3;
    public AudioClip SIGNAL_1;
    public AudioClip SIGNAL_2;

    public GameObject TAXI_SCHOOL_UI;
    public GameObject MEDIC_SCHOOL_UI;
    public GameObject COP_SCHOOL_UI;

    public GameObject RCC_CAMERA;

    public GameObject CAM_FX2;

    public Image NOS_IMG;
    public GameObject NOS_FULL_IMG;
    public GameObject HYDRANT_FX;

    public GameObject[] PLAYER_PREFAB;
    GameObject PLAYER_;
    public Image PROGRESS_TIME;

    public AudioClip[] FENCE_;
    public AudioClip[] TRASH_;
    public AudioClip[] LIGHT_;
    public AudioClip[] STRAW_;
    public AudioClip[] BARREL_;
    public AudioClip[] BOX_;
    public AudioClip METAL_1;
    public AudioClip HYDRANT_SND;

    float cam_fx_alpha2;

    int HIT_RND;
    int SCR_X;
    int SCR_Y;

    float X_COORD;
    float Z_COORD;
    float ROT_COORD;

    /// <summary>
    /// Time factor read from the level's _LEVEL component. A larger value drains REAL_TIME faster.
    /// </summary>
    public static float TIME;
    /// <summary>
    /// Remaining time as a 0..1 fill fraction. It starts at 1 and the level fails once it reaches 0
    /// or below.
    /// </summary>
    public static float REAL_TIME;
    /// <summary>
    /// Count of targets reached, compared against ALL_CHECKPOINTS_NEED to decide completion in
    /// checkpoint, orientation and guard levels.
    /// </summary>
    public static int NEED_CHECKPOINTS;

    float AUDIOLISTENER_volume;
    float MUSIC_VOLUME;
    float MAIN_VOLUME;

    float DISPLAY_RESOLUTION;

    public GameObject[] PARKING_LEVELS;
    public GameObject[] CHECKPOINT_LEVELS;
    public GameObject[] ORIENTIR_LEVELS;
    public GameObject[] GUARD_LEVELS;

    /// <summary>
    /// Random target choice from 0 to 9 for orientation levels. If it is set to -1, Update rolls a
    /// new one and re-randomizes every checkpoint box.
    /// </summary>
    public static int INDEX_ORIENTIR;
    public static int SELECTED_LEVEL;
    public static string SELECTED_TYPE;
    public static bool RESTORE;

    /// <summary>
    /// Index of the level passed to SHOW_LEVEL. It is used for save keys and for restarting the
    /// same level.
    /// </summary>
    int INDEX_;

    /// <summary>
    /// Restart counter kept across scene reloads. When it reaches 3, PLAYER_EVENTS offers a skip.
    /// </summary>
    public static int RESTORES;

    int ALL_CHECKPOINTS_NEED;

    public static bool FALIED;
    public static bool FINISH;

    public static float PROGRESS_;

    public GameObject PAUSE_UI_MAIN;
    public GameObject PAUSE_UI;
    public GameObject PAUSE_REAL_QUIT;
    public GameObject PAUSE_REAL_RESTART;

    public Button SKIP_BUTTON;
    public Sprite SKIP_AVAILBE;
    public Sprite SKIP_NO_AVAILBE;
    public Text SKIP_TXT;

    /// <summary>
    /// Swaps the pause panel for the skip offer. With no skips left for today, the pause panel is
    /// hidden and nothing replaces it.
    /// </summary>
    public void OPEN_SKIP()
    {
        PAUSE_UI.SetActive(false);

        if (ES2.Load<int>("SKIP_TODAY") > 0)
        {
            SKIP_UI.SetActive(true);
        }
    }

    public void RESTART_CANCEL()
    {
        PAUSE_REAL_RESTART.SetActive(false);
        PAUSE_UI_MAIN.SetActive(true);
    }

    public void OPEN_RESTART()
    {
        PAUSE_REAL_RESTART.SetActive(true);
        PAUSE_UI_MAIN.SetActive(false);
    }

    /// <summary>
    /// Time.timeScale is global and keeps its value across scene loads, so it has to be set back to
    /// 1 here after pausing set it to 0.
    /// </summary>
    public void QUIT_ACCEPT()
    {
        Time.timeScale = 1;
        PAUSE_UI.SetActive(false);
        Application.LoadLevel(5);
    }

    public void QUIT_CANCEL()
    {
        PAUSE_REAL_QUIT.SetActive(false);
        PAUSE_UI_MAIN.SetActive(true);
    }

    public void OPEN_QUIT()
    {
        PAUSE_REAL_QUIT.SetActive(true);
        PAUSE_UI_MAIN.SetActive(false);
    }

    /// <summary>
    /// Sets up the skip button from today's remaining skip count, then freezes the game. Muting the
    /// listener and zeroing AUDIOLISTENER_volume means the fade-in in PLAYER_EVENTS raises the
    /// sound again after resume, because deltaTime is 0 while paused.
    /// </summary>
    public void OPEN_PAUSE()
    {
        PAUSE_UI_MAIN.SetActive(true);

        if (ES2.Load<int>("SKIP_TODAY") > 0)
        {
            SKIP_TXT.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            SKIP_BUTTON.GetComponent<Button>().GetComponent<Image>().sprite = SKIP_AVAILBE;
            SKIP_BUTTON.GetComponent<Button>().interactable = true;
        }
        else
        {
            SKIP_TXT.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.5f);
            SKIP_BUTTON.GetComponent<Button>().interactable = false;
            SKIP_BUTTON.GetComponent<Button>().GetComponent<Image>().sprite = SKIP_NO_AVAILBE;
        }

        AudioListener.volume = 0;
        AUDIOLISTENER_volume = 0;
        Time.timeScale = 0;
        PAUSE_UI.SetActive(true);
        Camera.main.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = true;
        Camera.main.GetComponent<CameraFilterPack_Color_GrayScale>()._Fade = 1;
    }

    /// <summary>
    /// Restores the time scale and removes the grayscale filter. Volume is not set here; the
    /// gradual fade-in brings it back.
    /// </summary>
    public void RESUME()
    {
        Time.timeScale = 1;
        PAUSE_UI.SetActive(false);
        Camera.main.GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
        Camera.main.GetComponent<CameraFilterPack_Color_GrayScale>()._Fade = 0;
    }

    /// <summary>
    /// Initializes the scene. This runs before SHOW_LEVEL, so level-specific values such as TIME
    /// and ALL_CHECKPOINTS_NEED start at zero here and are filled in later.
    /// </summary>
    void Start()
    {
        FALIED_UI.SetActive(false);

        // Grants three skips per day. The saved date string is compared with today's short date
        // string, and any mismatch resets the count to 3. A first run with no saved day also
        // counts as a mismatch.
        string SAVED_DAY = ES2.Load<string>("SKIP_DAY");
        string TODAY = System.DateTime.Now.ToShortDateString();

        if (SAVED_DAY != TODAY)
        {
            ES2.Save(System.DateTime.Now.ToShortDateString(), "SKIP_DAY");
            ES2.Save(3, "SKIP_TODAY");
        }

        // Removes a Player-tagged object carried over from an earlier scene, so only the car made
        // in CREATE_CAR stays.
        GameObject OLD_PLAYER = GameObject.FindGameObjectWithTag("Player");

        if (OLD_PLAYER != null)
        {
            Destroy(OLD_PLAYER);
        }

        PROGRESS_ = 0;

        TAXI_SCHOOL_UI.SetActive(false);
        MEDIC_SCHOOL_UI.SetActive(false);
        COP_SCHOOL_UI.SetActive(false);

        // SELECT_SCHOOL_ values 1, 2 and 3 pick the taxi, medic or cop panel. Any other value
        // leaves all three hidden.
        if (MENU_MANAGER.SELECT_SCHOOL_ == 1)
        {
            TAXI_SCHOOL_UI.SetActive(true);
        }
        if (MENU_MANAGER.SELECT_SCHOOL_ == 2)
        {
            MEDIC_SCHOOL_UI.SetActive(true);
        }
        if (MENU_MANAGER.SELECT_SCHOOL_ == 3)
        {
            COP_SCHOOL_UI.SetActive(true);
        }

        TARGET_UI.SetActive(false);

        start_count = 0;
        start_timer = 0;

        FINISH = false;
        FALIED = false;

        ALL_CHECKPOINTS_NEED = 0;
        NEED_CHECKPOINTS = 0;

        TIME = 0;
        REAL_TIME = 1;

        GAME_MANAGER.PICKUP_OBJ4_ = PICKUP_OBJ4;
        GAME_MANAGER.HYDRANT_FX_ = HYDRANT_FX;

        // Global car settings for school runs: nitro consumption of 2, fuel set to 999 and the map
        // zoomed.
        GAME_MANAGER.PLAYER_NITRO_CONSUM = 2;
        GAME_MANAGER.ZOOM_MAP = true;
        GAME_MANAGER.PLAYER_FUEL = 999;

        // Audio starts muted and is faded up toward MAIN_VOLUME by PLAYER_EVENTS.
        AudioListener.volume = 0;
        AUDIOLISTENER_volume = 0;

        MUSIC_VOLUME = ES2.Load<float>("MUSIC_VOLUME");
        MAIN_VOLUME = ES2.Load<float>("MAIN_VOLUME");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

        Time.timeScale = 1;

        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            Camera.main.GetComponent<FxPro>().enabled = true;
        }

        // Saved view distance 0 to 3 picks the far clip plane and the fog range, from 150 with fog
        // 120 to 155 up to 280 with fog 250 to 285. Any other value keeps the scene's defaults.
        if (ES2.Load<int>("VIEW_DISTANCE") == 0)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 150;
            RenderSettings.fogStartDistance = 120;
            RenderSettings.fogEndDistance = 155;
        }

        if (ES2.Load<int>("VIEW_DISTANCE") == 1)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 200;
            RenderSettings.fogStartDistance = 180;
            RenderSettings.fogEndDistance = 205;
        }

        if (ES2.Load<int>("VIEW_DISTANCE") == 2)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 240;
            RenderSettings.fogStartDistance = 190;
            RenderSettings.fogEndDistance = 245;
        }

        if (ES2.Load<int>("VIEW_DISTANCE") == 3)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 280;
            RenderSettings.fogStartDistance = 250;
            RenderSettings.fogEndDistance = 285;
        }

        RCC_Settings.Instance.controllerType = RCC_Settings.ControllerType.Keyboard;
        START_OBJ.SetActive(false);
        PROGRESS_UI.SetActive(false);
        // Starts the one-time license check after a delay.
        StartCoroutine(CHECK_());
    }

    /// <summary>
    /// Marks the taxi license as owned and closes its prompt. The medic and cop versions below do
    /// the same with their own keys.
    /// </summary>
    public void GET_TAXI_LICENSE()
    {
        ES2.Save<int>(1, "TAXI_LICENSE");
        TAXI_LICENSE_GET_UI.SetActive(false);
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
    }

    public void GET_MEDIC_LICENSE()
    {
        ES2.Save<int>(1, "MEDIC_LICENSE");
        MEDIC_LICENSE_GET_UI.SetActive(false);
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
    }

    public void GET_COP_LICENSE()
    {
        ES2.Save<int>(1, "COP_LICENSE");
        COP_LICENSE_GET_UI.SetActive(false);
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
    }

    public void EXIT()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Waits two real seconds, which still pass while the game is paused. It then checks once
    /// whether the active school's progress is above 99 and its license is not yet saved, and shows
    /// that license's prompt if so.
    /// </summary>
    IEnumerator CHECK_()
    {
        yield return new WaitForSecondsRealtime(2);

        if (TAXI_SCHOOL_UI.activeInHierarchy && PROGRESS_ > 99 && ES2.Load<int>("TAXI_LICENSE") == 0)
        {
            TAXI_LICENSE_GET_UI.SetActive(true);
        }
        if (MEDIC_SCHOOL_UI.activeInHierarchy && PROGRESS_ > 99 && ES2.Load<int>("MEDIC_LICENSE") == 0)
        {
            MEDIC_LICENSE_GET_UI.SetActive(true);
        }
        if (COP_SCHOOL_UI.activeInHierarchy && PROGRESS_ > 99 && ES2.Load<int>("COP_LICENSE") == 0)
        {
            COP_LICENSE_GET_UI.SetActive(true);
        }
    }

    /// <summary>
    /// Per-frame driver. It handles the pause key, refreshes the progress UI, runs the camera roll
    /// effect, runs PLAYER_EVENTS, and while the run is live drains time and checks pass or fail.
    /// Finally it grants or removes car control.
    /// </summary>
    void Update()
    {
        // Escape opens pause only during an unfinished, unfailed run when pause is not already
        // open.
        if (!FINISH && !FALIED && !PAUSE_UI.activeInHierarchy)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                OPEN_PAUSE();
            }
        }

        // The school progress panels refresh every tenth frame. For example, PROGRESS_ of 57.4
        // gives a fill of 0.574 and the label "PROGRESS 57 %", or the Cyrillic label when LANGUAGE
        // is 1.
        if (Time.frameCount % 10 == 0)
        {
            if (TAXI_SCHOOL_UI.activeInHierarchy)
            {
                TAXI_PROGRESS_FILL.fillAmount = PROGRESS_ / 100;

                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    TAXI_PROGRESS_TXT.text = "ПРОГРЕСС " + Mathf.Round(PROGRESS_) + " %";
                }
                else
                {
                    TAXI_PROGRESS_TXT.text = "PROGRESS " + Mathf.Round(PROGRESS_) + " %";
                }
            }
            if (MEDIC_SCHOOL_UI.activeInHierarchy)
            {
                MEDIC_PROGRESS_FILL.fillAmount = PROGRESS_ / 100;

                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    MEDIC_PROGRESS_TXT.text = "ПРОГРЕСС " + Mathf.Round(PROGRESS_) + " %";
                }
                else
                {
                    MEDIC_PROGRESS_TXT.text = "PROGRESS " + Mathf.Round(PROGRESS_) + " %";
                }
            }
            if (COP_SCHOOL_UI.activeInHierarchy)
            {
                COP_PROGRESS_FILL.fillAmount = PROGRESS_ / 100;

                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    COP_PROGRESS_TXT.text = "ПРОГРЕСС " + Mathf.Round(PROGRESS_) + " %";
                }
                else
                {
                    COP_PROGRESS_TXT.text = "PROGRESS " + Mathf.Round(PROGRESS_) + " %";
                }
            }
        }

        // Camera roll effect. The timer drops four times faster than real time, so a value of 2
        // lasts about half a second. While the camera's z angle is under 180 it rolls 5 degrees
        // per frame, and once the timer is below 0.01 the roll is reset to zero.
        if (GAME_MANAGER.DEVIL_TIMER > 0)
        {
            GAME_MANAGER.DEVIL_TIMER -= Time.deltaTime * 4;
            if (Camera.main.transform.rotation.eulerAngles.z < 180)
            {
                Camera.main.transform.Rotate(0, 0, 5, Space.Self);
            }

            if (GAME_MANAGER.DEVIL_TIMER < 0.01f)
            {
                GAME_MANAGER.DEVIL_TIMER = 0;
                Camera.main.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
        }

        PLAYER_EVENTS();

        // Every third frame, the time bar is updated and the penalty flash fades. Because
        // deltaTime is subtracted only on those frames, a 0.4 flash takes about 1.2 seconds to
        // clear.
        if (Time.frameCount % 3 == 0)
        {
            PROGRESS_TIME.GetComponent<Image>().fillAmount = REAL_TIME;

            if (FGX_power > 0)
            {
                FGX_power -= Time.deltaTime;

                FGX_.enabled = true;
                FGX_._Fade = FGX_power;

                if (FGX_power < 0.01f)
                {
                    FGX_power = 0;
                    FGX_.enabled = true;
                }
            }
        }

        // The live-run block only runs after the countdown reaches 4. Setting start_count to 99 on
        // completion stops the draining and the repeated completion checks.
        if (start_count == 4)
        {
            // Drain per second is TIME / 170. With TIME = 2, the full bar of 1 empties in 85
            // seconds.
            if (REAL_TIME > 0)
            {
                REAL_TIME -= Time.deltaTime / 170 * TIME;
            }

            // A penalty sets SHTRAF elsewhere. It is handled once here: a sound plays, deltaTime *
            // 5 is taken off the bar (about 0.083 at 60 fps), and the gray flash gets stronger.
            // The flag is then cleared so it counts only once.
            if (SHTRAF == true)
            {
                AudioSource.PlayClipAtPoint(SHTRAF_SND, Camera.main.transform.position);
                REAL_TIME -= Time.deltaTime * 5;
                PROGRESS_TIME.GetComponent<Image>().fillAmount = REAL_TIME;

                if (FGX_power < 1)
                {
                    FGX_power += 0.4f;
                    if (FGX_power > 1)
                    {
                        FGX_power = 1;
                    }
                }

                SHTRAF = false;
            }

            // Time ran out. Failure shows the fail panel, removes the car and clears the counters.
            // Returning early skips the completion checks and the control code below for this
            // frame.
            if (REAL_TIME <= 0 && FALIED == false && FINISH == false)
            {
                PROGRESS_UI.SetActive(false);

                FALIED_UI.SetActive(true);
                Destroy(PLAYER_);
                REAL_TIME = 0;
                PROGRESS_TIME.GetComponent<Image>().fillAmount = REAL_TIME;
                FALIED = true;
                NEED_CHECKPOINTS = 0;
                ALL_CHECKPOINTS_NEED = 0;
                return;
            }

            // Checkpoint level is done when the reached count equals the required count while time
            // is left. A level requiring 0 completes as soon as the countdown ends. The
            // COMPLETE_UI check keeps the save from running twice.
            if (SELECTED_TYPE == "CHECKPOINT")
            {
                CUR_TARGET.text = "" + NEED_CHECKPOINTS;
                ALL_TARGET.text = "" + ALL_CHECKPOINTS_NEED;
                if (ALL_CHECKPOINTS_NEED == NEED_CHECKPOINTS && REAL_TIME > 0 && COMPLETE_UI.activeInHierarchy == false)
                {
                    start_count = 99;
                    PROGRESS_UI.SetActive(false);

                    COMPLETE_UI.SetActive(true);
                    Destroy(PLAYER_);
                    // Saves this level as passed and unlocks the next level under a key with an
                    // underscore. For example, INDEX_ 5 writes SCHOOL_CHECKPOINT5 and
                    // SCHOOL_CHECKPOINT_6. Index 23 unlocks nothing further.
                    ES2.Save<int>(1, "SCHOOL_CHECKPOINT" + INDEX_);

                    if (INDEX_ != 23)
                    {
                        int NEXT_INDEX = INDEX_ + 1;
                        ES2.Save<int>(1, "SCHOOL_CHECKPOINT_" + NEXT_INDEX);
                    }
                    return;
                }
            }

            // Parking levels have no counter. They complete when FINISH is set elsewhere while
            // time remains.
            if (SELECTED_TYPE == "PARKING" && FINISH == true && REAL_TIME > 0 && COMPLETE_UI.activeInHierarchy == false)
            {
                start_count = 99;
                PROGRESS_UI.SetActive(false);

                COMPLETE_UI.SetActive(true);
                Destroy(PLAYER_);
                ES2.Save<int>(1, "SCHOOL_TRAFFIC" + INDEX_);

                if (INDEX_ != 23)
                {
                    int NEXT_INDEX = INDEX_ + 1;
                    ES2.Save<int>(1, "SCHOOL_TRAFFIC_" + NEXT_INDEX);
                }
                return;
            }

            if (SELECTED_TYPE == "ORIENTIR")
            {
                CUR_TARGET.text = "" + NEED_CHECKPOINTS;
                ALL_TARGET.text = "" + ALL_CHECKPOINTS_NEED;

                // A value of -1 asks for a new orientation target. A new index from 0 to 9 is
                // rolled and RND is called on the TIME_ADD component of every CHEKPOINT-tagged
                // box.
                if (INDEX_ORIENTIR == -1)
                {
                    INDEX_ORIENTIR = Random.Range(0, 10);

                    GameObject[] boxes_ = GameObject.FindGameObjectsWithTag("CHEKPOINT");

                    foreach (GameObject box in boxes_)
                    {
                        box.GetComponent<TIME_ADD>().RND();
                    }
                }

                if (ALL_CHECKPOINTS_NEED == NEED_CHECKPOINTS && REAL_TIME > 0 && COMPLETE_UI.activeInHierarchy == false)
                {
                    start_count = 99;

                    COMPLETE_UI.SetActive(true);
                    PROGRESS_UI.SetActive(false);
                    Destroy(PLAYER_);
                    ES2.Save<int>(1, "SCHOOL_ORIENT" + INDEX_);

                    if (INDEX_ != 23)
                    {
                        int NEXT_INDEX = INDEX_ + 1;
                        ES2.Save<int>(1, "SCHOOL_ORIENT_" + NEXT_INDEX);
                    }
                    return;
                }
            }
            // Guard levels use the same counter rule as checkpoint levels, but save under the
            // SCHOOL_REACT keys.
            if (SELECTED_TYPE == "GUARD")
            {
                CUR_TARGET.text = "" + NEED_CHECKPOINTS;
                ALL_TARGET.text = "" + ALL_CHECKPOINTS_NEED;

                if (ALL_CHECKPOINTS_NEED == NEED_CHECKPOINTS && REAL_TIME > 0 && COMPLETE_UI.activeInHierarchy == false)
                {
                    start_count = 99;

                    COMPLETE_UI.SetActive(true);
                    PROGRESS_UI.SetActive(false);
                    Destroy(PLAYER_);
                    ES2.Save<int>(1, "SCHOOL_REACT" + INDEX_);
                    if (INDEX_ != 23)
                    {
                        int NEXT_INDEX = INDEX_ + 1;
                        ES2.Save<int>(1, "SCHOOL_REACT_" + NEXT_INDEX);
                    }
                    return;
                }
            }
        }

        // The car stays locked during the countdown and after the level ends (start_count 99). It
        // can only be driven at stage 4. The nitro gauge shows full until then, overriding the
        // value PLAYER_EVENTS just set.
        if (PLAYER_ != null)
        {
            if (start_count != 4)
            {
                PLAYER_.GetComponent<RCC_CarControllerV3>().canControl = false;
                NOS_IMG.fillAmount = 1;
            }
            else
            {
                PLAYER_.GetComponent<RCC_CarControllerV3>().canControl = true;
            }
        }
    }

    /// <summary>
    /// Marks the current level as passed and unlocks the next one, using the same keys as normal
    /// completion for its type. It then spends one of today's skips, clears the restart counter and
    /// reloads the level-select scene.
    /// </summary>
    public void ACCEPT_SKIP()
    {
        if (SELECTED_TYPE == "GUARD")
        {
            ES2.Save<int>(1, "SCHOOL_REACT" + INDEX_);

            if (INDEX_ != 23)
            {
                int NEXT_INDEX = INDEX_ + 1;
                ES2.Save<int>(1, "SCHOOL_REACT_" + NEXT_INDEX);
            }
        }
        if (SELECTED_TYPE == "ORIENTIR")
        {
            ES2.Save<int>(1, "SCHOOL_ORIENT" + INDEX_);

            if (INDEX_ != 23)
            {
                int NEXT_INDEX = INDEX_ + 1;
                ES2.Save<int>(1, "SCHOOL_ORIENT_" + NEXT_INDEX);
            }
        }
        if (SELECTED_TYPE == "PARKING")
        {
            ES2.Save<int>(1, "SCHOOL_TRAFFIC" + INDEX_);

            if (INDEX_ != 23)
            {
                int NEXT_INDEX = INDEX_ + 1;
                ES2.Save<int>(1, "SCHOOL_TRAFFIC_" + NEXT_INDEX);
            }
        }
        if (SELECTED_TYPE == "CHECKPOINT")
        {
            ES2.Save<int>(1, "SCHOOL_CHECKPOINT" + INDEX_);

            if (INDEX_ != 23)
            {
                int NEXT_INDEX = INDEX_ + 1;
                ES2.Save<int>(1, "SCHOOL_CHECKPOINT_" + NEXT_INDEX);
            }
        }
        SKIP_UI.SetActive(false);
        ES2.Save<int>(ES2.Load<int>("SKIP_TODAY") - 1, "SKIP_TODAY");
        RESTORES = 0;
        StartCoroutine(SHOW_ADS());
    }

    /// <summary>
    /// Clears the level selection so scene 5 does not reopen it, waits one real second, then loads
    /// scene 5.
    /// </summary>
    IEnumerator SHOW_ADS_COMPLETE()
    {
        SELECTED_TYPE = "";
        RESTORE = false;
        SELECTED_LEVEL = 0;

        yield return new WaitForSecondsRealtime(1);

        Application.LoadLevel(5);
    }

    /// <summary>
    /// Shows the loading screen and waits one real second. The time scale is reset because a skip
    /// may be accepted from the frozen pause menu.
    /// </summary>
    IEnumerator SHOW_ADS()
    {
        LOADING_SCREEN.SetActive(true);
        yield return new WaitForSecondsRealtime(1);
        Time.timeScale = 1;
        Application.LoadLevel(5);
    }

    IEnumerator SHOW_ADS2()
    {
        yield return new WaitForSecondsRealtime(1);
    }

    /// <summary>
    /// Clears the level selection and restore flag before leaving. QUIT loads scene 0, while
    /// QUIT_TO_LEVELS below loads scene 5.
    /// </summary>
    public void QUIT()
    {
        SELECTED_TYPE = "";
        RESTORE = false;

        Application.LoadLevel(0);
    }

    public void QUIT_TO_LEVELS()
    {
        SELECTED_TYPE = "";
        RESTORE = false;

        Application.LoadLevel(5);
    }

    public void COMPLETE_CLOSE()
    {
        StartCoroutine(SHOW_ADS_COMPLETE());
    }

    /// <summary>
    /// Restarts the same level through scene 5. The static RESTORE flag and SELECTED_LEVEL carry
    /// the level index across the reload, and RESTORES counts restarts toward the skip offer.
    /// </summary>
    public void RESTART()
    {
        LOADING_SCREEN.SetActive(true);

        PAUSE_REAL_RESTART.SetActive(false);
        PAUSE_UI.SetActive(false);

        Time.timeScale = 1;

        RESTORES++;

        RESTORE = true;
        SELECTED_LEVEL = INDEX_;

        Application.LoadLevel(5);
    }

    /// <summary>
    /// Activates the level object at INDEX in the array matching TYPE. It copies that level's spawn
    /// position, yaw and time factor, sets the car limits for the mode, and shows the mode's
    /// tutorial the first time only. INDEX must be within the chosen array, and a TYPE that matches
    /// none of the four strings changes only INDEX_.
    /// </summary>
    public void SHOW_LEVEL(int INDEX, string TYPE)
    {
        INDEX_ = INDEX;

        if (TYPE == "PARKING")
        {
            TARGET_UI.SetActive(false);
            SELECTED_TYPE = "PARKING";
            NITRO_AVA.SetActive(false);
            PARKING_LEVELS[INDEX].SetActive(true);
            X_COORD = PARKING_LEVELS[INDEX].GetComponent<_LEVEL>().X;
            Z_COORD = PARKING_LEVELS[INDEX].GetComponent<_LEVEL>().Z;
            ROT_COORD = PARKING_LEVELS[INDEX].GetComponent<_LEVEL>().ROT;
            TIME = PARKING_LEVELS[INDEX].GetComponent<_LEVEL>().TIME;

            // Parking uses a lower speed cap of 70, nitro 100 and suspension 45000. The target
            // counter and nitro icon are hidden because completion comes from FINISH.
            GAME_MANAGER.PLAYER_MAXIMUM_SPEED = 70;
            GAME_MANAGER.PLAYER_MAXIMUM_NITRO = 100;
            GAME_MANAGER.PLAYER_CONTROL_SUSPENSION = 45000;

            if (ES2.Load<int>("TUTORIAL_8") == 0)
            {
                TUTORIAL.SetActive(true);
                ES2.Save<int>(1, "TUTORIAL_8");
            }
        }

        if (TYPE == "CHECKPOINT")
        {
            TARGET_UI.SetActive(true);
            NITRO_AVA.SetActive(true);

            SELECTED_TYPE = "CHECKPOINT";
            CHECKPOINT_LEVELS[INDEX].SetActive(true);
            X_COORD = CHECKPOINT_LEVELS[INDEX].GetComponent<_LEVEL>().X;
            Z_COORD = CHECKPOINT_LEVELS[INDEX].GetComponent<_LEVEL>().Z;
            ROT_COORD = CHECKPOINT_LEVELS[INDEX].GetComponent<_LEVEL>().ROT;
            TIME = CHECKPOINT_LEVELS[INDEX].GetComponent<_LEVEL>().TIME;
            ALL_CHECKPOINTS_NEED = CHECKPOINT_LEVELS[INDEX].GetComponent<_LEVEL>().NEED_LEVEL_FOR_CHECKPOINT;

            GAME_MANAGER.PLAYER_MAXIMUM_SPEED = 100;
            GAME_MANAGER.PLAYER_MAXIMUM_NITRO = 130;
            GAME_MANAGER.PLAYER_CONTROL_SUSPENSION = 30000;

            if (ES2.Load<int>("TUTORIAL_9") == 0)
            {
                TUTORIAL2.SetActive(true);
                ES2.Save<int>(1, "TUTORIAL_9");
            }
        }
        if (TYPE == "ORIENTIR")
        {
            // Orientation levels create their own copy of the nitro pickups at the prefab's
            // position. They also pick the first random target right away, which is the same work
            // Update does when INDEX_ORIENTIR is -1.
            GameObject NITROS = Instantiate(NITROS_PREFABS, NITROS_PREFABS.transform.position, NITROS_PREFABS.transform.rotation);
            TARGET_UI.SetActive(true);

            NITRO_AVA.SetActive(true);

            SELECTED_TYPE = "ORIENTIR";
            ORIENTIR_LEVELS[INDEX].SetActive(true);
            X_COORD = ORIENTIR_LEVELS[INDEX].GetComponent<_LEVEL>().X;
            Z_COORD = ORIENTIR_LEVELS[INDEX].GetComponent<_LEVEL>().Z;
            ROT_COORD = ORIENTIR_LEVELS[INDEX].GetComponent<_LEVEL>().ROT;
            TIME = ORIENTIR_LEVELS[INDEX].GetComponent<_LEVEL>().TIME;
            ALL_CHECKPOINTS_NEED = ORIENTIR_LEVELS[INDEX].GetComponent<_LEVEL>().NEED_LEVEL_FOR_CHECKPOINT;

            INDEX_ORIENTIR = Random.Range(0, 10);

            GameObject[] boxes = GameObject.FindGameObjectsWithTag("CHEKPOINT");

            foreach (GameObject box in boxes)
            {
                box.GetComponent<TIME_ADD>().RND();
            }

            GAME_MANAGER.PLAYER_MAXIMUM_SPEED = 100;
            GAME_MANAGER.PLAYER_MAXIMUM_NITRO = 140;
            GAME_MANAGER.PLAYER_CONTROL_SUSPENSION = 30000;

            if (ES2.Load<int>("TUTORIAL_10") == 0)
            {
                TUTORIAL3.SetActive(true);
                ES2.Save<int>(1, "TUTORIAL_10");
            }
        }
        if (TYPE == "GUARD")
        {
            TARGET_UI.SetActive(true);
            NITRO_AVA.SetActive(true);
            SELECTED_TYPE = "GUARD";
            GUARD_LEVELS[INDEX].SetActive(true);
            X_COORD = GUARD_LEVELS[INDEX].GetComponent<_LEVEL>().X;
            Z_COORD = GUARD_LEVELS[INDEX].GetComponent<_LEVEL>().Z;
            ROT_COORD = GUARD_LEVELS[INDEX].GetComponent<_LEVEL>().ROT;
            TIME = GUARD_LEVELS[INDEX].GetComponent<_LEVEL>().TIME;
            ALL_CHECKPOINTS_NEED = GUARD_LEVELS[INDEX].GetComponent<_LEVEL>().NEED_LEVEL_FOR_CHECKPOINT;

            GAME_MANAGER.PLAYER_MAXIMUM_SPEED = 100;
            GAME_MANAGER.PLAYER_MAXIMUM_NITRO = 140;
            GAME_MANAGER.PLAYER_CONTROL_SUSPENSION = 30000;

            if (ES2.Load<int>("TUTORIAL_11") == 0)
            {
                TUTORIAL4.SetActive(true);
                ES2.Save<int>(1, "TUTORIAL_11");
            }
        }
    }

    /// <summary>
    /// Spawns the school's car at the stored X and Z, at height 33, turned to ROT_COORD, so
    /// SHOW_LEVEL must run first. It registers the car with the RCC scene manager and camera.
    /// Schools 1, 2 and 3 use prefabs 0, 2 and 4 with traction help of 0.3, 0.4 and 0.5. Any other
    /// school spawns nothing, and the countdown then never starts.
    /// </summary>
    public void CREATE_CAR()
    {
        if (MENU_MANAGER.SELECT_SCHOOL_ == 1)
        {
            GameObject PLAYER = Instantiate(PLAYER_PREFAB[0], new Vector3(X_COORD, 33, Z_COORD), transform.rotation);
            PLAYER.transform.rotation = Quaternion.Euler(0, ROT_COORD, 0);
            PLAYER_ = PLAYER;
            RCC_SceneManager.Instance.activePlayerVehicle = PLAYER_.GetComponent<RCC_CarControllerV3>();
            RCC_CAMERA.GetComponent<RCC_Camera>().playerCar = PLAYER_.GetComponent<RCC_CarControllerV3>();
            PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength = 0.3f;
            PLAYER_.GetComponent<RCC_CarControllerV3>().brakeTorque = 20000;
        }
        if (MENU_MANAGER.SELECT_SCHOOL_ == 2)
        {
            GameObject PLAYER = Instantiate(PLAYER_PREFAB[2], new Vector3(X_COORD, 33, Z_COORD), transform.rotation);
            PLAYER.transform.rotation = Quaternion.Euler(0, ROT_COORD, 0);
            PLAYER_ = PLAYER;
            RCC_SceneManager.Instance.activePlayerVehicle = PLAYER_.GetComponent<RCC_CarControllerV3>();
            RCC_CAMERA.GetComponent<RCC_Camera>().playerCar = PLAYER_.GetComponent<RCC_CarControllerV3>();
            PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength = 0.4f;
            PLAYER_.GetComponent<RCC_CarControllerV3>().brakeTorque = 20000;
        }
        if (MENU_MANAGER.SELECT_SCHOOL_ == 3)
        {
            GameObject PLAYER = Instantiate(PLAYER_PREFAB[4], new Vector3(X_COORD, 33, Z_COORD), transform.rotation);
            PLAYER.transform.rotation = Quaternion.Euler(0, ROT_COORD, 0);
            PLAYER_ = PLAYER;
            RCC_SceneManager.Instance.activePlayerVehicle = PLAYER_.GetComponent<RCC_CarControllerV3>();
            RCC_CAMERA.GetComponent<RCC_Camera>().playerCar = PLAYER_.GetComponent<RCC_CarControllerV3>();
            PLAYER_.GetComponent<RCC_CarControllerV3>().tractionHelperStrength = 0.5f;
            PLAYER_.GetComponent<RCC_CarControllerV3>().brakeTorque = 20000;
        }
    }

    /// <summary>
    /// Closes the skip offer. If the game is frozen, it came from the pause menu, so that menu is
    /// shown again. Otherwise it came from the restart limit, and the counter is cleared so the
    /// countdown can continue.
    /// </summary>
    public void CANCEL_SKIP()
    {
        SKIP_UI.SetActive(false);

        if (Time.timeScale == 0)
        {
            PAUSE_UI.SetActive(true);
            return;
        }

        RESTORES = 0;
    }

    /// <summary>
    /// Called once per frame from Update. It handles the skip offer, the start-light countdown, the
    /// boost overlay, the nitro gauge, the audio fade-in and queued impact sounds.
    /// </summary>
    public void PLAYER_EVENTS()
    {
        // After three restarts, the skip offer appears if skips remain. With none left, the
        // counter resets so play continues.
        if (RESTORES == 3)
        {
            if (ES2.Load<int>("SKIP_TODAY") > 0)
            {
                SKIP_UI.SetActive(true);
            }
            else
            {
                RESTORES = 0;
            }
        }

        // The countdown needs a spawned car and must not be blocked by the restart limit. Each
        // full second adds a stage: stages 1 and 2 show the first and second lights with SIGNAL_1,
        // stage 3 shows the third light with SIGNAL_2 and starts the music, and stage 4 opens the
        // run.
        if (PLAYER_ != null && start_count != 4 && RESTORES < 3)
        {
            if (TUTORIAL.activeInHierarchy == false && TUTORIAL2.activeInHierarchy == false && TUTORIAL3.activeInHierarchy == false && TUTORIAL4.activeInHierarchy == false)
            {
                start_timer += Time.deltaTime;
            }

            if (start_timer > 0.15f)
            {
                START_OBJ.SetActive(true);
            }

            if (start_timer > 1.0f)
            {
                start_count += 1;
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
                if (start_count == 3)
                {
                    START_IMG.sprite = SPR_START3;
                    START_IMG2.sprite = SPR_START3;
                    START_IMG3.sprite = SPR_START3;
                    AudioSource.PlayClipAtPoint(SIGNAL_2, Camera.main.transform.position);
                    gameObject.GetComponent<AudioSource>().enabled = true;
                    gameObject.GetComponent<AudioSource>().volume = GAME_MANAGER.MUSIC_VOLUME;
                }
                if (start_count == 4)
                {
                    PROGRESS_UI.SetActive(true);
                    START_OBJ.SetActive(false);
                    return;
                }
            }
        }

        // Boost overlay. Its alpha fades at 1 per second and, while boost is active, also rises at
        // 3 per second, a net gain of about 2 per second. It hides itself once alpha falls below
        // 0.02.
        if (cam_fx_alpha2 > 0)
        {
            CAM_FX2.SetActive(true);
            cam_fx_alpha2 -= Time.deltaTime;
            CAM_FX2.GetComponent<SpriteRenderer>().color = new Color(0, 0.75f, 1f, cam_fx_alpha2);

            if (cam_fx_alpha2 < 0.02f)
            {
                cam_fx_alpha2 = 0;
                CAM_FX2.SetActive(false);
            }
        }

        if (RCC_CarControllerV3.BOOST_ == true && cam_fx_alpha2 < 1)
        {
            cam_fx_alpha2 += Time.deltaTime * 3;
        }

        NOS_IMG.fillAmount = RCC_CarControllerV3.NOS_;

        if (RCC_CarControllerV3.NOS_ > 0.99f)
        {
            NOS_FULL_IMG.SetActive(true);
        }
        else
        {
            NOS_FULL_IMG.SetActive(false);
        }

        // Raises the listener volume by a third per second until it reaches the saved main volume.
        // For example, 0.9 is reached in 2.7 seconds.
        if (AUDIOLISTENER_volume < MAIN_VOLUME)
        {
            AUDIOLISTENER_volume += Time.deltaTime / 3;
            AudioListener.volume = AUDIOLISTENER_volume;
        }

        // Plays one impact sound queued by GAME_MANAGER.HIT_SND. Codes 1 to 7 and 9 pick the clip.
        // Random.Range(0, 2) returns 0 or 1, so each clip array needs at least two entries. Any
        // code is cleared afterwards, including ones with no sound.
        if (GAME_MANAGER.HIT_SND > 0)
        {
            if (GAME_MANAGER.HIT_SND == 1)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(FENCE_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 2)
            {
                AudioSource.PlayClipAtPoint(METAL_1, Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 3)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(TRASH_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 4)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(LIGHT_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 5)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(STRAW_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 6)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(BARREL_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 7)
            {
                HIT_RND = Random.Range(0, 2);
                AudioSource.PlayClipAtPoint(BOX_[HIT_RND], Camera.main.transform.position);
            }
            if (GAME_MANAGER.HIT_SND == 9)
            {
                AudioSource.PlayClipAtPoint(HYDRANT_SND, Camera.main.transform.position);
            }
            GAME_MANAGER.HIT_SND = 0;
        }
    }
}
