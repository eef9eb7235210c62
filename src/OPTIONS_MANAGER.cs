/*
 * Drives an options panel in a Unity UI: each button or scrollbar handler writes one setting under
 * a string key with ES2.Save, and most then call CHECK_ALL, which reads every key back with
 * ES2.Load and redraws the whole panel from storage. Storage is the single source of truth, so a
 * handler must save before it calls CHECK_ALL or the panel shows the old choice. Some handlers
 * also apply their setting at once (vSync, anisotropic filtering, screen resolution, camera bloom
 * components), while CHECK_ALL itself applies the texture quality level and the audio volumes.
 * OnEnable opens the display tab and runs CHECK_ALL each time the panel is shown, and four tab
 * handlers switch which category object is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most choice groups follow one rule: the button for the stored value gets SELECT_ON_BUTTON and is
/// made non-interactable so it can't be picked again, and every other button in the group gets
/// SELECT_OFF_BUTTON and stays clickable.
/// </summary>
public class OPTIONS_MANAGER : MonoBehaviour {

	// Import menu manager with music variables
	public GameObject MENU_MANAGER;

	// Import cameras with bloom effect
	public GameObject[] ALL_CAM;

	// Import parent categories for activation
	public GameObject DISPLAY_CATEGORY;
	/// <summary>
	/// Together with DISPLAY_CATEGORY above, exactly one of these four objects is active at a time,
	/// because OnEnable and each OPEN_ handler set all four in one go.
	/// </summary>
	public GameObject CONTROL_CATEGORY;
	public GameObject AUDIO_CATEGORY;
	public GameObject GAME_CATEGORY;

	// Import sprite for ON state
	public Sprite ON_BUTTON;

	// Import sprite for OFF state
	public Sprite OFF_BUTTON;


	// Import display category control button for disable/enable sprites
	public GameObject DISPLAY_BUTTON;
	
	// Import control category control button for disable/enable sprites
	public GameObject CONTROL_BUTTON;
	
	// Import audio category control button for disable/enable sprites
	public GameObject AUDIO_BUTTON;
	
	// Import game category control button for disable/enable sprites
	public GameObject GAME_BUTTON;


	// Import click sound
	public AudioClip CLICK;

	// Import apply sound
	public AudioClip APPLY;
	

	// Import sprite for SELECT ON state
	public Sprite SELECT_ON_BUTTON;

	// Import sprite for SELECT OFF state
	public Sprite SELECT_OFF_BUTTON;


	// Import texture quality control button for disable/enable sprites
	public GameObject TEXTURE_LOW;
	/// <summary>
	/// These four map to stored TEXTURES values 0 to 3 in LOW, NORM, HIGH, MAX order, and CHECK_ALL
	/// passes the same number to QualitySettings.SetQualityLevel, so the project's quality levels
	/// must line up with that index.
	/// </summary>
	public GameObject TEXTURE_NORM;
	public GameObject TEXTURE_HIGH;
	public GameObject TEXTURE_MAX;
	

	// Import rendering resolution control button for disable/enable sprites
	public GameObject RENDER_LOW;
	/// <summary>
	/// Selected by the float stored under RESOLUTION, which CHECK_ALL compares exactly against 0.5,
	/// 0.6, 0.7, 0.8, 0.9 and 1.0; the setters only ever store 0.5, 0.6, 0.8 or 1.0.
	/// </summary>
	public GameObject RENDER_NORM;
	public GameObject RENDER_HIGH;
	public GameObject RENDER_MAX;
	
	
	// Import image effects  control button for disable/enable sprites
	public GameObject VIEW_LOW;
	/// <summary>
	/// Driven by the VIEW_DISTANCE key with values 0 to 3, whereas the DIST_ buttons further down
	/// use the separate VIEW key.
	/// </summary>
	public GameObject VIEW_NORM;
	public GameObject VIEW_HIGH;
	public GameObject VIEW_MAX;
	

	// Import water quality control button for disable/enable sprites
	public GameObject WATER_LOW;
	/// <summary>
	/// Stored under WATER_QUALITY as 0 to 3, from LOW to MAX.
	/// </summary>
	public GameObject WATER_NORM;
	public GameObject WATER_HIGH;
	public GameObject WATER_MAX;

	
	// Import terrain quality control button for disable/enable sprites
	public GameObject LANDSCAPE_LOW;
	/// <summary>
	/// Stored under TERRAIN as 0 to 3, from LOW to MAX.
	/// </summary>
	public GameObject LANDSCAPE_NORM;
	public GameObject LANDSCAPE_HIGH;
	public GameObject LANDSCAPE_MAX;
	
	
	
	// Import anisotropic filter control button for disable/enable sprites
	public GameObject FILTER_OFF;
	/// <summary>
	/// FILTER 0 selects FILTER_OFF and 1 selects FILTER_ON; the same 0 = off, 1 = on layout holds
	/// for SHADOW, BLOOMFX, SKIDMARK, VIBRO, RAIN and VSYNC.
	/// </summary>
	public GameObject FILTER_ON;
	
	
	// Import shadows control button for disable/enable sprites
	public GameObject SHADOW_OFF;
	public GameObject SHADOW_ON;
	
	
	// Import bloom & flares effect control button for disable/enable sprites
	public GameObject BLOOMFX_OFF;
	/// <summary>
	/// Besides the stored flag, SET_BLOOM_ON and SET_BLOOM_OFF switch the FxPro component on every
	/// camera in ALL_CAM.
	/// </summary>
	public GameObject BLOOMFX_ON;
	
	
	// Import skidmarks  control button for disable/enable sprites
	public GameObject SKIDMARKS_OFF;
	public GameObject SKIDMARKS_ON;


	// Import arrow control button for disable/enable sprites
	public GameObject SET_ARROW;

	// Import rul control button for disable/enable sprites
	public GameObject SET_RUL;

	// Import tilt control button for disable/enable sprites
	public GameObject SET_TILT;


	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar CONTROL_SENS;

	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar TILT_SENS;

	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar RUL_SIZE;


	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar MAIN_VOLUME;

	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar MUSIC_VOLUME;

	// Import izoline object for set value from preferences to OPTIONS_MANAGER UI
	public Scrollbar RADIO_VOLUME;



	// Import track 1 music for sprites enable
	public GameObject MUSIC_TRACK_ON;

	// Import track 2 music for sprites enable
	public GameObject MUSIC_TRACK_OFF;



	// Import rus voice for sprites enable
	public GameObject RUSSIAN_VOICE_ON;

	// Import eng voice for sprites enable
	public GameObject RUSSIAN_VOICE_OFF;



	// Import English language name
	public GameObject ENGLISH_OBJ;

	// Import Russian language name
	public GameObject RUSSIAN_OBJ;



	// Import distance control button for disable/enable sprites
	public GameObject DIST_LOW;
	/// <summary>
	/// Stored under VIEW as 0, 1, 2 for LOW, MED, HIGH.
	/// </summary>
	public GameObject DIST_MED;
	public GameObject DIST_HIGH;


	// Import vibro object for sprites enable
	public GameObject VIBRO_OFF;
	/// <summary>
	/// VIBRO 0 highlights VIBRO_OFF and 1 highlights VIBRO_ON.
	/// </summary>
	public GameObject VIBRO_ON;


	// Import rain object for sprites enable
	public GameObject RAIN_OFF;
	/// <summary>
	/// RAIN 0 highlights RAIN_OFF and 1 highlights RAIN_ON.
	/// </summary>
	public GameObject RAIN_ON;


	// Import traffic object for sprites enable
	public GameObject TRAFFIC_LOW;
	/// <summary>
	/// TRAFFIC holds 0, 1 or 2; its setters only store the value and refresh these buttons, nothing
	/// in this class applies it.
	/// </summary>
	public GameObject TRAFFIC_MED;
	public GameObject TRAFFIC_HIGH;


	// Import vsync object for sprites enable
	public GameObject VSYNC_OFF;
	/// <summary>
	/// The VSYNC setters also write QualitySettings.vSyncCount directly, while CHECK_ALL only
	/// restyles these two buttons.
	/// </summary>
	public GameObject VSYNC_ON;


	// Import Benchmark result frame
	public Text BENCH_RESULT;


	// Import loading screen for opacity control
	public GameObject LOADING_SCREEN;



	/// <summary>
	/// Scratch values that the SET_RENDER_ methods fill from storage on every call; nothing else
	/// reads them, so they carry no state from one call to the next.
	/// </summary>
	private int SCR_X;
	private int SCR_Y;
	private float DISPLAY_RESOLUTION;
	
	
	
	// RUNNING BENCH and LOAD BENCH LEVEL
	public void START_BENCH () {
		// The overlay is switched on before the load call so it is showing while the scene at
		// build index 6 replaces the current one.
		LOADING_SCREEN.SetActive(true);
		Application.LoadLevel(6);
	}


	// USE FOR UI CONTROL - FUNCTION WITH UPDATE ALL OPTIONS BY HIS
	void CHECK_ALL () {
		// Rebuilds every control from storage, reading each key again for every comparison; a
		// stored value that no branch matches leaves that group exactly as it was. It runs after
		// nearly every setter and from OnEnable, and it also reapplies the quality level and
		// volumes each time. For the benchmark, a stored 0 shows a row of dashes instead of "0
		// FPS", and any other value, for example 57, is shown as "57 FPS".
		if (ES2.Load<int>("BENCHMARK") == 0) {
			BENCH_RESULT.text = "-------";
		}
		else {
			BENCH_RESULT.text = ES2.Load<int>("BENCHMARK") + " FPS";
		}

		// TRAFFIC values 0, 1, 2 select LOW, MED, HIGH; the chosen button becomes non-interactable
		// so pressing it again does nothing.
		if (ES2.Load<int>("TRAFFIC") == 0) {
			TRAFFIC_LOW.GetComponent<Button>().interactable = false;
			TRAFFIC_MED.GetComponent<Button>().interactable = true;
			TRAFFIC_HIGH.GetComponent<Button>().interactable = true;
			
			TRAFFIC_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			TRAFFIC_MED.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TRAFFIC_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("TRAFFIC") == 1) {
			TRAFFIC_LOW.GetComponent<Button>().interactable = true;
			TRAFFIC_MED.GetComponent<Button>().interactable = false;
			TRAFFIC_HIGH.GetComponent<Button>().interactable = true;
			
			TRAFFIC_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TRAFFIC_MED.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			TRAFFIC_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("TRAFFIC") == 2) {
			TRAFFIC_LOW.GetComponent<Button>().interactable = true;
			TRAFFIC_MED.GetComponent<Button>().interactable = true;
			TRAFFIC_HIGH.GetComponent<Button>().interactable = false;
			
			TRAFFIC_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TRAFFIC_MED.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TRAFFIC_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}



		// CHECK TEXTURE QUALITY
		if (ES2.Load<int>("TEXTURES") == 1) {
			// TEXTURES levels 1 to 3 are handled here, and level 0 further down under CHECK
			// TEXTURES; the branches exclude one another, so their order does not change the
			// result.
			TEXTURE_LOW.GetComponent<Button>().interactable = true;
			TEXTURE_NORM.GetComponent<Button>().interactable = false;
			TEXTURE_HIGH.GetComponent<Button>().interactable = true;
			TEXTURE_MAX.GetComponent<Button>().interactable = true;
			
			TEXTURE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_NORM.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			TEXTURE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;

			// The second argument tells Unity to apply the expensive parts of the level switch
			// immediately; because this sits in CHECK_ALL, any setter that calls it reapplies the
			// quality level as a side effect.
			QualitySettings.SetQualityLevel(1, true);
		}
		
		if (ES2.Load<int>("TEXTURES") == 2) {
			TEXTURE_LOW.GetComponent<Button>().interactable = true;
			TEXTURE_NORM.GetComponent<Button>().interactable = true;
			TEXTURE_HIGH.GetComponent<Button>().interactable = false;
			TEXTURE_MAX.GetComponent<Button>().interactable = true;
			
			TEXTURE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			TEXTURE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;

			QualitySettings.SetQualityLevel(2, true);
		}
		
		if (ES2.Load<int>("TEXTURES") == 3) {
			TEXTURE_LOW.GetComponent<Button>().interactable = true;
			TEXTURE_NORM.GetComponent<Button>().interactable = true;
			TEXTURE_HIGH.GetComponent<Button>().interactable = true;
			TEXTURE_MAX.GetComponent<Button>().interactable = false;
			
			TEXTURE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_MAX.GetComponent<Image>().sprite = SELECT_ON_BUTTON;

			QualitySettings.SetQualityLevel(3, true);
		}



		// CHECK VOLUME
		MAIN_VOLUME.value = ES2.Load<float>("MAIN_VOLUME");
		MUSIC_VOLUME.value = ES2.Load<float>("MUSIC_VOLUME");
		RADIO_VOLUME.value = ES2.Load<float>("RADIO_VOLUME");
		// Volumes reach the audio system only here, not in the CHANGE_ volume handlers, so a moved
		// slider affects the listener the next time CHECK_ALL runs; RADIO_VOLUME is only loaded
		// into its scrollbar.
		AudioListener.volume = MAIN_VOLUME.value;
		// Menu music plays 0.15 below the music slider: a slider at 1.0 gives 0.85, and at 0.15
		// the music is silent. MENU_MANAGER needs an AudioSource component for this line to work.
		MENU_MANAGER.GetComponent<AudioSource>().volume = MUSIC_VOLUME.value - 0.15f;



		// CHECK LANGUAGE
		
		if (ES2.Load<int>("LANGUAGE") == 0) {
			// LANGUAGE 0 shows the English label and 1 the Russian one; SET_ENGLISH and
			// SET_RUSSIAN reload the first scene instead of calling this method.
			ENGLISH_OBJ.SetActive(true);
			RUSSIAN_OBJ.SetActive(false);
		}
		
		if (ES2.Load<int>("LANGUAGE") == 1) {
			ENGLISH_OBJ.SetActive(false);
			RUSSIAN_OBJ.SetActive(true);
		}
		

		// CHECK RAIN
		
		if (ES2.Load<int>("RAIN") == 0) {
			// RAIN 0 makes RAIN_OFF the selected, non-clickable button.
			RAIN_OFF.GetComponent<Button>().interactable = false;
			RAIN_ON.GetComponent<Button>().interactable = true;
			
			RAIN_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RAIN_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("RAIN") == 1) {
			RAIN_OFF.GetComponent<Button>().interactable = true;
			RAIN_ON.GetComponent<Button>().interactable = false;
			
			RAIN_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RAIN_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK VIBRATION
		
		if (ES2.Load<int>("VIBRO") == 0) {
			// VIBRO 0 makes VIBRO_OFF the selected, non-clickable button.
			VIBRO_OFF.GetComponent<Button>().interactable = false;
			VIBRO_ON.GetComponent<Button>().interactable = true;
			
			VIBRO_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			VIBRO_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIBRO") == 1) {
			VIBRO_OFF.GetComponent<Button>().interactable = true;
			VIBRO_ON.GetComponent<Button>().interactable = false;
			
			VIBRO_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIBRO_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK DISTANCE

		if (ES2.Load<int>("VIEW") == 0) {
			// The DIST_ buttons read the VIEW key, not VIEW_DISTANCE, which drives the VIEW_
			// buttons further down.
			DIST_LOW.GetComponent<Button>().interactable = false;
			DIST_MED.GetComponent<Button>().interactable = true;
			DIST_HIGH.GetComponent<Button>().interactable = true;
			
			DIST_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			DIST_MED.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			DIST_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIEW") == 1) {
			DIST_LOW.GetComponent<Button>().interactable = true;
			DIST_MED.GetComponent<Button>().interactable = false;
			DIST_HIGH.GetComponent<Button>().interactable = true;
			
			DIST_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			DIST_MED.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			DIST_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIEW") == 2) {
			DIST_LOW.GetComponent<Button>().interactable = true;
			DIST_MED.GetComponent<Button>().interactable = true;
			DIST_HIGH.GetComponent<Button>().interactable = false;
			
			DIST_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			DIST_MED.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			DIST_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK MUSIC
		
		if (ES2.Load<int>("MUSIC_TRACK") == 0) {
			// MUSIC_TRACK 0 highlights MUSIC_TRACK_OFF and 1 highlights MUSIC_TRACK_ON, matching
			// SET_MUSIC_TRACK_OFF saving 0 and SET_MUSIC_TRACK_ON saving 1; only the buttons
			// change here, no clip is switched in this class.
			MUSIC_TRACK_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;			
			MUSIC_TRACK_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			MUSIC_TRACK_ON.GetComponent<Button>().interactable = true;
			MUSIC_TRACK_OFF.GetComponent<Button>().interactable = false;
		}
		
		if (ES2.Load<int>("MUSIC_TRACK") == 1) {			
			MUSIC_TRACK_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			MUSIC_TRACK_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;	
			MUSIC_TRACK_ON.GetComponent<Button>().interactable = false;
			MUSIC_TRACK_OFF.GetComponent<Button>().interactable = true;
		}
		

		// CHECK VOICE
		
		if (ES2.Load<int>("RUS_VOICE") == 0) {
			// RUS_VOICE follows the same 0 = OFF, 1 = ON layout as the music track buttons.
			RUSSIAN_VOICE_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;			
			RUSSIAN_VOICE_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RUSSIAN_VOICE_ON.GetComponent<Button>().interactable = true;
			RUSSIAN_VOICE_OFF.GetComponent<Button>().interactable = false;
		}
		
		if (ES2.Load<int>("RUS_VOICE") == 1) {			
			RUSSIAN_VOICE_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RUSSIAN_VOICE_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RUSSIAN_VOICE_ON.GetComponent<Button>().interactable = false;
			RUSSIAN_VOICE_OFF.GetComponent<Button>().interactable = true;
		}
		

		// CHECK TEXTURES

		if (ES2.Load<int>("TEXTURES") == 0) {
			// TEXTURES 0 is the low case; together with the three branches above it covers 0 to 3,
			// and SetQualityLevel again receives the same number as the stored value.
			TEXTURE_LOW.GetComponent<Button>().interactable = false;
			TEXTURE_NORM.GetComponent<Button>().interactable = true;
			TEXTURE_HIGH.GetComponent<Button>().interactable = true;
			TEXTURE_MAX.GetComponent<Button>().interactable = true;
			
			TEXTURE_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			TEXTURE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			TEXTURE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			
			QualitySettings.SetQualityLevel(0, true);
		}
		

		// CHECK RESOLUTION PERCENT
		
		if (ES2.Load<float>("RESOLUTION") == 0.5f) {
			// Exact float comparisons hold because the setters store the same float literals that
			// are tested here; a value that differs slightly, such as 0.55, matches no branch and
			// leaves the render buttons as they were.
			RENDER_LOW.GetComponent<Button>().interactable = false;
			RENDER_NORM.GetComponent<Button>().interactable = true;
			RENDER_HIGH.GetComponent<Button>().interactable = true;
			RENDER_MAX.GetComponent<Button>().interactable = true;
			
			RENDER_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RENDER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		// A stored 0.7 passes this test and the next one too; the next branch runs later and
		// overwrites these assignments, so 0.7 ends with RENDER_HIGH highlighted.
		if (ES2.Load<float>("RESOLUTION") == 0.6f || ES2.Load<float>("RESOLUTION") == 0.7f) {
			RENDER_LOW.GetComponent<Button>().interactable = true;
			RENDER_NORM.GetComponent<Button>().interactable = false;
			RENDER_HIGH.GetComponent<Button>().interactable = true;
			RENDER_MAX.GetComponent<Button>().interactable = true;
			
			RENDER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_NORM.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RENDER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<float>("RESOLUTION") == 0.7f || ES2.Load<float>("RESOLUTION") == 0.8f) {
			RENDER_LOW.GetComponent<Button>().interactable = true;
			RENDER_NORM.GetComponent<Button>().interactable = true;
			RENDER_HIGH.GetComponent<Button>().interactable = false;
			RENDER_MAX.GetComponent<Button>().interactable = true;
			
			RENDER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			RENDER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		// 0.9 or 1.0 highlight RENDER_MAX; SET_RENDER_MAX stores 1.0.
		if (ES2.Load<float>("RESOLUTION") == 0.9f || ES2.Load<float>("RESOLUTION") == 1.0f) {
			RENDER_LOW.GetComponent<Button>().interactable = true;
			RENDER_NORM.GetComponent<Button>().interactable = true;
			RENDER_HIGH.GetComponent<Button>().interactable = true;
			RENDER_MAX.GetComponent<Button>().interactable = false;
			
			RENDER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			RENDER_MAX.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		
		
		// CHECK GRAPHICS

		if (ES2.Load<int>("VIEW_DISTANCE") == 0) {
			// VIEW_DISTANCE 0 to 3 selects LOW, NORM, HIGH, MAX; the matching setters only store
			// this value, no camera or rendering setting is changed in this class.
			VIEW_LOW.GetComponent<Button>().interactable = false;
			VIEW_NORM.GetComponent<Button>().interactable = true;
			VIEW_HIGH.GetComponent<Button>().interactable = true;
			VIEW_MAX.GetComponent<Button>().interactable = true;
			
			VIEW_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			VIEW_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIEW_DISTANCE") == 1) {
			VIEW_LOW.GetComponent<Button>().interactable = true;
			VIEW_NORM.GetComponent<Button>().interactable = false;
			VIEW_HIGH.GetComponent<Button>().interactable = true;
			VIEW_MAX.GetComponent<Button>().interactable = true;
			
			VIEW_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_NORM.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			VIEW_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIEW_DISTANCE") == 2) {
			VIEW_LOW.GetComponent<Button>().interactable = true;
			VIEW_NORM.GetComponent<Button>().interactable = true;
			VIEW_HIGH.GetComponent<Button>().interactable = false;
			VIEW_MAX.GetComponent<Button>().interactable = true;
			
			VIEW_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			VIEW_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VIEW_DISTANCE") == 3) {
			VIEW_LOW.GetComponent<Button>().interactable = true;
			VIEW_NORM.GetComponent<Button>().interactable = true;
			VIEW_HIGH.GetComponent<Button>().interactable = true;
			VIEW_MAX.GetComponent<Button>().interactable = false;
			
			VIEW_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VIEW_MAX.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}		
		

		// CHECK WATER QUALITY
		
		if (ES2.Load<int>("WATER_QUALITY") == 0) {
			// WATER_QUALITY 0 to 3 selects LOW to MAX in the same way as the view group above.
			WATER_LOW.GetComponent<Button>().interactable = false;
			WATER_NORM.GetComponent<Button>().interactable = true;
			WATER_HIGH.GetComponent<Button>().interactable = true;
			WATER_MAX.GetComponent<Button>().interactable = true;
			
			WATER_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			WATER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("WATER_QUALITY") == 1) {
			WATER_LOW.GetComponent<Button>().interactable = true;
			WATER_NORM.GetComponent<Button>().interactable = false;
			WATER_HIGH.GetComponent<Button>().interactable = true;
			WATER_MAX.GetComponent<Button>().interactable = true;
			
			WATER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_NORM.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			WATER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("WATER_QUALITY") == 2) {
			WATER_LOW.GetComponent<Button>().interactable = true;
			WATER_NORM.GetComponent<Button>().interactable = true;
			WATER_HIGH.GetComponent<Button>().interactable = false;
			WATER_MAX.GetComponent<Button>().interactable = true;
			
			WATER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			WATER_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("WATER_QUALITY") == 3) {
			WATER_LOW.GetComponent<Button>().interactable = true;
			WATER_NORM.GetComponent<Button>().interactable = true;
			WATER_HIGH.GetComponent<Button>().interactable = true;
			WATER_MAX.GetComponent<Button>().interactable = false;
			
			WATER_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			WATER_MAX.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK LANDSCAPE RENDER QUALITY
		
		if (ES2.Load<int>("TERRAIN") == 0) {
			// TERRAIN 0 to 3 selects LANDSCAPE_LOW to LANDSCAPE_MAX.
			LANDSCAPE_LOW.GetComponent<Button>().interactable = false;
			LANDSCAPE_NORM.GetComponent<Button>().interactable = true;
			LANDSCAPE_HIGH.GetComponent<Button>().interactable = true;
			LANDSCAPE_MAX.GetComponent<Button>().interactable = true;
			LANDSCAPE_LOW.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			LANDSCAPE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("TERRAIN") == 1) {
			LANDSCAPE_LOW.GetComponent<Button>().interactable = true;
			LANDSCAPE_NORM.GetComponent<Button>().interactable = false;
			LANDSCAPE_HIGH.GetComponent<Button>().interactable = true;
			LANDSCAPE_MAX.GetComponent<Button>().interactable = true;
			LANDSCAPE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_NORM.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			LANDSCAPE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("TERRAIN") == 2) {
			LANDSCAPE_LOW.GetComponent<Button>().interactable = true;
			LANDSCAPE_NORM.GetComponent<Button>().interactable = true;
			LANDSCAPE_HIGH.GetComponent<Button>().interactable = false;
			LANDSCAPE_MAX.GetComponent<Button>().interactable = true;
			LANDSCAPE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_HIGH.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			LANDSCAPE_MAX.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("TERRAIN") == 3) {
			LANDSCAPE_LOW.GetComponent<Button>().interactable = true;
			LANDSCAPE_NORM.GetComponent<Button>().interactable = true;
			LANDSCAPE_HIGH.GetComponent<Button>().interactable = true;
			LANDSCAPE_MAX.GetComponent<Button>().interactable = false;
			LANDSCAPE_LOW.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_NORM.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_HIGH.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			LANDSCAPE_MAX.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK ANISOTROPIC FILTERING
		
		if (ES2.Load<int>("FILTER") == 0) {
			// Only the buttons are updated here; the filtering mode itself is set by SET_FILTER_ON
			// or SET_FILTER_OFF when clicked.
			FILTER_OFF.GetComponent<Button>().interactable = false;
			FILTER_ON.GetComponent<Button>().interactable = true;
			
			FILTER_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			FILTER_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("FILTER") == 1) {
			FILTER_OFF.GetComponent<Button>().interactable = true;
			FILTER_ON.GetComponent<Button>().interactable = false;
			
			FILTER_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			FILTER_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK SHADOWS
		
		if (ES2.Load<int>("SHADOW") == 0) {
			// SHADOW is only stored and shown here; nothing in this class changes shadow
			// rendering.
			SHADOW_OFF.GetComponent<Button>().interactable = false;
			SHADOW_ON.GetComponent<Button>().interactable = true;
			
			SHADOW_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			SHADOW_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("SHADOW") == 1) {
			SHADOW_OFF.GetComponent<Button>().interactable = true;
			SHADOW_ON.GetComponent<Button>().interactable = false;
			
			SHADOW_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			SHADOW_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK BLOOM FX
		
		if (ES2.Load<int>("BLOOMFX") == 0) {
			// The FxPro components are not touched here, only in SET_BLOOM_ON and SET_BLOOM_OFF,
			// so the cameras follow the flag only after one of those runs.
			BLOOMFX_OFF.GetComponent<Button>().interactable = false;
			BLOOMFX_ON.GetComponent<Button>().interactable = true;
			
			BLOOMFX_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			BLOOMFX_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("BLOOMFX") == 1) {
			BLOOMFX_OFF.GetComponent<Button>().interactable = true;
			BLOOMFX_ON.GetComponent<Button>().interactable = false;
			
			BLOOMFX_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			BLOOMFX_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK SKIDMARKS
		
		if (ES2.Load<int>("SKIDMARK") == 0) {
			// SKIDMARK is only stored and shown; the setters do nothing else with it.
			SKIDMARKS_OFF.GetComponent<Button>().interactable = false;
			SKIDMARKS_ON.GetComponent<Button>().interactable = true;
			
			SKIDMARKS_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			SKIDMARKS_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("SKIDMARK") == 1) {
			SKIDMARKS_OFF.GetComponent<Button>().interactable = true;
			SKIDMARKS_ON.GetComponent<Button>().interactable = false;
			
			SKIDMARKS_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			SKIDMARKS_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}
		

		// CHECK VSYNC
		
		if (ES2.Load<int>("VSYNC") == 0) {
			// vSyncCount is not reapplied here; only the two VSYNC setters write it.
			VSYNC_OFF.GetComponent<Button>().interactable = false;
			VSYNC_ON.GetComponent<Button>().interactable = true;
			
			VSYNC_OFF.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
			VSYNC_ON.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
		}
		
		if (ES2.Load<int>("VSYNC") == 1) {
			VSYNC_OFF.GetComponent<Button>().interactable = true;
			VSYNC_ON.GetComponent<Button>().interactable = false;
			
			VSYNC_OFF.GetComponent<Image>().sprite = SELECT_OFF_BUTTON;
			VSYNC_ON.GetComponent<Image>().sprite = SELECT_ON_BUTTON;
		}



		// CHECK CONTROLS
		
		if (ES2.Load<int>("CONTROL") == 0) {
			// Unlike the other groups these objects are shown or hidden instead of restyled:
			// CONTROL 0 shows SET_RUL, 1 shows SET_ARROW and 2 shows SET_TILT. SET_CONTROL_1 saves
			// 1 and SET_CONTROL_2 saves 0, so their numbering differs from the stored values.
			SET_ARROW.SetActive(false);
			SET_RUL.SetActive(true);
			SET_TILT.SetActive(false);
		}
		
		if (ES2.Load<int>("CONTROL") == 1) {
			SET_ARROW.SetActive(true);
			SET_RUL.SetActive(false);
			SET_TILT.SetActive(false);
		}
		
		if (ES2.Load<int>("CONTROL") == 2) {
			SET_ARROW.SetActive(false);
			SET_RUL.SetActive(false);
			SET_TILT.SetActive(true);
		}
		


		// CHECK CONTROLS SENS
		CONTROL_SENS.value = ES2.Load<float>("SPEED_CONTROL") / 2;
		// Like CONTROL_SENS above, stored sensitivities run from 0 to 2 because the SET_ handlers
		// save the scrollbar value times two; halving maps them back into the scrollbar's 0 to 1
		// range, so a stored 1.5 puts the handle at 0.75.
		TILT_SENS.value = ES2.Load<float>("SPEED_TILT") / 2;
		RUL_SIZE.value = ES2.Load<float>("WHEEL_SIZE") / 2;
	}



	// SET VSYNC OFF
	public void SET_VSYNC_OFF () {
		// Saves first, then sets vSyncCount 0 so frames are not tied to the display refresh, then
		// CHECK_ALL redraws the buttons from the saved flag.
		ES2.Save(0, "VSYNC");
		QualitySettings.vSyncCount = 0;
		CHECK_ALL();
	}
	

	// SET VSYNC ON
	public void SET_VSYNC_ON () {
		// A vSyncCount of 1 waits for every vertical blank before presenting a frame.
		ES2.Save(1, "VSYNC");
		QualitySettings.vSyncCount = 1;
		CHECK_ALL();
	}



	// SET ENGLISH
	public void SET_ENGLISH () {
		// Stores 0 and reloads the scene at build index 0 rather than redrawing this panel;
		// CHECK_ALL reads LANGUAGE back when the panel is next enabled.
		ES2.Save(0, "LANGUAGE");
		Application.LoadLevel(0);
	}



	// SET RUSSIAN
	public void SET_RUSSIAN () {
		// Stores 1 and reloads the first scene in the same way as SET_ENGLISH.
		ES2.Save(1, "LANGUAGE");
		Application.LoadLevel(0);
	}



	// SET TRAFFIC LEVEL LOW
	public void SET_TRAFFIC_LOW () {
		// Each traffic setter stores its level (0, 1 or 2) and then redraws; the save must come
		// first because CHECK_ALL reads the level back from storage.
		ES2.Save(0, "TRAFFIC");
		CHECK_ALL();
	}

	// SET TRAFFIC LEVEL NORMAL
	public void SET_TRAFFIC_NORM () {
		ES2.Save(1, "TRAFFIC");
		CHECK_ALL();
	}

	// SET TRAFFIC LEVEL HIGH
	public void SET_TRAFFIC_HIGH () {
		ES2.Save(2, "TRAFFIC");
		CHECK_ALL();
	}



	// SET DISTANCE LOW
	public void SET_DIST_LOW () {
		// Saves under VIEW, the key that drives the DIST_ buttons, not VIEW_DISTANCE.
		ES2.Save(0, "VIEW");
		CHECK_ALL();
	}

	// SET DISTANCE NORMAL
	public void SET_DIST_NORM () {
		ES2.Save(1, "VIEW");
		CHECK_ALL();
	}

	// SET DISTANCE FAR
	public void SET_DIST_FAR () {
		ES2.Save(2, "VIEW");
		CHECK_ALL();
	}



	// SET VIBRATION OFF
	public void SET_VIBRO_OFF () {
		// Stores the off flag; CHECK_ALL then highlights VIBRO_OFF.
		ES2.Save(0, "VIBRO");
		CHECK_ALL();
	}
	

	// SET VIBRATION ON
	public void SET_VIBRO_ON () {
		// The explicit int type argument stores the same kind of value as the inferred call in
		// SET_VIBRO_OFF.
		ES2.Save<int>(1, "VIBRO");
		CHECK_ALL();
	}



	// SET RAIN OFF
	public void SET_RAIN_OFF () {
		// Stores the off flag; CHECK_ALL then highlights RAIN_OFF.
		ES2.Save(0, "RAIN");
		CHECK_ALL();
	}
	

	// SET RAIN ON
	public void SET_RAIN_ON () {
		ES2.Save(1, "RAIN");
		CHECK_ALL();
	}



	// SELECT CONTROLS SENSITIVITY
	public void SET_CONTROL_SENS () {
		// The scrollbar's 0 to 1 value is stored doubled, so the saved sensitivity spans 0 to 2; a
		// handle at 0.4 saves 0.8. The reload writes the same value back into the scrollbar,
		// keeping it equal to what storage holds.
		ES2.Save (CONTROL_SENS.value * 2, "SPEED_CONTROL");
		CONTROL_SENS.value = ES2.Load<float>("SPEED_CONTROL") / 2;
	}

	// SELECT TILT SENSITIVITY
	public void SET_TILT_SENS () {
		// Same doubling as SET_CONTROL_SENS, under the SPEED_TILT key.
		ES2.Save (TILT_SENS.value * 2, "SPEED_TILT");
		TILT_SENS.value = ES2.Load<float>("SPEED_TILT") / 2;
	}

	// SELECT RUL SIZE
	public void SET_WHEEL_SENS () {
		// Same doubling as SET_CONTROL_SENS, under the WHEEL_SIZE key that CHECK_ALL halves into
		// RUL_SIZE.
		ES2.Save (RUL_SIZE.value * 2, "WHEEL_SIZE");
		RUL_SIZE.value = ES2.Load<float>("WHEEL_SIZE") / 2;
	}



	// CHANGE MAIN VOLUME
	public void CHANGE_MAIN_VOLUME () {
		// Only saves; AudioListener.volume picks this value up the next time CHECK_ALL runs, for
		// example when another setter is pressed or the panel is enabled again.
		ES2.Save (MAIN_VOLUME.value, "MAIN_VOLUME");
		MAIN_VOLUME.value = ES2.Load<float>("MAIN_VOLUME");
	}

	// CHANGE RADIO VOLUME
	public void CHANGE_RADIO_VOLUME () {
		// Radio volume is stored unscaled in the 0 to 1 range of the scrollbar; this class only
		// saves it.
		ES2.Save (RADIO_VOLUME.value, "RADIO_VOLUME");
		RADIO_VOLUME.value = ES2.Load<float>("RADIO_VOLUME");
	}

	// CHANGE MUSIC VOLUME
	public void CHANGE_MUSIC_VOLUME () {
		// Saved as is; CHECK_ALL later subtracts 0.15 from it for the menu music source.
		ES2.Save (MUSIC_VOLUME.value, "MUSIC_VOLUME");
		MUSIC_VOLUME.value = ES2.Load<float>("MUSIC_VOLUME");
	}



	// SET MUSIC TRACK 2
	public void SET_MUSIC_TRACK_OFF () {
		// MUSIC_TRACK 0 makes CHECK_ALL highlight MUSIC_TRACK_OFF.
		ES2.Save(0, "MUSIC_TRACK");
		CHECK_ALL();
	}
	
	// SET MUSIC TRACK 1
	public void SET_MUSIC_TRACK_ON () {
		ES2.Save<int>(1, "MUSIC_TRACK");
		CHECK_ALL();
	}



	// SET RUS VOICE ENG
	public void SET_RUSSIAN_OFF () {
		// RUS_VOICE 0 makes CHECK_ALL highlight RUSSIAN_VOICE_OFF.
		ES2.Save(0, "RUS_VOICE");
		CHECK_ALL();
	}
	
	// SET RUS VOICE RUS
	public void SET_RUSSIAN_ON () {
		ES2.Save<int>(1, "RUS_VOICE");
		CHECK_ALL();
	}




	// WHEN OPTIONS PANEL ACTIVATE
	void OnEnable () {
		// Runs each time the panel object becomes active: it always opens on the display tab,
		// whatever tab was open when it was last closed, and then CHECK_ALL loads every stored
		// value into the controls. Unlike OPEN_DISPLAY it plays no click.
		DISPLAY_CATEGORY.SetActive(true);
		CONTROL_CATEGORY.SetActive(false);
		AUDIO_CATEGORY.SetActive(false);
		GAME_CATEGORY.SetActive(false);
		
		// The open tab's button is made non-interactable with ON_BUTTON and the other three get
		// OFF_BUTTON, so only those three can be clicked.
		DISPLAY_BUTTON.GetComponent<Button>().interactable = false;
		CONTROL_BUTTON.GetComponent<Button>().interactable = true;
		GAME_BUTTON.GetComponent<Button>().interactable = true;
		AUDIO_BUTTON.GetComponent<Button>().interactable = true;
		
		DISPLAY_BUTTON.GetComponent<Image>().sprite = ON_BUTTON;
		CONTROL_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		AUDIO_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		GAME_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;

		CHECK_ALL();
	}



	// OPEN VIDEO CATEGORY
	public void OPEN_DISPLAY () {
		// Camera.main must find a camera tagged MainCamera, otherwise reading its transform
		// throws; the click plays at that camera's position, before any category is switched.
		AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
		DISPLAY_CATEGORY.SetActive(true);
		CONTROL_CATEGORY.SetActive(false);
		AUDIO_CATEGORY.SetActive(false);
		GAME_CATEGORY.SetActive(false);
		
		DISPLAY_BUTTON.GetComponent<Image>().sprite = ON_BUTTON;
		CONTROL_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		AUDIO_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		GAME_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		
		DISPLAY_BUTTON.GetComponent<Button>().interactable = false;
		CONTROL_BUTTON.GetComponent<Button>().interactable = true;
		GAME_BUTTON.GetComponent<Button>().interactable = true;
		AUDIO_BUTTON.GetComponent<Button>().interactable = true;
	}
	


	// OPEN CONTROL CATEGORY
	public void OPEN_CONTROL () {
		// Same steps as OPEN_DISPLAY with the control category and its button as the active pair.
		AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
		DISPLAY_CATEGORY.SetActive(false);
		CONTROL_CATEGORY.SetActive(true);
		AUDIO_CATEGORY.SetActive(false);
		GAME_CATEGORY.SetActive(false);
		
		DISPLAY_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		CONTROL_BUTTON.GetComponent<Image>().sprite = ON_BUTTON;
		AUDIO_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		GAME_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		
		DISPLAY_BUTTON.GetComponent<Button>().interactable = true;
		CONTROL_BUTTON.GetComponent<Button>().interactable = false;
		GAME_BUTTON.GetComponent<Button>().interactable = true;
		AUDIO_BUTTON.GetComponent<Button>().interactable = true;
	}



	// OPEN AUDIO CATEGORY
	public void OPEN_AUDIO () {
		// Same steps as OPEN_DISPLAY with the audio category and its button as the active pair.
		AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
		DISPLAY_CATEGORY.SetActive(false);
		CONTROL_CATEGORY.SetActive(false);
		AUDIO_CATEGORY.SetActive(true);
		GAME_CATEGORY.SetActive(false);
		
		DISPLAY_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		CONTROL_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		AUDIO_BUTTON.GetComponent<Image>().sprite = ON_BUTTON;
		GAME_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		
		DISPLAY_BUTTON.GetComponent<Button>().interactable = true;
		CONTROL_BUTTON.GetComponent<Button>().interactable = true;
		GAME_BUTTON.GetComponent<Button>().interactable = true;
		AUDIO_BUTTON.GetComponent<Button>().interactable = false;
	}
	


	// OPEN GAME CATEGORY
	public void OPEN_GAME () {
		// Same steps as OPEN_DISPLAY with the game category and its button as the active pair.
		AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position);
		DISPLAY_CATEGORY.SetActive(false);
		CONTROL_CATEGORY.SetActive(false);
		AUDIO_CATEGORY.SetActive(false);
		GAME_CATEGORY.SetActive(true);
		
		DISPLAY_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		CONTROL_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		AUDIO_BUTTON.GetComponent<Image>().sprite = OFF_BUTTON;
		GAME_BUTTON.GetComponent<Image>().sprite = ON_BUTTON;
		
		DISPLAY_BUTTON.GetComponent<Button>().interactable = true;
		CONTROL_BUTTON.GetComponent<Button>().interactable = true;
		GAME_BUTTON.GetComponent<Button>().interactable = false;
		AUDIO_BUTTON.GetComponent<Button>().interactable = true;
	}

	


	// SETUP ARROW
	public void SET_CONTROL_1 () {
		// Plays APPLY instead of CLICK, then stores 1, which CHECK_ALL turns into SET_ARROW being
		// shown.
		AudioSource.PlayClipAtPoint(APPLY, Camera.main.transform.position);
		ES2.Save(1, "CONTROL");
		CHECK_ALL();
	}

	// SETUP RUL
	public void SET_CONTROL_2 () {
		AudioSource.PlayClipAtPoint(APPLY, Camera.main.transform.position);
		// Stores 0, the value CHECK_ALL maps to SET_RUL.
		ES2.Save(0, "CONTROL");
		CHECK_ALL();
	}

	// SETUP TILT
	public void SET_CONTROL_3 () {
		AudioSource.PlayClipAtPoint(APPLY, Camera.main.transform.position);
		// Stores 2, which CHECK_ALL shows as SET_TILT.
		ES2.Save(2, "CONTROL");
		CHECK_ALL();
	}



	// SET TEXTURE QUALITY LOW
	public void SET_TEXTURE_LOW () {
		// Texture setters store 0 to 3; CHECK_ALL both highlights the button and calls
		// SetQualityLevel with that number, so the quality change happens there, not here.
		ES2.Save(0, "TEXTURES");
		CHECK_ALL();
	}

	// SET TEXTURE QUALITY MEDIUM
	public void SET_TEXTURE_NORM () {
		ES2.Save(1, "TEXTURES");
		CHECK_ALL();
	}

	// SET TEXTURE QUALITY HIGH
	public void SET_TEXTURE_HIGH () {
		ES2.Save(2, "TEXTURES");
		CHECK_ALL();
	}

	// SET TEXTURE QUALITY EXTREME
	public void SET_TEXTURE_MAX () {
		ES2.Save(3, "TEXTURES");
		CHECK_ALL();
	}



	// SET RESOLUTION LOW
	public void SET_RENDER_LOW () {
		// Stores the scale factor and reads it back, along with the base size under DISPLAY_X and
		// DISPLAY_Y, which must already be saved for the size to make sense.
		ES2.Save (0.5f, "RESOLUTION");
		DISPLAY_RESOLUTION = ES2.Load<float>("RESOLUTION");
		SCR_X = ES2.Load<int>("DISPLAY_X");
		SCR_Y = ES2.Load<int>("DISPLAY_Y");
		// The applied percentage is the factor times 100 minus 10, truncated by the int cast
		// below: 0.5 gives 40, 0.6 gives 50, 0.8 gives 70 and 1.0 gives 90.
		float RESOLUTION = DISPLAY_RESOLUTION *  100 - 10;
		// Multiplication happens before the integer division, so with a base of 1920 by 1080 at 40
		// percent the call asks for 1920*40/100 = 768 by 1080*40/100 = 432, in fullscreen.
		Screen.SetResolution(SCR_X * (int)RESOLUTION / 100, SCR_Y * (int)RESOLUTION / 100, true);
		CHECK_ALL();
	}



	// SET RESOLUTION MEDIUM
	public void SET_RENDER_NORM () {
		// Same steps as SET_RENDER_LOW with 0.6, which yields 50 percent; a 1920 by 1080 base
		// becomes 960 by 540.
		ES2.Save (0.6f, "RESOLUTION");
		DISPLAY_RESOLUTION = ES2.Load<float>("RESOLUTION");
		SCR_X = ES2.Load<int>("DISPLAY_X");
		SCR_Y = ES2.Load<int>("DISPLAY_Y");
		float RESOLUTION = DISPLAY_RESOLUTION *  100 - 10;
		Screen.SetResolution(SCR_X * (int)RESOLUTION / 100, SCR_Y * (int)RESOLUTION / 100, true);
		CHECK_ALL();
	}



	// SET RESOLUTION HIGH
	public void SET_RENDER_HIGH () {
		// Same steps with 0.8, which yields 70 percent; a 1920 by 1080 base becomes 1344 by 756.
		ES2.Save (0.8f, "RESOLUTION");
		DISPLAY_RESOLUTION = ES2.Load<float>("RESOLUTION");
		SCR_X = ES2.Load<int>("DISPLAY_X");
		SCR_Y = ES2.Load<int>("DISPLAY_Y");
		float RESOLUTION = DISPLAY_RESOLUTION *  100 - 10;
		Screen.SetResolution(SCR_X * (int)RESOLUTION / 100, SCR_Y * (int)RESOLUTION / 100, true);
		CHECK_ALL();
	}



	// SET RESOLUTION QUALITY MAXIMUM
	public void SET_RENDER_MAX () {
		// Same steps with 1.0, which yields 90 percent; a 1920 by 1080 base becomes 1728 by 972.
		ES2.Save (1.0f, "RESOLUTION");
		DISPLAY_RESOLUTION = ES2.Load<float>("RESOLUTION");
		SCR_X = ES2.Load<int>("DISPLAY_X");
		SCR_Y = ES2.Load<int>("DISPLAY_Y");
		float RESOLUTION = DISPLAY_RESOLUTION *  100 - 10;
		Screen.SetResolution(SCR_X * (int)RESOLUTION / 100, SCR_Y * (int)RESOLUTION / 100, true);
		CHECK_ALL();
	}



	// SET GRAPHICS TO LOW
	public void SET_VIEW_LOW () {
		// Stores VIEW_DISTANCE 0 to 3 and redraws; these four setters change nothing else.
		ES2.Save(0, "VIEW_DISTANCE");
		CHECK_ALL();
	}

	// SET GRAPHICS TO NORMAL
	public void SET_VIEW_NORM () {
		ES2.Save(1, "VIEW_DISTANCE");
		CHECK_ALL();
	}

	// SET GRAPHICS TO HIGH
	public void SET_VIEW_HIGH () {
		ES2.Save(2, "VIEW_DISTANCE");
		CHECK_ALL();
	}

	// SET GRAPHICS TO MAX
	public void SET_VIEW_MAX () {
		ES2.Save(3, "VIEW_DISTANCE");
		CHECK_ALL();
	}



	// SET WATER QUALITY LOW
	public void SET_WATER_LOW () {
		// Stores WATER_QUALITY 0 to 3 and redraws; the four water setters differ only in the
		// number.
		ES2.Save(0, "WATER_QUALITY");
		CHECK_ALL();
	}

	// SET WATER QUALITY MEDIUM
	public void SET_WATER_NORM () {
		ES2.Save(1, "WATER_QUALITY");
		CHECK_ALL();
	}

	// SET WATER QUALITY HIGH
	public void SET_WATER_HIGH () {
		ES2.Save(2, "WATER_QUALITY");
		CHECK_ALL();
	}

	// SET WATER QUALITY EXTREME
	public void SET_WATER_MAX () {
		ES2.Save(3, "WATER_QUALITY");
		CHECK_ALL();
	}



	// SET LANDSCAPE QUALITY LOW
	public void SET_TERRAIN_LOW () {
		// Stores TERRAIN 0 to 3 and redraws; the four terrain setters differ only in the number.
		ES2.Save(0, "TERRAIN");
		CHECK_ALL();
	}

	// SET LANDSCAPE QUALITY MEDIUM
	public void SET_TERRAIN_NORM () {
		ES2.Save(1, "TERRAIN");
		CHECK_ALL();
	}

	// SET LANDSCAPE QUALITY HIGH
	public void SET_TERRAIN_HIGH () {
		ES2.Save(2, "TERRAIN");
		CHECK_ALL();
	}

	// SET LANDSCAPE QUALITY EXTREME
	public void SET_TERRAIN_MAX () {
		ES2.Save(3, "TERRAIN");
		CHECK_ALL();
	}



	// SET ANISOTOPIC FILTER DISABLED
	public void SET_FILTER_OFF () {
		ES2.Save(0, "FILTER");
		// Applies the filtering mode at once, after saving; CHECK_ALL then restyles only the
		// buttons.
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		CHECK_ALL();
	}
	
	// SET ANISOTOPIC FILTER ENABLED
	public void SET_FILTER_ON () {
		ES2.Save(1, "FILTER");
		// Enable turns anisotropic filtering on only for textures whose own aniso level asks for
		// it.
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		CHECK_ALL();
	}



	// SET SHADOW DISABLED
	public void SET_SHADOW_OFF () {
		// Stores the flag only; CHECK_ALL highlights SHADOW_OFF.
		ES2.Save(0, "SHADOW");
		CHECK_ALL();
	}
	
	// SET SHADOW ENABLED
	public void SET_SHADOW_ON () {
		ES2.Save(1, "SHADOW");
		CHECK_ALL();
	}



	// SET BLOOM&FLARES DISABLED
	public void SET_BLOOM_OFF () {
		ES2.Save(0, "BLOOMFX");
		// Each entry of ALL_CAM needs an FxPro component; on a camera without one the enabled
		// assignment throws, leaving later cameras unchanged although the flag is already saved.
		for (int i = 0; i < ALL_CAM.Length; i++) {
			ALL_CAM[i].GetComponent<FxPro>().enabled = false;
		}
		CHECK_ALL();
	}
	
	// SET BLOOM&FLARES ENABLED
	public void SET_BLOOM_ON () {
		ES2.Save(1, "BLOOMFX");
		// Same loop as SET_BLOOM_OFF, enabling the component on every listed camera; with an empty
		// array only the flag is saved.
		for (int i = 0; i < ALL_CAM.Length; i++) {
			ALL_CAM[i].GetComponent<FxPro>().enabled = true;
		}
		CHECK_ALL();
	}



	// SET SKIDMARKS DISABLED
	public void SET_SKIDMARK_OFF () {
		// Stores the flag only; CHECK_ALL highlights SKIDMARKS_OFF.
		ES2.Save(0, "SKIDMARK");
		CHECK_ALL();
	}
	
	// SET SKIDMARKS ENABLED
	public void SET_SKIDMARK_ON () {
		// Stores the flag only; CHECK_ALL highlights SKIDMARKS_ON.
		ES2.Save(1, "SKIDMARK");
		CHECK_ALL();
	}
}
