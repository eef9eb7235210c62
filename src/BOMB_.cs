/*
 * When a Player-tagged collider enters the trigger, this spawns FX, calls HAND on the car
 * controller on that object or its parents, and hides the mesh; exiting shows it again.
 */
using UnityEngine;

public class BOMB_ : MonoBehaviour {
	public GameObject FX;

	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			GameObject clone =Instantiate(FX, transform.position, transform.rotation);		
			other.GetComponentInParent<RCC_CarControllerV3>().HAND();
			this.gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	private void OnTriggerExit(Collider other) {
		if (other.CompareTag("Player")){
			this.gameObject.SetActive(true);
			this.gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
	}



}
