/*
 * Drives one level button in the school menu. On Start it reads saved ES2 flags for whichever of
 * the four level kinds is ticked. It marks finished levels with COMPLETE_SPR and adds to the
 * shared progress, and shows or hides CLOSE_UI for unfinished ones. START opens the level named by
 * this button's flags through the manager's SHOW_LEVEL and then CREATE_CAR. START_ does the same
 * from the manager's static SELECTED_TYPE, which Start uses to reopen a level when
 * SCHOOL_MANAGER.RESTORE is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCHOOLRACE_ : MonoBehaviour {

	public bool TAXI_;
	public bool MEDIC_;
	public bool COP_;
	public GameObject CLOSE_UI;

	public GameObject COMPLETE_UI;
	public Sprite COMPLETE_SPR;


	public GameObject MANAGER;

	public GameObject LEVEL_CANVAS;

	public bool PARKING;
	public bool CHECKPOINT;
	public bool ORIENTIR;
	public bool GUARD;

	/// <summary>
	/// Selects which saved keys this button reads. Start overwrites it with
	/// SCHOOL_MANAGER.SELECTED_LEVEL when restoring.
	/// </summary>
	public int INDEX;
	public void Start () {

		if(PARKING){
			// A stored 1 under the key without an underscore means complete. Each complete level
			// adds 3.125 to the static PROGRESS_, so 32 completed buttons add 100.
			if(ES2.Load<int>("SCHOOL_TRAFFIC"+INDEX)==1){
				SCHOOL_MANAGER.PROGRESS_+=3.125f;
				gameObject.GetComponent<Image>().sprite = COMPLETE_SPR;
				gameObject.GetComponent<Button>().interactable = false;
				COMPLETE_UI.SetActive(true);
				if(CLOSE_UI!=null){CLOSE_UI.SetActive(false);}
			}else{
				// When the level is not complete, a 0 under the underscored key keeps CLOSE_UI
				// shown, and any other value enables the button and hides it. With CLOSE_UI null
				// neither happens, so the button keeps its scene state.
				if(CLOSE_UI!=null){
					if(ES2.Load<int>("SCHOOL_TRAFFIC_"+INDEX)==0){
						CLOSE_UI.SetActive(true);
					}else{
						gameObject.GetComponent<Button>().interactable = true;
						CLOSE_UI.SetActive(false);
					}
				}
			}
		}
		// The four flags are checked independently, so a button with two flags set can add
		// progress twice.
		if(CHECKPOINT){
			if(ES2.Load<int>("SCHOOL_CHECKPOINT"+INDEX)==1){
				SCHOOL_MANAGER.PROGRESS_+=3.125f;
				gameObject.GetComponent<Image>().sprite = COMPLETE_SPR;
				gameObject.GetComponent<Button>().interactable = false;
				COMPLETE_UI.SetActive(true);
				if(CLOSE_UI!=null){CLOSE_UI.SetActive(false);}
			}else{
				if(CLOSE_UI!=null){
					if(ES2.Load<int>("SCHOOL_CHECKPOINT_"+INDEX)==0){
						CLOSE_UI.SetActive(true);
					}else{
						gameObject.GetComponent<Button>().interactable = true;
						CLOSE_UI.SetActive(false);
					}
				}
			}
		}
		if(ORIENTIR){
			if(ES2.Load<int>("SCHOOL_ORIENT"+INDEX)==1){
				SCHOOL_MANAGER.PROGRESS_+=3.125f;
				gameObject.GetComponent<Image>().sprite = COMPLETE_SPR;
				gameObject.GetComponent<Button>().interactable = false;
				COMPLETE_UI.SetActive(true);
				if(CLOSE_UI!=null){CLOSE_UI.SetActive(false);}
			}else{
				if(CLOSE_UI!=null){
					if(ES2.Load<int>("SCHOOL_ORIENT_"+INDEX)==0){
						CLOSE_UI.SetActive(true);
					}else{
						gameObject.GetComponent<Button>().interactable = true;
						CLOSE_UI.SetActive(false);
					}
				}
			}
		}
		if(GUARD){
			if(ES2.Load<int>("SCHOOL_REACT"+INDEX)==1){
				SCHOOL_MANAGER.PROGRESS_+=3.125f;
				gameObject.GetComponent<Image>().sprite = COMPLETE_SPR;
				gameObject.GetComponent<Button>().interactable = false;
				COMPLETE_UI.SetActive(true);
				if(CLOSE_UI!=null){CLOSE_UI.SetActive(false);}
			}else{
				if(CLOSE_UI!=null){
					if(ES2.Load<int>("SCHOOL_REACT_"+INDEX)==0){
						CLOSE_UI.SetActive(true);
					}else{
						gameObject.GetComponent<Button>().interactable = true;
						CLOSE_UI.SetActive(false);
					}
				}
			}
		}

		// RESTORE works once: the first button whose Start sees it reopens the selected level and
		// clears the flag, so later buttons skip it.
		if(SCHOOL_MANAGER.RESTORE){
			INDEX = SCHOOL_MANAGER.SELECTED_LEVEL;
			START_();
			SCHOOL_MANAGER.RESTORE = false;
		}
		
	}
	
	
	
	
	/// <summary>
	/// Hides the level canvas before showing the level. If several flags are set, SHOW_LEVEL runs
	/// once per flag before the car is created.
	/// </summary>
	public void START () {
		LEVEL_CANVAS.SetActive(false);

		if(PARKING){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "PARKING");}
		if(CHECKPOINT){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "CHECKPOINT");}
		if(ORIENTIR){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "ORIENTIR");}
		if(GUARD){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "GUARD");}

		MANAGER.GetComponent<SCHOOL_MANAGER>().CREATE_CAR();
	}
		/// <summary>
		/// Chooses the level kind from SCHOOL_MANAGER.SELECTED_TYPE instead of this button's flags.
		/// A type matching none of the four strings still creates the car.
		/// </summary>
		public void START_ () {
		LEVEL_CANVAS.SetActive(false);

		if(SCHOOL_MANAGER.SELECTED_TYPE == "PARKING"){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "PARKING");}
		if(SCHOOL_MANAGER.SELECTED_TYPE == "CHECKPOINT"){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "CHECKPOINT");}
		if(SCHOOL_MANAGER.SELECTED_TYPE == "ORIENTIR"){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "ORIENTIR");}
		if(SCHOOL_MANAGER.SELECTED_TYPE == "GUARD"){MANAGER.GetComponent<SCHOOL_MANAGER>().SHOW_LEVEL(INDEX, "GUARD");}

		MANAGER.GetComponent<SCHOOL_MANAGER>().CREATE_CAR();
	}
}
