/*
 * Runs a garage tuning screen with one panel per kind of change, and previews each change on the
 * car held in MENU_MANAGER.CURRENT_CAR_OBJ. Body parts and wheels go through the car's CUSTOMIZER_
 * at no cost, while camber, light colour and plate name are paid changes saved with ES2. A paid
 * change has two steps: a change method shows it on the car and turns on the apply button if the
 * player can afford it, then the save method charges money and writes it only while that button is
 * interactable. Each panel's open method builds the per-car save key that its save method later
 * uses, so a panel must be opened before its save runs. PLAYER_MONEY is read in OnEnable, lowered
 * by each save and written back at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Every panel switch calls HIDE_ALL first and then shows exactly one panel, so only one panel is
/// visible at a time.
/// </summary>
public class TUNING_MENU : MonoBehaviour {
	
	//rnd
	int RND_V;
	//models
	public GameObject BUY_FX;
	/// <summary>
	/// Turned on when the colours panel opens and turned off again only in BACK_TO_MAIN.
	/// </summary>
	public GameObject TO_COLOR_OBJ;
	/// <summary>
	/// Each entry must have a TUNING_ITEM_CHECK component, because CHANGE_BACK calls START on every
	/// entry after a change; the same holds for the other three button arrays.
	/// </summary>
	public GameObject[] BACK_BUTTONS;
	public GameObject[] FRONT_BUTTONS;
	public GameObject[] MIDDLE_BUTTONS;
	public GameObject[] WHEELS_BUTTONS;
	/// <summary>
	/// All one-shot sounds play at this camera's position, so they are heard at full level from the
	/// garage view.
	/// </summary>
	public GameObject GARAGE_CAMERA;
	//UI
	public GameObject MAIN_UI;
	/// <summary>
	/// Each panel object here is listed in HIDE_ALL; a new panel must be added there too, or it
	/// stays visible when another panel opens.
	/// </summary>
	public GameObject BACK_MENU;
	public GameObject FRONT_MENU;
	public GameObject MIDDLE_MENU;
	public GameObject WHEELS_MENU;
	public GameObject CAMBER_MENU;
	public GameObject COLORS_MENU;
	public GameObject PLATE_MENU;
	//TXT
	public Text CURRENT_MONEY_TXT;
	public Text CURRENT_LEVEL_TXT;
	/// <summary>
	/// Gets the saved level progress as its fill, so progress is expected as a fraction from 0 to
	/// 1.
	/// </summary>
	public Image CURRENT_IMG_FILL;
	//Input Text
	public InputField INPUT;
	//Camber
	public Text CAMBER_TXT;
	public Slider CAMBER_SLIDER;
	/// <summary>
	/// While this button is interactable there is a previewed, unpaid camber change; SAVE_CAMBER
	/// checks this flag instead of checking money again.
	/// </summary>
	public Button APPLY_CAMBER;
	//Colors
	public Button APPLY_COLOR;
	//Name
	public Button APPLY_NAME;
	//Graph
	public Sprite BUTTON_ON;
	public Sprite BUTTON_OFF;
	//Audio
	public AudioClip UI_CLICK;
	public AudioClip BACK_CLICK;
	public AudioClip UPGRADE_SND;
	public AudioClip CHANGE_SND;
	/// <summary>
	/// Chosen at random after changes, and only when MENU_MANAGER.LANGUAGE is 1.
	/// </summary>
	public AudioClip[] VOICE_;
	//privates
	int PLAYER_MONEY;
	int PLAYER_LEVEL;
	float PLAYER_XP;
	//name
	public static string ITEM_NAME;
	/// <summary>
	/// This number and the key below are set in TO_CAMBER and reused by SAVE_CAMBER.
	/// </summary>
	int CAMBER_CAR_NUMBER;
	string CAMBER_KEY;
	int LIGHT_CAR_NUMBER;
	string LIGHT_KEY;
	int PLATE_CAR_NUMBER;
	string NAME_KEY;
	/// <summary>
	/// Slider value cast to int, used both for the wheel colliders and for saving.
	/// </summary>
	int CAMBER_VALUE;
	//colors
	int LIGHT_ON;
	float R_COLOR;
	float G_COLOR;                                 
	float B_COLOR;
	/// <summary>
	/// Colour chosen last: 1 white, 2 green, 3 yellow, 4 red, 5 orange, 6 blue, 7 pink, 8 off;
	/// SAVE_COLOR_ turns it into saved RGB values.
	/// </summary>
	int CUR_COLOR;

	string CAR_NAME;
	
	void OnEnable () {
		// Read on each opening (OnEnable comes before Start): a car, driver or upgrade bought since the
		// last opening has changed the balance.
		PLAYER_MONEY = ES2.Load<int>("PLAYER_MONEY");
		// Adding the int to string.Empty gives its decimal text, for example 1500 becomes "1500".
		CURRENT_MONEY_TXT.text = string.Empty + PLAYER_MONEY;
	}

	void Start () {
		//Hide
		HIDE_ALL ();
		//Main
		MAIN_UI.SetActive (true);

		//get money
		PLAYER_LEVEL = ES2.Load<int>("PLAYER_LEVEL");
		// Level and progress are read only once, in Start, unlike money, which OnEnable reloads on
		// every opening.
		PLAYER_XP = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
		//Txt
		if (MENU_MANAGER.LANGUAGE == 1) {
			CURRENT_LEVEL_TXT.text = string.Empty + PLAYER_LEVEL + " ур";
		} else {
			CURRENT_LEVEL_TXT.text = string.Empty + PLAYER_LEVEL + " lv";
		}

		// Progress is used as the fill with no scaling.
		CURRENT_IMG_FILL.fillAmount = PLAYER_XP;
	}
	//BACK
	public void CHANGE_BACK(int INDEX){
		// Every part change plays the change sound, may play a voice line, calls the matching
		// setter, applies it and then refreshes the part buttons.
		AudioSource.PlayClipAtPoint(CHANGE_SND, GARAGE_CAMERA.transform.position, 0.5f);
		if (MENU_MANAGER.LANGUAGE == 1) {
			// Random.Range with int bounds leaves out the upper bound, so RND_V is 0 to 4 and a
			// voice line plays on about one change in five.
			RND_V = Random.Range(0, 5);
			if (RND_V == 1) {
				// The int Range(0, Length) picks any index of VOICE_, from 0 to Length - 1.
				AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
			}
		}
		if (INDEX == 0) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_1();
		}
		if (INDEX == 1) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_2();
		}
		if (INDEX == 2) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_3();
		}
		if (INDEX == 3) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_4();
		}
		if (INDEX == 5) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_5();
		}
		if (INDEX == 6) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_6();
		}
		if (INDEX == 7) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_BACK_7();
		}
		// APPLY runs after the setter, so the chosen part is what gets applied.
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().APPLY ();
		//Check
		for (int i = 0; i < BACK_BUTTONS.Length; i++) {
			BACK_BUTTONS[i].SetActive(false);
			BACK_BUTTONS[i].SetActive(true);
			BACK_BUTTONS[i].GetComponent<TUNING_ITEM_CHECK>().START ();
		}
	}
	//front
	public void CHANGE_FRONT(int INDEX){
		// Same order of steps as CHANGE_BACK, for front parts.
		AudioSource.PlayClipAtPoint(CHANGE_SND, GARAGE_CAMERA.transform.position, 0.5f);
		if (MENU_MANAGER.LANGUAGE == 1) {
			RND_V = Random.Range(0, 5);
			if (RND_V == 1) {
				AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
			}
		}
		if (INDEX == 0) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_1();
		}
		if (INDEX == 1) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_2();
		}
		if (INDEX == 2) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_3();
		}
		if (INDEX == 3) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_4();
		}
		if (INDEX == 4) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_5();
		}
		if (INDEX == 6) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_6();
		}
		if (INDEX == 7) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_FRONT_7();
		}
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().APPLY ();
		//Check
		for (int i = 0; i < FRONT_BUTTONS.Length; i++) {
			FRONT_BUTTONS[i].SetActive(false);
			FRONT_BUTTONS[i].SetActive(true);
			FRONT_BUTTONS[i].GetComponent<TUNING_ITEM_CHECK>().START ();
		}
	}
//middle
	public void CHANGE_MIDDLE(int INDEX){
		// Same order of steps as CHANGE_BACK, for middle parts.
		AudioSource.PlayClipAtPoint (CHANGE_SND, GARAGE_CAMERA.transform.position, 0.5f);
		if (MENU_MANAGER.LANGUAGE == 1) {
			RND_V = Random.Range(0, 5);
			if (RND_V == 1) {
				AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
			}
		}
		if (INDEX == 0) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_1();
		}
		if (INDEX == 1) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_2();
		}
		if (INDEX == 2) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_3();
		}
		if (INDEX == 4) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_4();
		}
		if (INDEX == 5) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_5();
		}
		if (INDEX == 6) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_6();
		}
		if (INDEX == 7) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_MIDDLE_7();
		}
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().APPLY ();
		//Check
		for (int i = 0; i < MIDDLE_BUTTONS.Length; i++) {
			MIDDLE_BUTTONS[i].SetActive(false);
			MIDDLE_BUTTONS[i].SetActive(true);
			MIDDLE_BUTTONS[i].GetComponent<TUNING_ITEM_CHECK>().START ();
		}
	}
	//wheels
	public void CHANGE_WHEELS(int INDEX){
		// Same order of steps as CHANGE_BACK; the index is mapped to wheel setters exactly as the
		// branches below list.
		AudioSource.PlayClipAtPoint (CHANGE_SND, GARAGE_CAMERA.transform.position, 0.5f);
		if (MENU_MANAGER.LANGUAGE == 1) {
			RND_V = Random.Range(0, 5);
			if (RND_V == 1) {
				AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
			}
		}
		if (INDEX == 0) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_WHELLS_1();
		}
		if (INDEX == 1) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_WHELLS_2();
		}
		if (INDEX == 2) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_WHELLS_5();
		}
		if (INDEX == 4) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_WHELLS_4();
		}
		if (INDEX == 5) {
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().SET_WHELLS_3();
		}
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().APPLY ();
		//Check
		for (int i = 0; i < WHEELS_BUTTONS.Length; i++) {
			WHEELS_BUTTONS[i].SetActive(false);
			WHEELS_BUTTONS[i].SetActive(true);
			WHEELS_BUTTONS[i].GetComponent<TUNING_ITEM_CHECK>().START ();
		}
	}

	public void TO_BACK(){
		// The part panels open only for cars whose CUSTOMIZER_.CAR_INDEX is below 9; for other
		// cars a click does nothing and plays no sound.
		if (MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().CAR_INDEX < 9) {
			AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
			HIDE_ALL ();
			BACK_MENU.SetActive (true);
		}
	}
	public void TO_FRONT(){
		if (MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().CAR_INDEX < 9) {
			AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
			HIDE_ALL ();
			FRONT_MENU.SetActive (true);
		}
	}
	public void TO_MIDDLE(){
		if (MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().CAR_INDEX < 9) {
			AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
			HIDE_ALL ();
			MIDDLE_MENU.SetActive (true);
		}
	}
	public void TO_WHEELS(){
		if (MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_>().CAR_INDEX < 9) {
			AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
			HIDE_ALL ();
			WHEELS_MENU.SetActive (true);
		}
	}

	//Camber--------------------------------------------------------
	public void TO_CAMBER(){
		// Opening the panel loads the saved camber and shows it on the car, so an unpaid slider
		// preview from an earlier visit is undone.
		AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
		HIDE_ALL ();
		CAMBER_MENU.SetActive (true);
		CAMBER_CAR_NUMBER = 0;
		// Save keys count cars from 1, for example SPAWN_CAR_ 0 gives the key "CAR1_CAMBER".
		CAMBER_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		CAMBER_KEY = "CAR" + CAMBER_CAR_NUMBER + "_CAMBER";
		CAMBER_VALUE = ES2.Load<int>(CAMBER_KEY);
		//Camber
		CAMBER_TXT.text = string.Empty + CAMBER_VALUE + " %";
		CAMBER_SLIDER.value = CAMBER_VALUE;
		// The same camber goes to all four wheel colliders, so front and rear always match.
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().FrontLeftWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().FrontRightWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().RearLeftWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().RearRightWheelCollider.camber = CAMBER_VALUE;
		// The apply button stays off until the slider moves, so the loaded value cannot be bought
		// again.
		APPLY_CAMBER.interactable = false;
		APPLY_CAMBER.GetComponent<Image> ().sprite = BUTTON_OFF;
	}

	// The OFF_TURN copy started by the last slider change.
	IEnumerator OFF_TURN_;

	/// <summary>
	/// Turns off drag-rotation of the car for 2 seconds of real time, so a paused timeScale does
	/// not stretch the wait. Every slider change stops the copy before it and starts another, so
	/// rotation comes back 2 seconds after the last change.
	/// </summary>
	IEnumerator OFF_TURN(){
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<Mouse_drag_rotate_scale_control> ().enabled = false;
		yield return new WaitForSecondsRealtime(2f);
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<Mouse_drag_rotate_scale_control> ().enabled = true;
	}

	//CHANGE CAMBER
	public void CHANGE_CAMBER(){
		// Stopping the running copy first keeps an older timer from turning rotation back on
		// partway through a drag.
		if (OFF_TURN_ != null) StopCoroutine (OFF_TURN_);
		StartCoroutine (OFF_TURN_ = OFF_TURN ());
		// The cast drops the fraction toward zero, for example 12.7 becomes 12.
		CAMBER_VALUE = (int) CAMBER_SLIDER.value;
		//Camber
		CAMBER_TXT.text = string.Empty + CAMBER_VALUE + " %";
		// The car controller is turned on only for the four camber writes and is turned off again
		// right after them.
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().enabled = true;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().FrontLeftWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().FrontRightWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().RearLeftWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().RearRightWheelCollider.camber = CAMBER_VALUE;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<RCC_CarControllerV3>().enabled = false;
		// The apply button turns on only when the balance covers the 250 price; below that the
		// change is only a preview.
		if(PLAYER_MONEY >= 250){
			APPLY_CAMBER.interactable = true;
			APPLY_CAMBER.GetComponent<Image> ().sprite = BUTTON_ON;
		}
	}
	//saveit
	public void SAVE_CAMBER(){
		// The balance is not checked again here; it was checked when the button was turned on.
		if (APPLY_CAMBER.interactable) {
			// The purchase effect always appears at the same fixed world position, whatever car is
			// shown.
			GameObject CUR_FX = Instantiate (BUY_FX, new Vector3(203.15f, 29.46f, 261.43f), transform.rotation);
			AudioSource.PlayClipAtPoint (CHANGE_SND, GARAGE_CAMERA.transform.position, 0.8f);
			if (MENU_MANAGER.LANGUAGE == 1) {
				RND_V = Random.Range(0, 5);
				if (RND_V == 1) {
					AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
				}
			}
			// For example, a balance of 1000 becomes 750 and is saved right away.
			PLAYER_MONEY = (PLAYER_MONEY - 250);
			CURRENT_MONEY_TXT.text = string.Empty + PLAYER_MONEY;
			ES2.Save(PLAYER_MONEY, "PLAYER_MONEY");
			//Save it
			ES2.Save (CAMBER_VALUE, CAMBER_KEY);
			//Apply
			APPLY_CAMBER.interactable = false;
			APPLY_CAMBER.GetComponent<Image> ().sprite = BUTTON_OFF;
		}
	}




	//-------------------------COLORs
	public void TO_COLORS(){
		// The light is shown as soon as the panel opens, so the colour buttons are previewed on a
		// lit car.
		TO_COLOR_OBJ.SetActive (true);
		AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
		HIDE_ALL ();
		COLORS_MENU.SetActive (true);
		APPLY_COLOR.interactable = false;
		APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_OFF;
		LIGHT_CAR_NUMBER = 0;
		LIGHT_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		LIGHT_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT";
		// LIGHT_ON is loaded here, but SAVE_COLOR_ sets it again before saving.
		LIGHT_ON = ES2.Load<int>(LIGHT_KEY);
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().SHOW_LIGHT ();
		string R_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_R";
		string G_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_G";
		string B_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_B";
		float SAVED_R = ES2.Load<float>(R_KEY);
		float SAVED_G = ES2.Load<float>(G_KEY);
		float SAVED_B = ES2.Load<float>(B_KEY);
	}
	//SET ON
	public void SET_WHITE(){
		// More than 499 means at least 500, the price that SAVE_COLOR_ takes off.
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			// Only one of CHANGE_LIGHT's eight flags is true, and its place follows the CUR_COLOR
			// order, with white first and off last.
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (true, false, false, false, false, false, false, false);
			CUR_COLOR = 1;
		}
	}
	public void SET_GREEN(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, true, false, false, false, false, false, false);
			CUR_COLOR = 2;
		}
	}
	public void SET_YELLOW(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, true, false, false, false, false, false);
			CUR_COLOR = 3;
		}
	}
	public void SET_RED(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, false, true, false, false, false, false);
			CUR_COLOR = 4;
		}
	}
	public void SET_ORANGE(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, false, false, true, false, false, false);
			CUR_COLOR = 5;
		}
	}
	public void SET_BLUE(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, false, false, false, true, false, false);
			CUR_COLOR = 6;
		}
	}
	public void SET_PINK(){
		if (PLAYER_MONEY > 499) {
			APPLY_COLOR.interactable = true;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
			MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, false, false, false, false, true, false);
			CUR_COLOR = 7;
		}
	}
	//OFF
	public void SET_OFF(){
		// Turning the light off needs no money, and SAVE_COLOR_ charges nothing when CUR_COLOR is
		// 8.
		APPLY_COLOR.interactable = true;
		APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_ON;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_LIGHT (false, false, false, false, false, false, false, true);
		CUR_COLOR = 8;
	}
	//SAVE
	public void SAVE_COLOR_(){
		if (APPLY_COLOR.interactable) {
			GameObject CUR_FX = Instantiate (BUY_FX, new Vector3(203.15f, 29.46f, 261.43f), transform.rotation);
			AudioSource.PlayClipAtPoint (CHANGE_SND, GARAGE_CAMERA.transform.position, 0.8f);
			if (MENU_MANAGER.LANGUAGE == 1) {
				RND_V = Random.Range(0, 5);
				if (RND_V == 1) {
					AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
				}
			}
			// A colour costs 500, so a balance of 800 becomes 300; the off choice leaves the
			// balance as it is.
			if (CUR_COLOR != 8) {
				PLAYER_MONEY = (PLAYER_MONEY - 500);
				CURRENT_MONEY_TXT.text = string.Empty + PLAYER_MONEY;
			}
			// LIGHT_ON is saved as 1 first, and the CUR_COLOR 8 branch below then saves 0 under
			// the same key, so the later write wins.
			LIGHT_ON = 1;
			ES2.Save (PLAYER_MONEY, "PLAYER_MONEY");
			//Save it
			ES2.Save (LIGHT_ON, LIGHT_KEY);
			//colors
			string R_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_R";
			string G_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_G";
			string B_KEY = "CAR" + LIGHT_CAR_NUMBER + "_LIGHT_B";
			// Each colour is saved as three channel values from 0 to 1 under per-car R, G and B
			// keys; orange, for example, is 1, 0.5, 0.
			if (CUR_COLOR == 1) {
				ES2.Save (1f, R_KEY);
				ES2.Save (1f, G_KEY);
				ES2.Save (1f, B_KEY);
			}
			if (CUR_COLOR == 2) {
				ES2.Save (0f, R_KEY);
				ES2.Save (1f, G_KEY);
				ES2.Save (0f, B_KEY);
			}
			if (CUR_COLOR == 3) {
				ES2.Save (1f, R_KEY);
				ES2.Save (1f, G_KEY);
				ES2.Save (0f, B_KEY);
			}
			if (CUR_COLOR == 4) {
				ES2.Save (1f, R_KEY);
				ES2.Save (0f, G_KEY);
				ES2.Save (0f, B_KEY);
			}
			if (CUR_COLOR == 5) {
				ES2.Save (1f, R_KEY);
				ES2.Save (0.5f, G_KEY);
				ES2.Save (0f, B_KEY);
			}
			if (CUR_COLOR == 6) {
				ES2.Save (0f, R_KEY);
				ES2.Save (0f, G_KEY);
				ES2.Save (1f, B_KEY);
			}
			if (CUR_COLOR == 7) {
				ES2.Save (1f, R_KEY);
				ES2.Save (0f, G_KEY);
				ES2.Save (1f, B_KEY);
			}
			// Turning the light off saves the light flag as 0 and all three channels as 0.
			if (CUR_COLOR == 8) {
				ES2.Save (0, LIGHT_KEY);
				ES2.Save (0f, R_KEY);
				ES2.Save (0f, G_KEY);
				ES2.Save (0f, B_KEY);
			}
			//Apply
			APPLY_COLOR.interactable = false;
			APPLY_COLOR.GetComponent<Image> ().sprite = BUTTON_OFF;
		}
	}
	//PLATE CAR
	public void TO_PLATE(){
		// Opening the panel fills the input box with the name saved for this car and turns apply
		// off.
		AudioSource.PlayClipAtPoint (UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
		HIDE_ALL ();
		PLATE_MENU.SetActive (true);
		PLATE_CAR_NUMBER = 0;
		PLATE_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		// Key built the same way as the camber key, for example "CAR3_NAME" when SPAWN_CAR_ is 2.
		NAME_KEY = "CAR" + PLATE_CAR_NUMBER + "_NAME";
		CAR_NAME = ES2.Load<string>(NAME_KEY);
		INPUT.text = CAR_NAME + string.Empty;
		APPLY_NAME.interactable = false;
		APPLY_NAME.GetComponent<Image> ().sprite = BUTTON_OFF;
	}
	//Change Name
	public void CHANGE_PLATE(){
		// The new name is shown on the car even when the 300 price cannot be paid, but apply turns
		// on only when it can.
		if(PLAYER_MONEY >= 300){
			APPLY_NAME.interactable = true;
			APPLY_NAME.GetComponent<Image> ().sprite = BUTTON_ON;
		}
		CAR_NAME = INPUT.text;
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().CHANGE_NAME(CAR_NAME);
	}
	//save it
	public void SAVE_PLATE(){
		if (APPLY_NAME.interactable) {
			GameObject CUR_FX = Instantiate (BUY_FX, new Vector3(203.15f, 29.46f, 261.43f), transform.rotation);
			AudioSource.PlayClipAtPoint (CHANGE_SND, GARAGE_CAMERA.transform.position, 0.8f);
			if (MENU_MANAGER.LANGUAGE == 1) {
				RND_V = Random.Range(0, 5);
				if (RND_V == 1) {
					AudioSource.PlayClipAtPoint (VOICE_ [Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1f);
				}
			}
			// The 300 price is subtracted without checking again, as the button was turned on only
			// when the balance was high enough.
			PLAYER_MONEY = (PLAYER_MONEY - 300);
			CURRENT_MONEY_TXT.text = string.Empty + PLAYER_MONEY;
			ES2.Save (PLAYER_MONEY, "PLAYER_MONEY");
			//Save it
			ES2.Save (INPUT.text, NAME_KEY);
			//Apply
			APPLY_NAME.interactable = false;
			APPLY_NAME.GetComponent<Image> ().sprite = BUTTON_OFF;
		}
	}



	public void BACK_TO_MAIN(){
		// CUSTOMIZER_.LOAD_NAME runs before the panels switch, each time the player goes back to
		// the main panel.
		MENU_MANAGER.CURRENT_CAR_OBJ.GetComponent<CUSTOMIZER_> ().LOAD_NAME ();
		TO_COLOR_OBJ.SetActive (false);
		AudioSource.PlayClipAtPoint (BACK_CLICK, GARAGE_CAMERA.transform.position, 0.7f);
		HIDE_ALL ();
		MAIN_UI.SetActive (true);
	}

	/// <summary>
	/// Also hides MAIN_UI, so every caller must turn on the one panel it wants after calling this.
	/// </summary>
	private void HIDE_ALL(){
		MAIN_UI.SetActive (false);
		BACK_MENU.SetActive (false);
		FRONT_MENU.SetActive (false);
		MIDDLE_MENU.SetActive (false);
		WHEELS_MENU.SetActive (false);
		CAMBER_MENU.SetActive (false);
		COLORS_MENU.SetActive (false);
		PLATE_MENU.SetActive (false);
	}


}
