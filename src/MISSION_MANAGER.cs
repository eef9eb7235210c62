/*
 * Runs one active mission from start to payout. START_MISSION spawns the prefab chosen by
 * MISSION_TRIGGER's static index and resets progress. Update then turns seconds queued in the
 * static ADD_PROGRESS into progress-bar fill until the bar is nearly full, which shows the
 * completion panel and removes every object tagged "MISSION_". CLOSE_FINISH saves the mission as
 * done, pays the reward, adds XP and asks GAME_MANAGER to refresh missions and icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MISSION_MANAGER : MonoBehaviour
{

    /// <summary>
    /// Seconds of progress still to be applied, added to from outside this class and drained in
    /// Update.
    /// </summary>
    public static float ADD_PROGRESS;
    float PROGRESS;

    public GameObject[] MISSION_PREFAB;

    public GameObject MISSION_UI;
    public GameObject MISSION_COMPLETE_UI;
    public Image PROGRESS_UI;
    public Text MONEY_;
    public GameObject POINTS3D_FARM, POINTS3D_CITY;

    int PLAYER_MONEY;
    float PLAYER_XP;

    public void START_MISSION()
    {
        // Spawns at the prefab's own stored position and rotation, so its placement is set on the
        // prefab itself.
        var INST = Instantiate(MISSION_PREFAB[MISSION_TRIGGER._INDEX], MISSION_PREFAB[MISSION_TRIGGER._INDEX].transform.position, MISSION_PREFAB[MISSION_TRIGGER._INDEX].transform.rotation);
        MISSION_UI.SetActive(true);

        PROGRESS_UI.fillAmount = 0;
        PROGRESS = 0;
        ADD_PROGRESS = 0;

        PLAYER_MONEY = 0;
        PLAYER_XP = 0;

        POINTS3D_FARM.SetActive(false);
        POINTS3D_CITY.SetActive(false);
    }

    void Update()
    {

        if (!GAME_MANAGER.IN_MISSION) { return; }

        // Progress moves one second per second only while ADD_PROGRESS is positive; for example,
        // adding 0.25 moves the bar about a quarter of the way.
        if (ADD_PROGRESS > 0)
        {
            if (ADD_PROGRESS > 0)
            {
                ADD_PROGRESS -= Time.deltaTime;
                PROGRESS += Time.deltaTime;
            }

            PROGRESS_UI.fillAmount = PROGRESS;
        }

        // The panel check makes this block run once rather than on every frame after completion.
        if (PROGRESS > 0.99f & !MISSION_COMPLETE_UI.activeInHierarchy)
        {
            MISSION_COMPLETE_UI.SetActive(true);
            GAME_MANAGER.IN_MISSION_POINT = true;
            GameObject[] MISSIONS = GameObject.FindGameObjectsWithTag("MISSION_");
            foreach (GameObject MISSION in MISSIONS)
            {
                Destroy(MISSION);
            }
            MONEY_.text = "+ " + MISSION_TRIGGER._MONEY;
        }

    }


    public void CLOSE_FINISH()
    {
        // Save Mission Complete
        ES2.Save(1, "MISSION_" + MISSION_TRIGGER._INDEX);


        // Add Mission Money
        GAME_MANAGER.IN_MISSION = false;
        GAME_MANAGER.PLAYER_MONEY += MISSION_TRIGGER._MONEY;
        ES2.Save(GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");

        // Add XP
        PLAYER_XP = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
        PLAYER_XP = PLAYER_XP + 0.5f;
        ES2.Save(PLAYER_XP, "PLAYER_LEVEL_PROGRESS");
        GAME_MANAGER.SHOW_XP = true;



        GAME_MANAGER.IN_MISSION_POINT = false;
        MISSION_COMPLETE_UI.SetActive(false);
        MISSION_UI.SetActive(false);

        // These calls need GAME_MANAGER on this same GameObject.
        gameObject.GetComponent<GAME_MANAGER>().CHECK_MISSIONS();

        gameObject.GetComponent<GAME_MANAGER>().HIDE_3D_ICONS();
        gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS();

    }

}
