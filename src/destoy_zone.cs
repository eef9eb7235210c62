/*
 * Like the drift zone, but counts while GAME_MANAGER.PLAYER_DESTROY_ is set; reaching 0.3 takes
 * 4.5 seconds, or 6 seconds with V2, and the zone then adds 0.34 to progress.
 */
using UnityEngine;
using TMPro;

public class destoy_zone : MonoBehaviour
{
float SCORE;
public bool V2;
void OnTriggerStay(Collider other)
	{
	if(other.CompareTag("Player") && GAME_MANAGER.PLAYER_DESTROY_)
	{
		if(SCORE < 0.3f)
		{
			if(V2 == false)
			{
				SCORE += Time.deltaTime / 15;
			}
			else
			{
				SCORE += Time.deltaTime / 20;
			}
		}
		if(SCORE >= 0.3f)
		{
		    MISSION_MANAGER.ADD_PROGRESS = MISSION_MANAGER.ADD_PROGRESS + 0.34f;
		    gameObject.SetActive(false);
		}
	}
	}
}
