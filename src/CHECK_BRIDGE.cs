/*
 * Removes the object once PLAYER_LEVEL exceeds 9, either when it is enabled or when the player
 * enters its trigger.
 */
using UnityEngine;

public class CHECK_BRIDGE : MonoBehaviour {
	private void OnEnable() {
		if (GAME_MANAGER.PLAYER_LEVEL >9){
			Destroy(this.gameObject);		
		}		

	}
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player") && GAME_MANAGER.PLAYER_LEVEL >9){
			Destroy(this.gameObject);
		}
	}

}
