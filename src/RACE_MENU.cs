/*
 * Drives a season picker for the race menu. OnEnable opens on the first season, and NEXT and PREV
 * step through the SEASONS objects with wrap-around. A season is shown only when
 * MENU_MANAGER.PLAYER_LEVEL meets its required level; otherwise the NEED_LEVEL panel is shown with
 * a message. Update repaints the completion counter from the static RACE_COMPLETE and RACE_ALL
 * counts, but only when other code raises UPD_INFO. Every label has Russian text for
 * MENU_MANAGER.LANGUAGE 1 and English for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class RACE_MENU : MonoBehaviour
{
	private void Update()
	{
		// The refresh is one-shot: UPD_INFO is cleared at the end, so the text is rebuilt once per
		// request rather than every frame.
		if (RACE_MENU.UPD_INFO)
		{
			// Green marks a finished season. A season change zeroes both counts, and 0 equals 0,
			// so a refresh before they are filled again shows 0 / 0 in green.
			if (RACE_MENU.RACE_COMPLETE == RACE_MENU.RACE_ALL)
			{
				this.COMPLETE_TXT.color = new Color(0.3f, 1f, 0.2f, 1f);
			}
			else
			{
				this.COMPLETE_TXT.color = new Color(1f, 1f, 1f, 1f);
			}
			// While the level lock panel is up, the counter is blanked, matching NEXT and PREV,
			// which empty it when they lock a season.
			if (!this.NEED_LEVEL.activeInHierarchy)
			{
				if (MENU_MANAGER.LANGUAGE == 1)
				{
					this.COMPLETE_TXT.text = string.Concat(new object[]
					{
						"ВЫПОЛНЕНО ",
						RACE_MENU.RACE_COMPLETE,
						" / ",
						RACE_MENU.RACE_ALL
					});
				}
				else
				{
					this.COMPLETE_TXT.text = string.Concat(new object[]
					{
						"COMPLETE ",
						RACE_MENU.RACE_COMPLETE,
						" / ",
						RACE_MENU.RACE_ALL
					});
				}
			}
			else
			{
				this.COMPLETE_TXT.text = null;
			}
			RACE_MENU.UPD_INFO = false;
		}
	}

	private void OnEnable()
	{
		this.NEED_LEVEL_ = 0;
		this.CUR_SEASON = 0;
		this.CUR_SEASON1 = this.CUR_SEASON + 1;
		for (int i = 0; i < this.SEASONS.Length; i++)
		{
			this.SEASONS[i].SetActive(false);
		}
		RACE_MENU.RACE_ALL = 0;
		RACE_MENU.RACE_COMPLETE = 0;
		if (MENU_MANAGER.LANGUAGE == 1)
		{
			this.SEASON_NAME.text = "СЕЗОН " + this.CUR_SEASON1;
		}
		else
		{
			this.SEASON_NAME.text = "SEASON " + this.CUR_SEASON1;
		}
		this.SEASONS[0].SetActive(true);
		this.NEED_LEVEL.SetActive(false);
		// NEXT and PREV wrap using MAX_SEASON, which is set only here, so they rely on OnEnable
		// having run first.
		this.MAX_SEASON = this.SEASONS.Length;
	}

	public void NEXT()
	{
		RACE_MENU.RACE_ALL = 0;
		RACE_MENU.RACE_COMPLETE = 0;
		AudioSource.PlayClipAtPoint(this.UI_CLICK2, this.RACEMENU_CAMERA.transform.position);
		if (this.CUR_SEASON < this.MAX_SEASON)
		{
			for (int i = 0; i < this.SEASONS.Length; i++)
			{
				this.SEASONS[i].SetActive(false);
			}
		}
		// With three seasons at index 2, this gives 3, which the check below wraps to 0 and
		// relabels as SEASON 1.
		this.CUR_SEASON++;
		this.CUR_SEASON1 = this.CUR_SEASON + 1;
		if (MENU_MANAGER.LANGUAGE == 1)
		{
			this.SEASON_NAME.text = "СЕЗОН " + this.CUR_SEASON1;
		}
		else
		{
			this.SEASON_NAME.text = "SEASON " + this.CUR_SEASON1;
		}
		if (this.CUR_SEASON >= this.MAX_SEASON)
		{
			this.CUR_SEASON = 0;
			this.CUR_SEASON1 = this.CUR_SEASON + 1;
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.SEASON_NAME.text = "СЕЗОН " + this.CUR_SEASON1;
			}
			else
			{
				this.SEASON_NAME.text = "SEASON " + this.CUR_SEASON1;
			}
		}
		// Level needed is 10 per season index: index 3 needs level 30; index 5 and above need 50.
		if (this.CUR_SEASON == 0)
		{
			this.NEED_LEVEL_ = 0;
		}
		if (this.CUR_SEASON == 1)
		{
			this.NEED_LEVEL_ = 10;
		}
		if (this.CUR_SEASON == 2)
		{
			this.NEED_LEVEL_ = 20;
		}
		if (this.CUR_SEASON == 3)
		{
			this.NEED_LEVEL_ = 30;
		}
		if (this.CUR_SEASON == 4)
		{
			this.NEED_LEVEL_ = 40;
		}
		if (this.CUR_SEASON >= 5)
		{
			this.NEED_LEVEL_ = 50;
		}
		// A player at level 25 on index 3 gets the lock panel reading need 30 level! and an
		// emptied counter; at level 30 the season opens.
		if (MENU_MANAGER.PLAYER_LEVEL >= this.NEED_LEVEL_)
		{
			this.NEED_LEVEL.SetActive(false);
			this.SEASONS[this.CUR_SEASON].SetActive(true);
		}
		else
		{
			this.SEASONS[this.CUR_SEASON].SetActive(false);
			this.NEED_LEVEL.SetActive(true);
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.NEED_LEVEL_TXT.text = "необходим " + this.NEED_LEVEL_ + " уровень!";
			}
			else
			{
				this.NEED_LEVEL_TXT.text = "need " + this.NEED_LEVEL_ + " level!";
			}
			this.COMPLETE_TXT.text = string.Empty;
		}
	}

	public void PREV()
	{
		RACE_MENU.RACE_ALL = 0;
		RACE_MENU.RACE_COMPLETE = 0;
		AudioSource.PlayClipAtPoint(this.UI_CLICK2, this.RACEMENU_CAMERA.transform.position);
		for (int i = 0; i < this.SEASONS.Length; i++)
		{
			this.SEASONS[i].SetActive(false);
		}
		// Stepping back from index 0 gives -1, which wraps to the last season, MAX_SEASON - 1.
		this.CUR_SEASON--;
		this.CUR_SEASON1 = this.CUR_SEASON + 1;
		if (MENU_MANAGER.LANGUAGE == 1)
		{
			this.SEASON_NAME.text = "СЕЗОН " + this.CUR_SEASON1;
		}
		else
		{
			this.SEASON_NAME.text = "SEASON " + this.CUR_SEASON1;
		}
		if (this.CUR_SEASON < 0)
		{
			this.CUR_SEASON = this.MAX_SEASON - 1;
			this.CUR_SEASON1 = this.CUR_SEASON + 1;
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.SEASON_NAME.text = "СЕЗОН " + this.CUR_SEASON1;
			}
			else
			{
				this.SEASON_NAME.text = "SEASON " + this.CUR_SEASON1;
			}
		}
		// The season is activated before the level check; when the check fails, the else branch
		// hides it again.
		this.SEASONS[this.CUR_SEASON].SetActive(true);
		if (this.CUR_SEASON == 0)
		{
			this.NEED_LEVEL_ = 0;
		}
		if (this.CUR_SEASON == 1)
		{
			this.NEED_LEVEL_ = 10;
		}
		if (this.CUR_SEASON == 2)
		{
			this.NEED_LEVEL_ = 20;
		}
		if (this.CUR_SEASON == 3)
		{
			this.NEED_LEVEL_ = 30;
		}
		if (this.CUR_SEASON == 4)
		{
			this.NEED_LEVEL_ = 40;
		}
		if (this.CUR_SEASON >= 5)
		{
			this.NEED_LEVEL_ = 50;
		}
		if (MENU_MANAGER.PLAYER_LEVEL >= this.NEED_LEVEL_)
		{
			this.NEED_LEVEL.SetActive(false);
			this.SEASONS[this.CUR_SEASON].SetActive(true);
		}
		else
		{
			this.SEASONS[this.CUR_SEASON].SetActive(false);
			this.NEED_LEVEL.SetActive(true);
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.NEED_LEVEL_TXT.text = "необходим " + this.NEED_LEVEL_ + " уровень!";
			}
			else
			{
				this.NEED_LEVEL_TXT.text = "need " + this.NEED_LEVEL_ + " level!";
			}
			this.COMPLETE_TXT.text = string.Empty;
		}
	}

	public GameObject NEED_LEVEL;

	public Text NEED_LEVEL_TXT;

	public GameObject RACEMENU_CAMERA;

	public GameObject[] SEASONS;

	public AudioClip UI_CLICK;

	public AudioClip UI_CLICK2;

	public Text SEASON_NAME;

	public Text COMPLETE_TXT;

	private int CUR_SEASON1;

	private int CUR_SEASON;

	private int MAX_SEASON;

	public static int RACE_ALL;

	public static int RACE_COMPLETE;

	public static bool UPD_INFO;

	private int NEED_LEVEL_;
}
