/*
 * Counts time that a Player-tagged collider spends drifting inside this trigger; once the count
 * reaches 0.34, it adds 0.34 to mission progress and switches itself off.
 */
using UnityEngine;
using TMPro;

public class DRIFT_ZONE : MonoBehaviour
{
float SCORE;
public bool V2;
void OnTriggerStay(Collider other)
	{
	if(other.CompareTag("Player") && GAME_MANAGER.IN_DRIFT)
	{
		if(SCORE < 0.34f)
		{
			if(V2 == false)
			{
				// Inside trigger callbacks Time.deltaTime is the fixed step, so reaching 0.34
				// takes 17 seconds of drifting here, or 34 seconds with V2.
				SCORE += Time.deltaTime / 50;
			}
			else
			{
				SCORE += Time.deltaTime / 100;
			}
		}
		if(SCORE >= 0.34f)
		{
		    MISSION_MANAGER.ADD_PROGRESS = MISSION_MANAGER.ADD_PROGRESS + 0.34f;
		    gameObject.SetActive(false);
		}
	}
	}
}
