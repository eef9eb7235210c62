using UnityEngine;

public class STOP_TRIGGER : MonoBehaviour
{
    
    private void OnTriggerExit(Collider car2){
    	if (car2.CompareTag("Player"))
    	{
    	// Once the player has left, the collider turns solid and blocks the way back. The script
    	// then disables itself.
    	gameObject.GetComponent<BoxCollider>().isTrigger = false;
    	enabled = false;
    	}
    }
}
