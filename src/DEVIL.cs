/*
 * A trigger that reacts to a Player-tagged collider: it sets GAME_MANAGER.DEVIL_TIMER to 10,
 * starts its sound and hides its mesh until the player leaves.
 */
using UnityEngine;

public class DEVIL : MonoBehaviour
{
void OnTriggerEnter(Collider other)
	{
	if(other.CompareTag("Player"))
		{
		GAME_MANAGER.DEVIL_TIMER = 10;
		gameObject.GetComponent<AudioSource>().enabled = true;
		// The isPlaying check keeps a re-entry during playback from restarting the sound.
		if(gameObject.GetComponent<AudioSource>().isPlaying == false)
		{
		gameObject.GetComponent<AudioSource>().Play();
		}
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
	if(other.CompareTag("Player"))
		{
		gameObject.SetActive(true);
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
