/*
 * When the player leaves, turns the box trigger into a solid collider and disables this component.
 */
using UnityEngine;

public class STOP_TRIGGER : MonoBehaviour
{
    
    private void OnTriggerExit(Collider other){
    	if (other.CompareTag("Player"))
    	{
    	gameObject.GetComponent<BoxCollider>().isTrigger = false;
    	enabled = false;
    	}
    }
}
