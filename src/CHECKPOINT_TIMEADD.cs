/*
 * Adds bonus seconds to the race clock once per checkpoint, only during an unfinished timed race.
 */
using UnityEngine;

public class CHECKPOINT_TIMEADD : MonoBehaviour {
	bool enter;
	public int TIME_ADD;
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" & !enter &  RACE_TRIGGER._TIME_RACE == true & !RACE_MANAGER.FINISH_RACE){	
			// Integer division: CAR_LEVEL 12 lowers TIME_ADD by 2, and TIME_ADD is floored at 10.
			TIME_ADD = TIME_ADD - (1*RACE_MANAGER.CAR_LEVEL/5);
			if (TIME_ADD < 10){TIME_ADD = 10;}
			RACE_MANAGER.sec = RACE_MANAGER.sec+TIME_ADD;
			RACE_MANAGER.IN_CHECKPOINT = true;
			enter = true;
		}
	}
}
