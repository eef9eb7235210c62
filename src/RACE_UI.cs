/*
 * Fills the race offer panel from the static values the last RACE_TRIGGER left: the race title,
 * the number of prize slots shown and the three prize amounts, each written to two Text fields.
 * Title checks run in a fixed order, and a later match overwrites an earlier one, so a sprint or
 * traffic flag beats a lap title.
 */
using UnityEngine;
using UnityEngine.UI;

public class RACE_UI : MonoBehaviour
{
	private void OnEnable()
	{
		// The 10 percent bonus is written back into the shared prizes with integer division, so
		// 1000 becomes 1100 and 15 becomes 16. Each further enable before a new offer adds it
		// again: 1100 becomes 1210.
		if (ES2.Load<int>("SELECT_CHARACTER") == 6)
		{
			RACE_TRIGGER._1ST_AWARD_ += RACE_TRIGGER._1ST_AWARD_ / 10;
			RACE_TRIGGER._2ST_AWARD_ += RACE_TRIGGER._2ST_AWARD_ / 10;
			RACE_TRIGGER._3ST_AWARD_ += RACE_TRIGGER._3ST_AWARD_ / 10;
		}
		// Defaults show all three prize slots; time, speed and traffic races switch on the
		// backgrounds and hide silver and bronze.
		this.BKG_1.SetActive(false);
		this.BGK_2.SetActive(false);
		this.SILVER_.SetActive(true);
		this.BRONZE_.SetActive(true);
		if (RACE_TRIGGER._TIME_RACE)
		{
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.RACE_TYPE.text = "КОНТРОЛЬНЫЕ ТОЧКИ";
				this.RACE_TYPE_.text = "КОНТРОЛЬНЫЕ ТОЧКИ";
			}
			else
			{
				this.RACE_TYPE.text = "CHECKPOINT RACE";
				this.RACE_TYPE_.text = "CHECKPOINT RACE";
			}
			this.BKG_1.SetActive(true);
			this.BGK_2.SetActive(true);
			this.SILVER_.SetActive(false);
			this.BRONZE_.SetActive(false);
		}
		if (RACE_TRIGGER._SPEED_RACE)
		{
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.RACE_TYPE.text = "СКОРОСТНОЙ ЗАЕЗД";
				this.RACE_TYPE_.text = "СКОРОСТНОЙ ЗАЕЗД";
			}
			else
			{
				this.RACE_TYPE.text = "SPEED RACE";
				this.RACE_TYPE_.text = "SPEED RACE";
			}
			this.BKG_1.SetActive(true);
			this.BGK_2.SetActive(true);
			this.SILVER_.SetActive(false);
			this.BRONZE_.SetActive(false);
		}
		if (RACE_TRIGGER._RACE_CIRCUIT || RACE_TRIGGER._AI_RACE)
		{
			// Russian changes the word by count, so 3 laps reads 3 КРУГА and 5 laps reads 5
			// КРУГОВ.
			if (RACE_TRIGGER._RACE_CIRCUIT_LAPS < 5)
			{
				if (MENU_MANAGER.LANGUAGE == 1)
				{
					this.RACE_TYPE.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " КРУГА";
					this.RACE_TYPE_.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " КРУГА";
				}
				else
				{
					this.RACE_TYPE.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " LAPS";
					this.RACE_TYPE_.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " LAPS";
				}
			}
			else if (MENU_MANAGER.LANGUAGE == 0)
			{
				this.RACE_TYPE.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " LAPS";
				this.RACE_TYPE_.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " LAPS";
			}
			else
			{
				this.RACE_TYPE.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " КРУГОВ";
				this.RACE_TYPE_.text = RACE_TRIGGER._RACE_CIRCUIT_LAPS + " КРУГОВ";
			}
		}
		if (RACE_TRIGGER._RACE_SPRINT)
		{
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.RACE_TYPE.text = "СПРИНТ ГОНКА";
				this.RACE_TYPE_.text = "СПРИНТ ГОНКА";
			}
			else
			{
				this.RACE_TYPE.text = "SPRINT RACE";
				this.RACE_TYPE_.text = "SPRINT RACE";
			}
		}
		if (RACE_TRIGGER._TRAFFIC_RACE)
		{
			if (MENU_MANAGER.LANGUAGE == 1)
			{
				this.RACE_TYPE.text = "ТРАФИК ЗАЕЗД ";
				this.RACE_TYPE_.text = "ТРАФИК ЗАЕЗД";
			}
			else
			{
				this.RACE_TYPE.text = "TRAFFIC RACE ";
				this.RACE_TYPE_.text = "TRAFFIC RACE";
			}
			this.BKG_1.SetActive(true);
			this.BGK_2.SetActive(true);
			this.SILVER_.SetActive(false);
			this.BRONZE_.SetActive(false);
		}
		// Prefixing string.Empty turns the ints into text; both panels show the same amounts,
		// after any halving and bonus.
		this._1ST_AWARD.text = string.Empty + RACE_TRIGGER._1ST_AWARD_;
		this._2ST_AWARD.text = string.Empty + RACE_TRIGGER._2ST_AWARD_;
		this._3ST_AWARD.text = string.Empty + RACE_TRIGGER._3ST_AWARD_;
		this._1ST_AWARD_.text = string.Empty + RACE_TRIGGER._1ST_AWARD_;
		this._2ST_AWARD_.text = string.Empty + RACE_TRIGGER._2ST_AWARD_;
		this._3ST_AWARD_.text = string.Empty + RACE_TRIGGER._3ST_AWARD_;
	}

	public GameObject SILVER_;

	public GameObject BRONZE_;

	public GameObject BKG_1;

	public GameObject BGK_2;

	public Text _3ST_AWARD;

	public Text _2ST_AWARD;

	public Text _1ST_AWARD;

	public Text _3ST_AWARD_;

	public Text _2ST_AWARD_;

	public Text _1ST_AWARD_;

	public Text RACE_TYPE;

	public Text RACE_TYPE_;
}
