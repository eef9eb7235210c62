/*
 * When the player touches it before the game ends, this flags PIKCIP_MONEY, spawns FX_, plays the
 * clip at the main camera and deactivates itself, so it can't be collected twice.
 */
using UnityEngine;

public class COLLECT_ : MonoBehaviour {
	public AudioClip AUDIOSOURCE_;
	public GameObject FX_;
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player") & !VILLY_MANAGMENT.END_GAME){
			VILLY_MANAGMENT.PIKCIP_MONEY = true;
			GameObject clone =Instantiate(FX_, transform.position, transform.rotation);			
			AudioSource.PlayClipAtPoint(AUDIOSOURCE_, Camera.main.transform.position);
			gameObject.SetActive(false);
		}
	}

}
