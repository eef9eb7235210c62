/*
 * Styles one daily-bonus button against the saved BONUS_DAY: days before it get the grabbed
 * sprite. While a bonus is available, the matching day becomes clickable and sets
 * MENU_MANAGER.MONEY_; otherwise the button is dimmed and disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CHECK_DAY : MonoBehaviour {
	public Sprite NORMAL_;
	public Sprite GRABED_;
	public int DAY;
	public int MONEY;
	public Text TEXT;
	public Image IMAGE;
	void OnEnable() {
		if (DAY < ES2.Load<int>("BONUS_DAY")){
			gameObject.GetComponent<Image>().sprite = GRABED_;
		}else{
			gameObject.GetComponent<Image>().sprite = NORMAL_;
		}

		// While a bonus is available, buttons for other days keep their current colour and
		// clickable state.
		if (MENU_MANAGER.BONUS_AVAILABLE){
			if (DAY == ES2.Load<int>("BONUS_DAY")){
				MENU_MANAGER.MONEY_ = MONEY;
				gameObject.GetComponent<Image>().sprite = NORMAL_;
				TEXT.color = new Color(1, 1, 1, 1);
				IMAGE.color = new Color(1, 1, 1, 1);
				gameObject.GetComponent<Button>().interactable = true;	
			}
		}else{
			TEXT.color = new Color(1, 1, 1, 0.5f);
			IMAGE.color = new Color(1, 1, 1, 0.5f);
			gameObject.GetComponent<Button>().interactable = false;	
		}
	}
}
