/*
 * While the player stays inside and GAME_MANAGER.IN_AIR is set, this fills a timer. When the timer
 * reaches 0.2, it adds 0.2 to MISSION_MANAGER.ADD_PROGRESS and deactivates itself.
 */
using UnityEngine;

public class air_zone : MonoBehaviour {
	private float SCORE;
	public bool V2;

	void OnTriggerStay(Collider other) {
		if (other.CompareTag ("Player")) { 
			if (GAME_MANAGER.IN_AIR) {
				if (SCORE < 0.2f) {
					if (V2 == false) {
						// The timer reaches 0.2 after about 2 seconds inside, or 5 seconds with
						// V2.
						SCORE += (Time.deltaTime / 10);
					} else {
						SCORE += (Time.deltaTime / 25);
					}
				}
				if (SCORE >= 0.2f) {
					MISSION_MANAGER.ADD_PROGRESS += 0.2f;
					this.gameObject.SetActive (false);
				}
			}
		}
	}
}
