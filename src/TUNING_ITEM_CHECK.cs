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
    public int INDEX;
    public int INDEX2;
    private string STR;
    private int INT;
    private int INT2;
    private string STR_1;

    /// <summary>
    /// Public entry point that greys the item and disables its button, then runs the same check as
    /// Start again.
    /// </summary>
    public void START()
    {
        TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
        IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
        BUTTON.interactable = false;
        INT = 0;
        STR = string.Empty;
        INT2 = 0;
        STR_1 = string.Empty;
        Start();
    }

    void Start() 
    {
        INT = 0;
        STR = string.Empty;
        INT2 = 0;
        STR_1 = string.Empty;
        TXT.color = new Color(0.5f,0.5f,0.5f,0.4f);
        IMG.color = new Color(0.5f,0.5f,0.5f,0.4f);
        // Ownership is stored under keys counted from 1, so INDEX 0 reads "CAR1".
        INT = INDEX + 1;
        STR = "CAR" + INT;
        // A car counts as owned only when its saved value is exactly 1; any other value shows the
        // lock and disables the button.
        if (ES2.Load<int>(STR) == 1)
        {
            if(LOCK != null){LOCK.SetActive(false);}
            // The flags are checked one after another, so if several are set the last one sets
            // ITEM_NAME and the final look of the item.
            if(IS_BACK)
            {
                TUNING_MENU.ITEM_NAME = "BACK";
                // Fitted parts are read for the spawned car, not for INDEX; SPAWN_CAR_ 0 reads
                // keys like "CAR1_BACK".
                INT2 = MENU_MANAGER.SPAWN_CAR_ + 1;
                STR_1 = "CAR" + INT2 + "_BACK";
                // The part that is already fitted is shown bright with its button disabled. Other
                // parts stay grey and can be clicked.
                if (ES2.Load<int>(STR_1) == INDEX2)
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
                INT2 = MENU_MANAGER.SPAWN_CAR_ + 1;
                STR_1 = "CAR" + INT2 + "_FRONT";
                if (ES2.Load<int>(STR_1) == INDEX2)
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
                INT2 = MENU_MANAGER.SPAWN_CAR_ + 1;
                STR_1 = "CAR" + INT2 + "_MIDDLE";
                if (ES2.Load<int>(STR_1) == INDEX2)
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
                INT2 = MENU_MANAGER.SPAWN_CAR_ + 1;
                STR_1 = "CAR" + INT2 + "_WHEELS";
                if (ES2.Load<int>(STR_1) == INDEX2)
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
