/*
 * Destroys its own object as soon as a TRAFFIC-tagged collider enters its trigger.
 */
using UnityEngine;

public class COLLIDER_CHECK : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("TRAFFIC")){
			Destroy(this.gameObject);
		}
	}
}
