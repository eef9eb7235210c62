/*
 * A race-selection menu entry. When it is enabled it reads the saved result for its INDEX through
 * ES2, shows WIN_IMG with place text or NON_IMG, and counts itself into RACE_MENU's totals before
 * setting UPD_INFO. START_RACE copies the race type, location and INDEX into GAME_MANAGER and
 * MENU_MANAGER statics. It then shows the loading screen with a localized location name and loads
 * scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RACE_ : MonoBehaviour
{
    public Text LOADING_LOCATION;
    public GameObject LOADING_CANVAS;

    public int INDEX;

    public bool FARM;
    public bool CITY;
    public bool _TRAFFIC_RACE;

    public Sprite WIN_IMG;
    public Sprite NON_IMG;

    public Text PLACE_TXT;

    public GameObject COMPLETE_;

    public AudioClip CLICK_SND;

    void OnEnable()
    {
        if (_TRAFFIC_RACE == true)
        {
            // A traffic race counts as won only when the saved value is exactly 1, so its place
            // text is always first place.
            if (ES2.Load<int>("RACE_TRAFFIC" + INDEX) == 1)
            {
                gameObject.GetComponent<Image>().sprite = WIN_IMG;
                COMPLETE_.SetActive(true);
                PLACE_TXT.text = "1 место";
                RACE_MENU.RACE_COMPLETE++;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = NON_IMG;
                COMPLETE_.SetActive(false);
            }
        }
        else
        {
            // Regular races save the finishing place, with 0 meaning not finished; a saved 3, for
            // example, displays as "3 место".
            if (ES2.Load<int>("RACE_" + INDEX) != 0)
            {
                gameObject.GetComponent<Image>().sprite = WIN_IMG;
                COMPLETE_.SetActive(true);
                PLACE_TXT.text = ES2.Load<int>("RACE_" + INDEX) + " место";
                RACE_MENU.RACE_COMPLETE++;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = NON_IMG;
                COMPLETE_.SetActive(false);
            }
        }
        // Every entry adds to the total whether or not it is complete; this code never lowers
        // either counter, so each re-enable counts again.
        RACE_MENU.RACE_ALL++;
        RACE_MENU.UPD_INFO = true;
    }

    public void START_RACE()
    {
        AudioSource.PlayClipAtPoint(CLICK_SND, Camera.main.transform.position, 1);
        if(_TRAFFIC_RACE == true)
        {
            GAME_MANAGER.RACE_TYPE = true;
        }
        else
        {
            GAME_MANAGER.RACE_TYPE = false;
        }

        if (CITY == true)
        {
            MENU_MANAGER.LOADING_LEVEL = 1;
        }
        else
        {
            MENU_MANAGER.LOADING_LEVEL = 0;
        }

        GAME_MANAGER.NEED_INDEX = INDEX;
        GAME_MANAGER.START_RACE_FROM_MENU = true;
        LOADING_CANVAS.SetActive(true);
        // LANGUAGE 0 selects the English names and any other value the Russian ones;
        // LOADING_LEVEL, set just above from CITY, selects the location.
        if (MENU_MANAGER.LANGUAGE == 0)
        {
            if (MENU_MANAGER.LOADING_LEVEL == 0)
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
            if (MENU_MANAGER.LOADING_LEVEL == 0)
            {
                LOADING_LOCATION.text = "Зеленые долины";
            }
            else
            {
                LOADING_LOCATION.text = "Санрайз таун";
            }
        }
        // Build index 1 is loaded for both locations; the choice of location is carried only by
        // MENU_MANAGER.LOADING_LEVEL.
        Application.LoadLevel(1);
    }
}
