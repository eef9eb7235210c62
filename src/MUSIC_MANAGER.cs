/*
 * Drives the radio's on-screen controls and forwards them to the music component and AudioSource
 * on the same object. Play and stop swap the icon sprite and the visible button, enable or disable
 * both components, and start or stop playback. Next and previous step a local station counter and
 * call the matching music station method. The stop button being active serves as the playing flag.
 * Volume is shared through GAME_MANAGER.RADIO_VOLUME, and the slider value is saved through ES2
 * under RADIO_VOLUME.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSIC_MANAGER : MonoBehaviour
{
    public AudioClip CLICK;
    public AudioClip CLICK2;
    public GameObject XP_OBJ;
    public Image RADIO_ICON;
    public Sprite ICON_OFF;
    public Sprite ICON_ON;
    public GameObject RADIO_OBJ;
    public Slider VOLUME_SLIDER;
    public GameObject PLAY_BUTTON;
    public GameObject STOP_BUTTON;
    int STATION = 0;
    /// <summary>
    /// Starts in the playing state: the slider takes the stored volume, and enabling the music
    /// component runs its OnEnable, which picks a station, before the AudioSource plays at that
    /// volume.
    /// </summary>
    void Start()
    {
        RADIO_ICON.sprite = ICON_OFF;
        VOLUME_SLIDER.value = GAME_MANAGER.RADIO_VOLUME;
        gameObject.GetComponent<AudioSource>().enabled = false;
        RADIO_ICON.sprite = ICON_ON;
        PLAY_BUTTON.SetActive(false);
        STOP_BUTTON.SetActive(true);

        gameObject.GetComponent<music>().enabled = true;
        gameObject.GetComponent<AudioSource>().enabled = true;
        gameObject.GetComponent<AudioSource>().volume = GAME_MANAGER.RADIO_VOLUME;
        gameObject.GetComponent<AudioSource>().Play();
    }

    public void PLAY_()
    {
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
        RADIO_ICON.sprite = ICON_ON;
        PLAY_BUTTON.SetActive(false);
        STOP_BUTTON.SetActive(true);
        
        gameObject.GetComponent<music>().enabled = true;
        gameObject.GetComponent<AudioSource>().enabled = true;
        gameObject.GetComponent<AudioSource>().volume = GAME_MANAGER.RADIO_VOLUME;
        gameObject.GetComponent<AudioSource>().Play();

    }

    public void STOP_()
    {
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
        RADIO_ICON.sprite = ICON_OFF;
        PLAY_BUTTON.SetActive(true);
        STOP_BUTTON.SetActive(false);
        gameObject.GetComponent<music>().enabled = false;
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.GetComponent<AudioSource>().Stop();
    }

    public void NEXT_()
    {
        // Station changes apply only while the stop button shows, that is while the radio is
        // playing.
        if(STOP_BUTTON.activeInHierarchy)
        {
            AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
            STATION++;
            // STATION cycles through 0, 1 and 2; from 2 a step forward wraps to 0, which calls
            // STATION_1.
            if(STATION > 2)
            {
                STATION = 0;
            }
            if (STATION == 0)
            {
                gameObject.GetComponent<music>().STATION_1();
            }
            if (STATION == 1)
            {
                gameObject.GetComponent<music>().STATION_2();
            }
            if (STATION == 2)
            {
                gameObject.GetComponent<music>().STATION_3();
            }
        }
    }

    public void PREV_()
    {
        if (STOP_BUTTON.activeInHierarchy)
        {
            AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
            STATION--;
            // From 0 a step back wraps to 2, which calls STATION_3.
            if (STATION < 0)
            {
                STATION = 2;
            }
            if (STATION == 0)
            {
                gameObject.GetComponent<music>().STATION_1();
            }
            if (STATION == 1)
            {
                gameObject.GetComponent<music>().STATION_2();
            }
            if (STATION == 2)
            {
                gameObject.GetComponent<music>().STATION_3();
            }
        }
    }

    public void OPEN_RADIO_()
    {
        AudioSource.PlayClipAtPoint(CLICK2, Camera.main.transform.position);
        XP_OBJ.SetActive(false);
        RADIO_OBJ.SetActive(true);
    }

    public void CLOSE_RADIO_()
    {
        AudioSource.PlayClipAtPoint(CLICK2, Camera.main.transform.position);
        RADIO_OBJ.SetActive(false);
    }

    public void CHANGE_VOLUME()
    {
        // While the game is paused (timeScale 0) the slider snaps back to the stored volume, so
        // only unpaused changes are saved; either way the AudioSource follows the slider.
        if (Time.timeScale > 0f)
        {
            ES2.Save(VOLUME_SLIDER.value, "RADIO_VOLUME");
            GAME_MANAGER.RADIO_VOLUME = ES2.Load<float>("RADIO_VOLUME");
        }
        else
        {
            VOLUME_SLIDER.value = GAME_MANAGER.RADIO_VOLUME;
        }
        gameObject.GetComponent<AudioSource>().volume = VOLUME_SLIDER.value;
    }
}
