/*
 * Shows a tuning item in one of three states read from ES2 save data. It is locked (LOCK shown,
 * button off) unless the key CAR plus INDEX + 1 loads 1. It is white and unclickable when the
 * saved part value for the spawned car equals INDEX2, and greyed but clickable otherwise. Start
 * runs the check on load. START resets the greyed, disabled look and reruns Start so the item can
 * be refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TUNING_ITEM_CHECK : MonoBehaviour 
{
    public Text TXT;
    public Image IMG;
    public Button BUTTON;
    public GameObject LOCK;

    public bool IS_BACK;
    public bool IS_FRONT;
    public bool IS_MIDDLE;
    public bool IS_WHEELS;
    /// <summary>
    /// INDEX picks the car key for the lock check; INDEX2 is the part value compared with the saved
    /// one.
    /// </summary>
    public int INDEX;
    public int INDEX2;
    private string CAR_KEY;
    private int CAR_NUM;
    private int SPAWN_CAR_NUM;
    private string PART_KEY;

    public void START()
    {
        TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
        IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
        BUTTON.interactable = false;
        CAR_NUM = 0;
        CAR_KEY = string.Empty;
        SPAWN_CAR_NUM = 0;
        PART_KEY = string.Empty;
        Start();
    }

    void Start() 
    {
        CAR_NUM = 0;
        CAR_KEY = string.Empty;
        SPAWN_CAR_NUM = 0;
        PART_KEY = string.Empty;
        TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
        IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
        // Keys are one-based, so INDEX 2 gives CAR3.
        CAR_NUM = INDEX + 1;
        CAR_KEY = "CAR" + CAR_NUM;
        if (ES2.Load<int>(CAR_KEY) == 1)
        {
            if(LOCK != null){LOCK.SetActive(false);}
            // Each set flag writes TUNING_MENU.ITEM_NAME, so with several flags set, the last one
            // in the order BACK, FRONT, MIDDLE, WHEELS is kept.
            if(IS_BACK)
            {
                TUNING_MENU.ITEM_NAME = "BACK";
                // The part key uses the spawned car, not INDEX: SPAWN_CAR_ 0 with IS_BACK gives
                // CAR1_BACK.
                SPAWN_CAR_NUM = MENU_MANAGER.SPAWN_CAR_ + 1;
                PART_KEY = "CAR" + SPAWN_CAR_NUM + "_BACK";
                // A match means this part is the saved one, so it is drawn at full white and its
                // button is turned off.
                if (ES2.Load<int>(PART_KEY) == INDEX2)
                {
                    BUTTON.interactable = false;   
                    TXT.color = new Color(1,1,1,1);
                    IMG.color = new Color(1,1,1,1);
                }
                else
                {
                    TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    BUTTON.interactable = true;
                }
            }
            if(IS_FRONT)
            {
                TUNING_MENU.ITEM_NAME = "FRONT";
                SPAWN_CAR_NUM = MENU_MANAGER.SPAWN_CAR_ + 1;
                PART_KEY = "CAR" + SPAWN_CAR_NUM + "_FRONT";
                if (ES2.Load<int>(PART_KEY) == INDEX2)
                {
                    BUTTON.interactable = false;   
                    TXT.color = new Color(1,1,1,1);
                    IMG.color = new Color(1,1,1,1);
                }
                else
                {
                    TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    BUTTON.interactable = true;
                }
            }
            if(IS_MIDDLE)
            {
                TUNING_MENU.ITEM_NAME = "MIDDLE";
                SPAWN_CAR_NUM = MENU_MANAGER.SPAWN_CAR_ + 1;
                PART_KEY = "CAR" + SPAWN_CAR_NUM + "_MIDDLE";
                if (ES2.Load<int>(PART_KEY) == INDEX2)
                {
                    BUTTON.interactable = false;   
                    TXT.color = new Color(1,1,1,1);
                    IMG.color = new Color(1,1,1,1);
                }
                else
                {
                    TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    BUTTON.interactable = true;
                }
            }
            if(IS_WHEELS)
            {
                TUNING_MENU.ITEM_NAME = "WHEELS";
                SPAWN_CAR_NUM = MENU_MANAGER.SPAWN_CAR_ + 1;
                PART_KEY = "CAR" + SPAWN_CAR_NUM + "_WHEELS";
                if (ES2.Load<int>(PART_KEY) == INDEX2)
                {
                    BUTTON.interactable = false;   
                    TXT.color = new Color(1,1,1,1);
                    IMG.color = new Color(1,1,1,1);
                }
                else
                {
                    TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
                    BUTTON.interactable = true;
                }
            }
        } else {if(LOCK != null){LOCK.SetActive(true);}  BUTTON.interactable = false;}
    }
}
