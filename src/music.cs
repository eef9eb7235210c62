/*
 * Plays radio stations as playlists of clips. Each Clips holds one station's clips and hands out
 * the next one, either in order or at random. Selecting a station sets the song label, points
 * selClips at that station's list and starts a clip at volume 0. Every 20 frames LateUpdate fades
 * the clip in toward VOLUME and moves to the next clip near the end of the current one. Enabling
 * the component picks a random station and sets the static MyMusic. Disabling it shows a
 * press-play prompt chosen by MENU_MANAGER.LANGUAGE.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

[System.Serializable]
public class Clips {
    /// <summary>
    /// Index starts at 0 and is advanced before use, so in order mode the first clip returned is
    /// clips[1] when there are at least two.
    /// </summary>
    private int index;
    public AudioClip[] clips;
    public AudioClip GetClip(bool random) {
        // In order mode this steps forward and wraps to 0 after the last clip. With 3 clips and index
        // at 2 the next index is 0. An empty array fails on the index.
        index = random ? Random.Range(0, clips.Length) : index < clips.Length - 1 ? index + 1 : 0;
        return clips[index];
    }
}
public class music : MonoBehaviour {

    public static music MyMusic;
    public AudioSource audio1;
    /// <summary>
    /// This is the fade-in target. It stays 0 until OnEnable or CHANGE_VOLUME loads
    /// GAME_MANAGER.RADIO_VOLUME.
    /// </summary>
    float VOLUME = 0;
    private bool selFirstAS = true;
	public float fadingMusic = 2f;
	public bool randomClips = true;
	Clips selClips;
    public enum EStyleMusic {
        DNB,
        ELECTRO,
        ROCK
    }
    public Clips DNB_MUSIC;
    public Clips ELECTRO_MUSIC;
    public Clips ROCK_MUSIC;
    public Text SONG_NAME;
    [SerializeField]
    private EStyleMusic _styleMusic;
    /// <summary>
    /// Setting a new style starts that style's station at once; setting the current value does
    /// nothing.
    /// </summary>
    public EStyleMusic styleMusic {
        get {
            return _styleMusic;
        }
        set {
            if (_styleMusic == value) return;
            _styleMusic = value;
            switch (_styleMusic) {
                case EStyleMusic.DNB:
                    playDNBMusics();
                    break;

                case EStyleMusic.ELECTRO:
                    playELECTROMusics();
                    break;
                case EStyleMusic.ROCK:
                    playROCKMusics();
                    break;
            }
        }
    }

    /// <summary>
    /// LANGUAGE 0 gives the English prompt, and any other value gives the Russian one.
    /// </summary>
    void OnDisable()
    {
        if(SONG_NAME != null)
        {
            if (MENU_MANAGER.LANGUAGE == 0)
            {
                SONG_NAME.text = "PRESS PLAY BUTTON";
            }
            else
            {
                SONG_NAME.text = "НАЖМИТЕ PLAY";
            }
        }
    }

    /// <summary>
    /// The flag is flipped before the source is chosen, and LateUpdate reads the same flag. The new
    /// clip starts silent and LateUpdate raises its volume.
    /// </summary>
    void playMusic() {
        selFirstAS = !selFirstAS;
        AudioSource selAS = selFirstAS ? audio1 : audio1;
        selAS.clip = selClips.GetClip(randomClips);
        selAS.volume = 0;
        selAS.Play();
    }

    void playDNBMusics() {
        SONG_NAME.text = "SUNRISE RADIO";
        selClips = DNB_MUSIC;
        playMusic();
    }

    void playELECTROMusics() {
        SONG_NAME.text = "FUN RADIO";
        selClips = ELECTRO_MUSIC;
        playMusic();

    }

    void playROCKMusics() {

        SONG_NAME.text = "DRIVE RADIO";
        selClips = ROCK_MUSIC;
        playMusic();
    }

    /// <summary>
    /// Starts another clip from the current station's list.
    /// </summary>
    public void nextClip() {
        playMusic();
    }


    public void STATION_1()
    {
        playDNBMusics();
    }
    public void STATION_2()
    {
        playELECTROMusics();
    }
    public void STATION_3()
    {
        playROCKMusics();
    }
    void LateUpdate() {
        // Once every 20 frames, the next clip starts when the current one is within fadingMusic
        // seconds of its end. It also starts when reading the current clip throws.
        if (Time.frameCount % 20 == 0) {
            AudioSource selAS = selFirstAS ? audio1 : audio1;
            try {
                if (selAS.clip.length - selAS.time <= fadingMusic) {

                    playMusic();

                    selAS = selFirstAS ? audio1 : audio1;

                }
            } catch {
                playMusic();

                selAS = selFirstAS ? audio1 : audio1;

            }
            AudioSource notSel = selFirstAS ? audio1 : audio1;
            
            // The other source is set first, as the radio has one source and its fade-in must win.
            // It fades in over fadingMusic seconds up to the radio volume. With fadingMusic 2, time
            // 1 and VOLUME 0.6 the volume is 0.3.
            notSel.volume = VOLUME - 0.25f;
            selAS.volume = Mathf.Clamp01(selAS.time / fadingMusic) * VOLUME;

        }
    }

    /// <summary>
    /// Brings the fade target and this object's AudioSource into line with
    /// GAME_MANAGER.RADIO_VOLUME.
    /// </summary>
    public void CHANGE_VOLUME()
    {
        VOLUME = GAME_MANAGER.RADIO_VOLUME;
        gameObject.GetComponent<AudioSource>().volume = GAME_MANAGER.RADIO_VOLUME;
    }

    void OnEnable()
    {
      
        // Random.Range with int arguments excludes the maximum, so station is only ever 0, 1 or 2.
        int station =  Random.Range(0, 3);

        // Each branch loads the saved radio volume as the fade target and sets MyMusic before the
        // station starts.
        if(station == 0)
        {
          
            SONG_NAME.text = "SUNRISE RADIO";
            VOLUME = GAME_MANAGER.RADIO_VOLUME;
            music.MyMusic = this;

            playDNBMusics();
        }

        if (station == 1)
        {
            SONG_NAME.text = "FUN RADIO";
            VOLUME = GAME_MANAGER.RADIO_VOLUME;
            music.MyMusic = this;
            playELECTROMusics();
        }
        if (station == 2 || station == 3)
        {
            SONG_NAME.text = "DRIVE RADIO";
            VOLUME = GAME_MANAGER.RADIO_VOLUME;
            music.MyMusic = this;
            playROCKMusics();
        }
    }
}
