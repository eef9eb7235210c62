/*
 * Shows one upgrade stage of one part for the car selected in the menu. On enable it builds a save
 * key from the part flag and car number, then compares the saved stage with STADIA. A reached
 * stage is lit, and the next stage goes through CHECK_. CHECK_ either locks it by player level or
 * writes its part, price and stage into the shared UPGRADE_MENU statics as the pending purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class CHECK_UPGRADE_ITEM : MonoBehaviour {
	public Text COST_TXT;
	public Text GEAR_TXT;
	public Text LVL_TEXT;
	//PARTS
	public bool ENGINE;
	public bool TIRES;
	public bool TRANS;
	public bool BRAKES;
	public bool NITRO;
	public bool SUSP;
	public bool WEIGHT;
	public int NEED_LEVEL;
	public int STADIA;
	public int COST;
	public int GEAR;
	public Image OBJ_IMG;
	public GameObject LOCK;
	string SAVE_KEY;
	int CAR_NUM;
	void OnDisable() {
		CAR_NUM = 0;
		SAVE_KEY = null;
	}
	void OnEnable() {
		CAR_NUM = 0;
		SAVE_KEY = null;
		// SPAWN_CAR_ is zero-based while save keys count cars from 1, so index 0 reads
		// CAR1_ENGINE.
		CAR_NUM = MENU_MANAGER.SPAWN_CAR_+1;
		// If several part flags are set, the last true one decides the key.
		if (ENGINE){
			SAVE_KEY = "CAR"+CAR_NUM+"_ENGINE";
		}
		if (TIRES){
			SAVE_KEY = "CAR"+CAR_NUM+"_TIRES";
		}
		if (TRANS){
			SAVE_KEY = "CAR"+CAR_NUM+"_KPP";
		}
		if (BRAKES){
			SAVE_KEY = "CAR"+CAR_NUM+"_BRAKES";
		}
		if (NITRO){
			SAVE_KEY = "CAR"+CAR_NUM+"_NITRO";
		}
		if (SUSP){
			SAVE_KEY = "CAR"+CAR_NUM+"_SUSP";
		}
		if (WEIGHT){
			SAVE_KEY = "CAR"+CAR_NUM+"_WEIGHT";
		}
		if(ES2.Load<int>(SAVE_KEY) == STADIA){
			OBJ_IMG.color = new Color(1, 1, 1,1);
			if (LOCK != null){LOCK.SetActive(false);}
			// Reaching stage 4 marks the part fully upgraded and skips the level unlock below.
			if (STADIA == 4){
				UPGRADE_MENU.UPGRADE_COMPLETE = true;
				return;
			}else{
				UPGRADE_MENU.UPGRADE_COMPLETE = false;
			}
		}else{
			OBJ_IMG.color = new Color(0, 0, 0, 0.35f);
			if(ES2.Load<int>(SAVE_KEY) < STADIA & ES2.Load<int>(SAVE_KEY) == STADIA-1){
				CHECK_();
			}
		}
		if(MENU_MANAGER.PLAYER_LEVEL >= NEED_LEVEL){
			if (LOCK != null){LOCK.SetActive(false);}
		}
	}
	void CHECK_() {
		if (MENU_MANAGER.PLAYER_LEVEL < NEED_LEVEL){
			// Locked stages fill the shared price texts only while BUY_AVAIBLE is false, so a
			// buyable stage's price is not overwritten.
			if (!UPGRADE_MENU.BUY_AVAIBLE){
				COST_TXT.text = "" + COST;
				GEAR_TXT.text = "" + GEAR;
			}
			if (LOCK != null){LOCK.SetActive(true);}
		}else{
			if (LVL_TEXT != null){
				LVL_TEXT.color = new Color(1, 1, 1, 1);
			}
			UPGRADE_MENU.BUY_AVAIBLE = true;
			int COST_ = COST, GEAR_ = GEAR;
			if (UPGRADE_MENU.MORE_COST == 1){
				// MORE_COST 1 takes 10% off with integer division, e.g. COST 250 is asked as 225.
				COST_ = COST-(COST/10);
			}
			if (UPGRADE_MENU.MORE_COST == 1){
				GEAR_ = GEAR-(GEAR/10);
			}
			COST_TXT.text = ""+COST_;
			GEAR_TXT.text = ""+GEAR_;

			if (ENGINE){
				UPGRADE_MENU.UPGRADE_ITEM = "ENGINE";
			}
			if (TIRES){
				UPGRADE_MENU.UPGRADE_ITEM = "TIRES";
			}
			if (TRANS){
				UPGRADE_MENU.UPGRADE_ITEM = "TRANS";
			}
			if (BRAKES){
				UPGRADE_MENU.UPGRADE_ITEM = "BRAKES";
			}
			if (NITRO){
				UPGRADE_MENU.UPGRADE_ITEM = "NITRO";
			}
			if (SUSP){
				UPGRADE_MENU.UPGRADE_ITEM = "SUSP";
			}
			if (WEIGHT){
				UPGRADE_MENU.UPGRADE_ITEM = "WEIGHT";
			}
			UPGRADE_MENU.UPGRADE_COST = COST_;
			UPGRADE_MENU.UPGRADE_GEAR = GEAR_;
			UPGRADE_MENU.UPGRADE_STADIA = STADIA;
		}
		}

}
