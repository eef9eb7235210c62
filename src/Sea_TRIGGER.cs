/*
 * Enables the sea audio while a Player-tagged collider is in the trigger and disables it on exit.
 * With several player colliders, the first exit silences it.
 */
using UnityEngine;

public class Sea_TRIGGER : MonoBehaviour
{
    public AudioSource AUDIOSOURCE_;
    
    private void OnTriggerEnter(Collider other){
    	if (other.CompareTag("Player")) {
    		AUDIOSOURCE_.enabled = true;
    	}
    }
    private void OnTriggerExit(Collider other){
    	if (other.CompareTag("Player")) {
    		AUDIOSOURCE_.enabled = false;
    	}
    }
}
