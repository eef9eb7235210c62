/*
 * Sets RACE_MANAGER.RETURN_ when the player enters during a race whose
 * CURRENT_CHECKPOINT_FOR_FINISH exceeds zero.
 */
using UnityEngine;

public class RETURN_TRIGGER : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" & !RACE_MANAGER.RETURN_ & GAME_MANAGER.IN_RACE == true & RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH > 0)
		{
			RACE_MANAGER.RETURN_ = true;
		}
	}
}
