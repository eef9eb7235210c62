/*
 * Runs the taxi side job: going on and off duty, spawning a passenger after a countdown, scoring
 * the ride by a comfort value, paying the fare out one unit at a time, and raising a driver rank
 * from 0 to 10 that is saved with ES2. Update is a per-frame state machine driven by the static
 * PASSENGER_* flags. This class never sets PICKUP, COMPLETE, HIT, AIR or GENDER to true; it only
 * reacts to them. A ride goes from spawn, to pickup setup, to hits or time loss, to either payout
 * or failure. The button handlers CLOSE_COMPLETE, CLOSE_FAIL and END_FUEL then clear the shared
 * flags here and on RACE_MANAGER, MEDIC_MANAGER and COP_MANAGER, and restart the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TAXI_MANAGER : MonoBehaviour
{

	/// <summary>
	/// Pickup points, one array per map: the first is used when MENU_MANAGER.LOADING_LEVEL is 0 and
	/// the second otherwise. Only x and z place the passenger, who is always spawned at height 30.
	/// The y component is used as the yaw angle.
	/// </summary>
	public Vector3[] PASSENGER_POSITION, PASSENGER_POSITION2;
	/// <summary>
	/// Drop-off points, chosen per map in the same way as pickups, but used as full positions with
	/// no height override.
	/// </summary>
	public Vector3[] TARGET_POSITION, TARGET_POSITION2;

	public AudioClip NEGATIVE;

	int JOBS_PER_LEVEL;
	float PROGRESS_GAIN;

	public GameObject FALIED_TIME_UI;
	public GameObject TIME_OBJ;
	public Image TIME_FILL;
	/// <summary>
	/// Time left on a timed ride, as a bar fraction. It starts at 0.7 and drains 1/70 per second,
	/// so comfort is zeroed after (0.7 - 0.2) * 70 = 35 seconds.
	/// </summary>
	float TIME__;
	/// <summary>
	/// Blink clock for the low-time bar; it cycles from 0 to 1 second.
	/// </summary>
	float TIME_LOW;
	/// <summary>
	/// Equals 1 on a timed ride. Random.Range(0, 3) gives 0, 1 or 2, so one ride in three is timed.
	/// </summary>
	int TIME_RND;

	public GameObject WORD_DAY;
	public GameObject STOP_;
	public GameObject STOP2_;

	public GameObject AUDIO_OBJ;

	public AudioClip VOICE_ZADANIE;
	public AudioClip[] VOICE_COMPLETE;
	public AudioClip[] VOICE_FAIL;
	/// <summary>
	/// Set once the pickup setup block has run, so it runs only once per ride. It is cleared again
	/// at completion and on every reset.
	/// </summary>
	bool BLACK_;

	public Button COMPLETE_BUTTON;

	public GameObject[] PASSENGER_PREFAB;
	public GameObject TARGET_PREFAB;

	public GameObject BLACK_FX;

	public GameObject TAXI_UI_NEW_CLIENT;
	public GameObject TAXI_UI_START;
	public GameObject TAXI_UI_NEW_LEVEl;
	public GameObject TAXI_UI_COMPLETE;
	public GameObject TAXI_UI_CONTROL;
	public GameObject TAXI_UI_FAIL;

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
	/// Makes the airborne cry play once per airborne spell; it is re-armed when PASSENGER_AIR goes
	/// false.
	/// </summary>
	bool air_snd;

	/// <summary>
	/// When false, the woman clip arrays are used; when true, the man clip arrays are used.
	/// </summary>
	public static bool PASSENGER_GENDER;
	public static bool PASSENGER_PICKUP;
	public static bool PASSENGER_COMPLETE;
	public static bool PASSENGER_HIT;
	public static bool PASSENGER_AIR;
	public static bool PASSENGER_FAIL;

	/// <summary>
	/// Ride comfort, starting at 1. It sets the fare bonus and the progress gain, and falling below
	/// 0.01 fails the ride.
	/// </summary>
	float PASSENGER_COMFORT_;


	int SND_RND;

	/// <summary>
	/// Payout accumulator; one unit of money is paid each time it passes 1.
	/// </summary>
	float TIMER_MONEY;
	float TIMER_MONEY_ACS;

	/// <summary>
	/// Countdown to the next passenger. It runs at half speed and spawns the passenger once it
	/// falls below 1.
	/// </summary>
	float PASSENGER_TIMER;
	int PASSENGER_RND;

	/// <summary>
	/// True while a passenger exists. It blocks further spawns until a handler clears it.
	/// </summary>
	bool PASSENGER_CREATE;

	/// <summary>
	/// A level-up waiting to be shown. It is applied only after the complete panel closes.
	/// </summary>
	bool NEW_LEVEL_;

	int POSITION_RND;
	/// <summary>
	/// ALL_MONEY is the fare for this ride; ADD_MONEY is how much of it has been paid so far.
	/// </summary>
	int ALL_MONEY;
	int ADD_MONEY;

	int LICENSE;

	void Start()
	{
		// The duty toggle in SWITCH_ works only when this loaded value is 1.
		LICENSE = ES2.Load<int> ("TAXI_LICENSE");

		BLACK_ = false;
		// All three job flags start cleared, so no job is active when the scene loads.
		GAME_MANAGER.MEDIC_DRIVER = false;
		GAME_MANAGER.TAXI_DRIVER = false;
		GAME_MANAGER.COP_DRIVER = false;
	}

	void START_INFO()
	{
		// Below level 10 the bar shows level / 10, and the percent text is level * 10000 / 1000 in
		// integer math. For example, level 7 shows 70 %.
		if (GAME_MANAGER.TAXI_DRIVER_LEVEL < 10) {
			if (MENU_MANAGER.LANGUAGE == 0) {
				START_UI_LEVEL_TXT.text = "LEVEL " + GAME_MANAGER.TAXI_DRIVER_LEVEL;
			} else {
				START_UI_LEVEL_TXT.text = "УРОВЕНЬ " + GAME_MANAGER.TAXI_DRIVER_LEVEL;
			}
			START_UI_LEVEL_FILL.fillAmount = GAME_MANAGER.TAXI_DRIVER_LEVEL / 10f;
			START_UI_LEVEL_TXT2.text = Mathf.Round(GAME_MANAGER.TAXI_DRIVER_LEVEL * 10000 / 1000) + " %";
		} else {
			START_UI_LEVEL_TXT2.text = "100 %";
			if (MENU_MANAGER.LANGUAGE == 0) {
				START_UI_LEVEL_TXT.text = "LEVEL 10";
			} else {
				START_UI_LEVEL_TXT.text = "УРОВЕНЬ 10";
			}
			START_UI_LEVEL_FILL.fillAmount = 1f;
		}
		// Language 0 is English and any other value is Russian. A level outside 0..10 leaves the
		// rank title unchanged.
		if (MENU_MANAGER.LANGUAGE == 0) {
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 0) {
				START_UI_LEVEL_TXT_DESCR.text = "BEGINNER";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 1) {
				START_UI_LEVEL_TXT_DESCR.text = "ROOKIE";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 2) {
				START_UI_LEVEL_TXT_DESCR.text = "STUDENT";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 3) {
				START_UI_LEVEL_TXT_DESCR.text = "REGULAR";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 4) {
				START_UI_LEVEL_TXT_DESCR.text = "STRONG";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 5) {
				START_UI_LEVEL_TXT_DESCR.text = "RACER";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 6) {
				START_UI_LEVEL_TXT_DESCR.text = "MASTER";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 7) {
				START_UI_LEVEL_TXT_DESCR.text = "EXPERT";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 8) {
				START_UI_LEVEL_TXT_DESCR.text = "PROFESSIONAL";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 9) {
				START_UI_LEVEL_TXT_DESCR.text = "ELITE";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 10) {
				START_UI_LEVEL_TXT_DESCR.text = "LEGEND";
			}
		} else {
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 0) {
				START_UI_LEVEL_TXT_DESCR.text = "ЧАЙНИК";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 1) {
				START_UI_LEVEL_TXT_DESCR.text = "НОВИЧОК";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 2) {
				START_UI_LEVEL_TXT_DESCR.text = "СТУДЕНТ";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 3) {
				START_UI_LEVEL_TXT_DESCR.text = "ОБЫЧНЫЙ";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 4) {
				START_UI_LEVEL_TXT_DESCR.text = "УВЕРЕННЫЙ";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 5) {
				START_UI_LEVEL_TXT_DESCR.text = "ГОНЩИК";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 6) {
				START_UI_LEVEL_TXT_DESCR.text = "МАСТЕР";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 7) {
				START_UI_LEVEL_TXT_DESCR.text = "ЭКСПЕРТ";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 8) {
				START_UI_LEVEL_TXT_DESCR.text = "ПРОФЕССИОНАЛ";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 9) {
				START_UI_LEVEL_TXT_DESCR.text = "ЭЛИТА";
			}
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 10) {
				START_UI_LEVEL_TXT_DESCR.text = "ЛЕГЕНДА";
			}
		}
	}

	public void SWITCH_()
	{
		// Duty can be toggled only with a taxi license, outside races and missions and not while
		// a fare is being paid; otherwise a refusal sound plays.
		if (GAME_MANAGER.IN_RACE == false & LICENSE == 1 & GAME_MANAGER.IN_MISSION == false & PASSENGER_COMPLETE == false) {
			// Going on duty has no further condition. Going off duty is blocked while a passenger
			// is on board, and it also removes a passenger who is waiting to be picked up.
			if (GAME_MANAGER.TAXI_DRIVER == false) {
				AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
				GAME_MANAGER.TAXI_DRIVER = true;
				WORD_DAY.SetActive (false);
			} else if (PASSENGER_PICKUP == false) {
				gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS ();
				AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
				// TAXI_DRIVER is true in this branch, so this toggle always turns duty off.
				GAME_MANAGER.TAXI_DRIVER = !GAME_MANAGER.TAXI_DRIVER;
				if (PASSENGER_CREATE == true) {
					GameObject[] gos = GameObject.FindGameObjectsWithTag ("PASSENGER_PREFAB");
					foreach (GameObject go in gos) {
						Destroy (go);
					}
					PASSENGER_CREATE = false;
				}
			}
			
			// Only reached just after going on duty. It loads the saved rank and starts a
			// countdown of 5..9, which at half speed takes 8 to 16 seconds to drop below 1.
			if (GAME_MANAGER.TAXI_DRIVER == true & PASSENGER_PICKUP == false) {
				if (ES2.Exists ("TAXI_DRIVER_LEVEL")) {
					GAME_MANAGER.TAXI_DRIVER_LEVEL = ES2.Load<int> ("TAXI_DRIVER_LEVEL");
				}
				if (ES2.Exists ("TAXI_DRIVER_PROGRESS")) {
					GAME_MANAGER.TAXI_DRIVER_PROGRESS = ES2.Load<float> ("TAXI_DRIVER_PROGRESS");
				}
				
				
				START_INFO ();
				PASSENGER_TIMER = Random.Range (5, 10);
				TAXI_UI_START.SetActive (true);
				BUTTON_.sprite = BUTTON_ON;
				BUTTON_ICON.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			}
			// Off duty: hide the start panel and dim the button icon.
			if (GAME_MANAGER.TAXI_DRIVER == false) {
				TAXI_UI_START.SetActive (false);
				BUTTON_.sprite = BUTTON_OFF;
				BUTTON_ICON.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			}
		} else {
			AudioSource.PlayClipAtPoint(NEGATIVE, Camera.main.transform.position);
		}
	}

	void Update ()
	{
		// Nothing below runs off duty, including payout and fail handling.
		if (GAME_MANAGER.TAXI_DRIVER == false) {
			return;
		}

		// No new passenger is spawned while fuel is at 0; the countdown simply pauses.
		if (PASSENGER_TIMER > 0 & PASSENGER_CREATE == false & GAME_MANAGER.TAXI_DRIVER == true & GAME_MANAGER.PLAYER_FUEL > 0) {
			PASSENGER_TIMER -= Time.deltaTime / 2;
			if (PASSENGER_TIMER < 1) {
				TAXI_UI_START.SetActive (false);
				PASSENGER_RND = Random.Range (0, PASSENGER_PREFAB.Length);
				
				if (MENU_MANAGER.LOADING_LEVEL == 0) {
					POSITION_RND = Random.Range (0, PASSENGER_POSITION.Length);
					// The prefab is rotated only around y, using the stored yaw.
					GameObject SMartCity_Passenger = Instantiate (PASSENGER_PREFAB [PASSENGER_RND], new Vector3 (PASSENGER_POSITION[POSITION_RND].x, 30, PASSENGER_POSITION[POSITION_RND].z), transform.rotation);
					SMartCity_Passenger.transform.eulerAngles = new Vector3 (0, PASSENGER_POSITION [POSITION_RND].y, 0);
				} else {
					POSITION_RND = Random.Range (0, PASSENGER_POSITION2.Length);
					GameObject DownTown_Passenger = Instantiate (PASSENGER_PREFAB [PASSENGER_RND], new Vector3 (PASSENGER_POSITION2 [POSITION_RND].x, 30, PASSENGER_POSITION2 [POSITION_RND].z), transform.rotation);
					DownTown_Passenger.transform.eulerAngles = new Vector3 (0, PASSENGER_POSITION2 [POSITION_RND].y, 0);
				}
				// The 3D icons stay hidden for the whole job; each close handler shows them again.
				gameObject.GetComponent<GAME_MANAGER> ().HIDE_3D_ICONS ();
				PASSENGER_CREATE = true;
				BLACK_ = false;
				AudioSource.PlayClipAtPoint (CALL_SND, Camera.main.transform.position);
				PASSENGER_COMFORT_ = 1;
				TAXI_UI_NEW_CLIENT.SetActive (true);
				// Hides the new-client banner after 3 real seconds.
				StartCoroutine (NEW_CLIENT ());
				if (MENU_MANAGER.LANGUAGE == 1) {
					AUDIO_OBJ.GetComponent<AudioSource> ().clip = VOICE_ZADANIE;
					AUDIO_OBJ.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		// Drains only on timed rides, and only until TIME_RND is cleared by the fail block.
		if (PASSENGER_PICKUP == true & TIME_RND == 1 & TIME__ > 0) {
			TIME__ -= Time.deltaTime / 70;
			TIME_FILL.fillAmount = TIME__;
			// Under 0.25 the bar blinks: it is hidden for the first half of each 1-second cycle
			// and shown for the second half.
			if (TIME__ < 0.25f) {
				TIME_LOW += Time.deltaTime;
				if (TIME_LOW < 0.5f) {
					TIME_FILL.color = new Color (1, 1, 1, 0);
				} else {
					TIME_FILL.color = new Color (1, 1, 1, 1);
				}
				if (TIME_LOW > 1) {
					TIME_LOW = 0;
				}
			}
			// Zero comfort triggers the fail block further down in this same frame.
			if (TIME__ < 0.2f) {
				PASSENGER_COMFORT_ = 0;
			}
		}

		// Pickup setup runs once per ride. It rolls the timer, resets comfort and money, shows the
		// control panel and spawns the drop-off target.
		if (PASSENGER_PICKUP == true & BLACK_ == false) {
			TIME_RND = Random.Range (0, 3);
			if (TIME_RND == 1) {
				TIME__ = 0.7f;
				TIME_OBJ.SetActive (true);
				TIME_FILL.fillAmount = TIME__;
				TIME_FILL.color = new Color (1, 1, 1, 1);
			}
			STOP_.SetActive (true);
			STOP2_.SetActive (true);
			AudioSource.PlayClipAtPoint (DOOR_CLOSED_SND, Camera.main.transform.position);
			PASSENGER_COMFORT_ = 1;
			ALL_MONEY = 0;
			ADD_MONEY = 0;
			PASSENGER_FAIL = false;
			PASSENGER_HIT = false;
			CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_;
			// The percent is comfort * 10000 / 100, i.e. comfort * 100. For example, 0.73 shows 73
			// %.
			CONTROL_FILL_TEXT.text = Mathf.Round (PASSENGER_COMFORT_ * 10000 / 100) + " %";
			BLACK_FX.SetActive (true);
			TAXI_UI_CONTROL.SetActive (true);
			BLACK_ = true;

			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				POSITION_RND = Random.Range (0, TARGET_POSITION.Length);
				GameObject SMartCity_Passenger_Target = Instantiate (TARGET_PREFAB, TARGET_POSITION [POSITION_RND], transform.rotation);
			} else {
				POSITION_RND = Random.Range (0, TARGET_POSITION2.Length);
				GameObject Downtown_Passenger_Target = Instantiate (TARGET_PREFAB, TARGET_POSITION2 [POSITION_RND], transform.rotation);
			}
		}

		if (PASSENGER_AIR == false) {
			air_snd = false;
		}
		// PASSENGER_GENDER picks the clip set, one random clip per airborne spell.
		if (PASSENGER_AIR == true & air_snd == false) {
			if (PASSENGER_GENDER == false) {
				SND_RND = Random.Range (0, WOMAN_AIR_SND.Length);
				AudioSource.PlayClipAtPoint (WOMAN_AIR_SND [SND_RND], Camera.main.transform.position);
			} else {
				SND_RND = Random.Range (0, MAN_AIR_SND.Length);
				AudioSource.PlayClipAtPoint (MAN_AIR_SND [SND_RND], Camera.main.transform.position);
			}
			air_snd = true;
		}

		// Each raised hit is handled once and then cleared. It costs 0.15..0.3 comfort, so a first
		// hit leaves 0.7..0.85. No deduction is made if comfort is already at or below 0.
		if (PASSENGER_HIT == true & PASSENGER_FAIL == false) {
			if (PASSENGER_GENDER == false) {
				SND_RND = Random.Range (0, WOMAN_HIT_SND.Length);
				AudioSource.PlayClipAtPoint (WOMAN_HIT_SND [SND_RND], Camera.main.transform.position);
			} else {
				SND_RND = Random.Range (0, MAN_HIT_SND.Length);
				AudioSource.PlayClipAtPoint (MAN_HIT_SND [SND_RND], Camera.main.transform.position);
			}
			if (PASSENGER_COMFORT_ > 0) {
				PASSENGER_COMFORT_ = PASSENGER_COMFORT_ - Random.Range (0.15f, 0.3f);
			}
			CONTROL_FILL_IMG.fillAmount = PASSENGER_COMFORT_;
			CONTROL_FILL_TEXT.text = Mathf.Round (PASSENGER_COMFORT_ * 10000 / 100) + " %";
			PASSENGER_HIT = false;
		}

		// Runs once per ride, because it clears PASSENGER_PICKUP and returns. The fare is fixed
		// here and counted out in later frames.
		if (PASSENGER_COMPLETE == true & PASSENGER_PICKUP == true) {
			TIME_OBJ.SetActive (false);
			COMPLETE_BUTTON.interactable = false;
			STOP_.SetActive (false);
			STOP2_.SetActive (false);
			
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL == 0) {
				// The comfort bonus is comfort times 10, rounded down; with fare 10..29 from
				// Random.Range's exclusive upper bound, a ride at 0.8 comfort pays 18..37 and a
				// perfect one 20..39.
				ALL_MONEY = Random.Range (10, 30) + (int)(PASSENGER_COMFORT_ * 10);
			} else {
				// At level 3 a perfect ride adds 1 * 10 * 3 = 30 on top of the 10..29 base, and a
				// ride at 0.8 comfort adds 24.
				ALL_MONEY = Random.Range (10, 30) + (int)(PASSENGER_COMFORT_ * 10 * GAME_MANAGER.TAXI_DRIVER_LEVEL);
			}
			
			AudioSource.PlayClipAtPoint (DOOR_CLOSED_SND, Camera.main.transform.position);
			BLACK_FX.SetActive (true);
			StartCoroutine (COMPLETE_VOICE ());
			// At level 10 progress no longer grows and the bar simply shows full.
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL < 10) {
				JOBS_PER_LEVEL = 0;
				PROGRESS_GAIN = 0;
				if (GAME_MANAGER.TAXI_DRIVER_LEVEL > 0) {
					// Each level needs more rides to fill: at level 2, JOBS_PER_LEVEL is 5, so a ride at
					// comfort 0.8 adds 0.16 progress and about seven such rides fill the bar.
					JOBS_PER_LEVEL = GAME_MANAGER.TAXI_DRIVER_LEVEL + 3;
					PROGRESS_GAIN = PASSENGER_COMFORT_ / JOBS_PER_LEVEL;
					GAME_MANAGER.TAXI_DRIVER_PROGRESS += PROGRESS_GAIN;
				} else {
					// At level 0 a ride adds comfort / 2, so two perfect rides fill the bar.
					GAME_MANAGER.TAXI_DRIVER_PROGRESS += PASSENGER_COMFORT_ / 2;
				}

				// Progress above 0.99 snaps to 1 and marks a level-up. This step also absorbs
				// float rounding after several fractional gains.
				if (GAME_MANAGER.TAXI_DRIVER_PROGRESS > 0.99f) {
					GAME_MANAGER.TAXI_DRIVER_PROGRESS = 1f;
					NEW_LEVEL_ = true;
				}

				COMPLETE_LEVEL_TXT.text = Mathf.Round (GAME_MANAGER.TAXI_DRIVER_PROGRESS * 10000 / 100) + " %";
				COMPLETE_LEVEL_IMG.fillAmount = GAME_MANAGER.TAXI_DRIVER_PROGRESS;

			} else {
				COMPLETE_LEVEL_TXT.text = "100 %";
				COMPLETE_LEVEL_IMG.fillAmount = 1f;
			}
			TAXI_UI_COMPLETE.SetActive (true);
			TAXI_UI_CONTROL.SetActive (false);

			BLACK_ = false;
			PASSENGER_PICKUP = false;
			// Returning skips the payout and level-up checks for this frame.
			return;
		}

		// Lets the player close the complete panel only once the whole fare has been counted out.
		if (ADD_MONEY == ALL_MONEY) {
			COMPLETE_BUTTON.interactable = true;
		}
		// Coins speed up during a payout. The step is 5 * deltaTime plus TIMER_MONEY_ACS, which
		// keeps growing until CLOSE_COMPLETE resets it. At 60 fps the first coin takes about 12
		// frames, and later ones take fewer.
		if (ADD_MONEY < ALL_MONEY & PASSENGER_COMPLETE == true) {
			TIMER_MONEY += Time.deltaTime * 5 + TIMER_MONEY_ACS;
			TIMER_MONEY_ACS += Time.deltaTime / 10;
			if (TIMER_MONEY > 1) {
				ADD_MONEY += 1;
				// Money is credited to the player one unit at a time, alongside the on-screen
				// counter.
				GAME_MANAGER.PLAYER_MONEY += 1;
				TIMER_MONEY = 0;
				AudioSource.PlayClipAtPoint (MONEY_SND, Camera.main.transform.position);
			}
			COMPLETE_MONEY_TXT.text = "+ " + ADD_MONEY;
		}

		// Waits until CLOSE_COMPLETE has hidden the complete panel, then raises the level once.
		if (NEW_LEVEL_ == true & TAXI_UI_COMPLETE.activeInHierarchy == false) {
			TAXI_UI_NEW_LEVEl.SetActive (true);
			GAME_MANAGER.TAXI_DRIVER_LEVEL += 1;
			// From level 10 the level-up panel shows full. Below that it shows level / 10; for
			// example, level 4 shows 40 %.
			if (GAME_MANAGER.TAXI_DRIVER_LEVEL > 9) {
				LEVELUP_LEVEL_IMG.fillAmount = 1f;
				LEVELUP_LEVEL_TXT.text = "100 %";
			} else {
				LEVELUP_LEVEL_IMG.fillAmount = GAME_MANAGER.TAXI_DRIVER_LEVEL / 10f;
				LEVELUP_LEVEL_TXT.text = Mathf.Round (GAME_MANAGER.TAXI_DRIVER_LEVEL * 10000 / 1000) + " %";
			}

			// The coroutine zeroes progress and saves both level and progress.
			StartCoroutine (NEW_LEVEL ());
			NEW_LEVEL_ = false;
		}



		// This block repeats every frame until CLOSE_FAIL clears PASSENGER_PICKUP. The panel check
		// below limits the voice, door sound and target removal to the first failing frame.
		if (PASSENGER_COMFORT_ < 0.01f & PASSENGER_PICKUP == true) {
			TIME_OBJ.SetActive (false);
			TAXI_UI_CONTROL.SetActive (false);
			STOP_.SetActive (false);
			STOP2_.SetActive (false);
			
			if (TAXI_UI_FAIL.activeInHierarchy == false & FALIED_TIME_UI.activeInHierarchy == false) {
				StartCoroutine (FAIL_VOICE ());
				AudioSource.PlayClipAtPoint (DOOR_CLOSED_SND, Camera.main.transform.position);
				BLACK_FX.SetActive (true);
				GameObject[] gos = GameObject.FindGameObjectsWithTag ("PASSENGER_TARGET");
				foreach (GameObject go in gos) {
					Destroy (go);
				}
			}
			// A timed ride that failed shows the time-out panel alone; TIME_RND is cleared so the
			// clock stops draining.
			if (TIME_RND == 1) {
				FALIED_TIME_UI.SetActive (true);
				TIME_RND = 0;
			} else if (FALIED_TIME_UI.activeInHierarchy == false) {
				TAXI_UI_FAIL.SetActive (true);
			}
			PASSENGER_FAIL = true;
			CONTROL_FILL_IMG.fillAmount = 0;
			
			CONTROL_FILL_TEXT.text = "0 %";
		}
	}


	public void END_FUEL()
	{
		// Resets the job when fuel runs out. It destroys the passenger and target, clears this
		// class's flags and those of the race, medic and cop managers, and sets a new 10..19
		// countdown. Duty stays on, so the countdown resumes once fuel is above 0.
		gameObject.GetComponent<GAME_MANAGER> ().SHOW_3D_ICONS ();
		TIME_OBJ.SetActive (false);
		TAXI_UI_CONTROL.SetActive (false);

		GameObject[] gos = GameObject.FindGameObjectsWithTag ("PASSENGER_PREFAB");
		foreach (GameObject go in gos) {
			Destroy (go);
		}
		
		GameObject[] gos1 = GameObject.FindGameObjectsWithTag ("PASSENGER_TARGET");
		foreach (GameObject go in gos1) {
			Destroy (go);
		}
		PASSENGER_PICKUP = false;
		PASSENGER_FAIL = false;
		TAXI_UI_FAIL.SetActive (false);
		PASSENGER_CREATE = false;
		BLACK_ = false;
		PASSENGER_TIMER = Random.Range (10, 20);
		RACE_MANAGER.START_RACE = false;
		GAME_MANAGER.IN_RACE_POINT = 0;
		PASSENGER_COMPLETE = false;
		
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_COMPLETE = false;
		FALIED_TIME_UI.SetActive (false);
		FALIED_TIME_UI.SetActive (false);
		TIME_OBJ.SetActive (false);
		PASSENGER_PICKUP = false;
		PASSENGER_FAIL = false;
		TAXI_UI_FAIL.SetActive (false);
		
		PASSENGER_CREATE = false;
		BLACK_ = false;
		
		PASSENGER_TIMER = Random.Range (10, 20);
		RACE_MANAGER.START_RACE = false;
		GAME_MANAGER.IN_RACE_POINT = 0;
		
		PASSENGER_COMPLETE = false;
		
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		
		PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_COMPLETE = false;

	}


	/// <summary>
	/// Plays a random failure voice line after 1 real second, for language 1 only.
	/// WaitForSecondsRealtime ignores Time.timeScale.
	/// </summary>
	IEnumerator FAIL_VOICE()
	{
		yield return new WaitForSecondsRealtime(1);
		if (MENU_MANAGER.LANGUAGE == 1) {
			AUDIO_OBJ.GetComponent<AudioSource> ().clip = VOICE_FAIL [Random.Range (0, VOICE_FAIL.Length)];
			AUDIO_OBJ.GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// After half a real second, plays a thank-you clip matching PASSENGER_GENDER, for language 1
	/// only.
	/// </summary>
	IEnumerator COMPLETE_VOICE()
	{
		yield return new WaitForSecondsRealtime(0.5f);
		if (MENU_MANAGER.LANGUAGE == 1) {
			if (PASSENGER_GENDER == false) {
				SND_RND = Random.Range (0, WOMAN_COMPLETE_SND.Length);
				AudioSource.PlayClipAtPoint (WOMAN_COMPLETE_SND [SND_RND], Camera.main.transform.position);            
			} else {
				SND_RND = Random.Range (0, MAN_COMPLETE_SND.Length);
				AudioSource.PlayClipAtPoint (MAN_COMPLETE_SND [SND_RND], Camera.main.transform.position);
			}
		}
	}

	/// <summary>
	/// Progress is reset to 0 before level and progress are saved, so the new level starts empty.
	/// </summary>
	IEnumerator NEW_LEVEL()
	{

		GAME_MANAGER.TAXI_DRIVER_PROGRESS = 0;
		ES2.Save<int> (GAME_MANAGER.TAXI_DRIVER_LEVEL, "TAXI_DRIVER_LEVEL");
		ES2.Save<float> (GAME_MANAGER.TAXI_DRIVER_PROGRESS, "TAXI_DRIVER_PROGRESS");

		// The new-level panel stays up for 3 real seconds.
		yield return new WaitForSecondsRealtime(3);
		TAXI_UI_NEW_LEVEl.SetActive (false);

	}

	/// <summary>
	/// Hides the new-client banner after 3 real seconds.
	/// </summary>
	IEnumerator NEW_CLIENT()
	{
		yield return new WaitForSecondsRealtime(3);
		TAXI_UI_NEW_CLIENT.SetActive (false);
	}


	/// <summary>
	/// Close button of the fail panels. It removes the passenger and target and clears the shared
	/// job flags. The next passenger comes after a 10..19 countdown, which is 18 to 36 seconds at
	/// half speed. No money or progress changes.
	/// </summary>
	public void CLOSE_FAIL()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag ("PASSENGER_PREFAB");
		foreach (GameObject go in gos) {
			Destroy (go);
		}
		
		GameObject[] gos1 = GameObject.FindGameObjectsWithTag ("PASSENGER_TARGET");
		foreach (GameObject go in gos1) {
			Destroy (go);
		}
		TIME_OBJ.SetActive (false);
		FALIED_TIME_UI.SetActive (false);
		gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS ();
		FALIED_TIME_UI.SetActive (false);
		TIME_OBJ.SetActive (false);
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		PASSENGER_PICKUP = false;
		PASSENGER_FAIL = false;
		TAXI_UI_FAIL.SetActive (false);
		PASSENGER_CREATE = false;
		BLACK_ = false;
		PASSENGER_TIMER = Random.Range (10, 20);
		RACE_MANAGER.START_RACE = false;
		GAME_MANAGER.IN_RACE_POINT = 0;
		PASSENGER_COMPLETE = false;
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_COMPLETE = false;
	}


	public void CLOSE_COMPLETE()
	{
		// A one-in-three roll arms a 40 ad timer, but only when that timer is at 0.
		int FOR_ADS = Random.Range (0, 3);
		if (FOR_ADS == 1 & MENU_MANAGER.APPODEAL_ADS_TIMER == 0)
		{
			MENU_MANAGER.APPODEAL_ADS_TIMER = 40;
		}
		
		
		TIME_OBJ.SetActive (false);
		gameObject.GetComponent<GAME_MANAGER>().SHOW_3D_ICONS ();
		
		if (MENU_MANAGER.LANGUAGE == 1) {
			AUDIO_OBJ.GetComponent<AudioSource> ().clip = VOICE_COMPLETE [Random.Range (0, VOICE_COMPLETE.Length)];
			AUDIO_OBJ.GetComponent<AudioSource> ().Play ();
		}


		GAME_MANAGER.SHOW_XP = true;
		// Saves money and progress. The level itself is saved by NEW_LEVEL.
		ES2.Save<int> (GAME_MANAGER.PLAYER_MONEY, "PLAYER_MONEY");
		ES2.Save<float> (GAME_MANAGER.TAXI_DRIVER_PROGRESS, "TAXI_DRIVER_PROGRESS");

		PASSENGER_CREATE = false;
		AudioSource.PlayClipAtPoint (UI_CLICK, Camera.main.transform.position);
		PASSENGER_PICKUP = false;
		// Resetting the payout timers makes the next payout start slowly again.
		TIMER_MONEY = 0;
		TIMER_MONEY_ACS = 0;
		ADD_MONEY = 0;
		RACE_MANAGER.START_RACE = false;
		GAME_MANAGER.IN_RACE_POINT = 0;
		PASSENGER_COMPLETE = false;
		
		MEDIC_MANAGER.PASSENGER_COMPLETE = false;
		
		PASSENGER_FAIL = false;
		MEDIC_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_FAIL = false;
		COP_MANAGER.PASSENGER_COMPLETE = false;
		// Hiding this panel lets a pending level-up run on the next Update.
		TAXI_UI_COMPLETE.SetActive (false);
		// A longer 20..39 countdown after a paid ride, which takes 38 to 76 seconds at half speed.
		PASSENGER_TIMER = Random.Range (20, 40);
		
		
		
		
		// Counts this ride toward daily mission 2 only when its type matches and the goal is not
		// yet met. The completion flag is set on the ride that reaches the goal.
		if (ES2.Load<string> ("DAILY_MISSION_2_TYPE") == "WIN_TAXI_JOB" && ES2.Load<int> ("DAILY_MISSION_2") < ES2.Load<int> ("DAILY_MISSION_2_NEED")) {
			ES2.Save (ES2.Load<int> ("DAILY_MISSION_2") + 1, "DAILY_MISSION_2");
			if (ES2.Load<int> ("DAILY_MISSION_2") == ES2.Load<int> ("DAILY_MISSION_2_NEED")) {
				GAME_MANAGER.DTAST_COMPELTE = true;
			}
		}
		
	}
}
