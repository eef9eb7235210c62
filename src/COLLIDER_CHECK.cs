using UnityEngine;

public class COLLIDER_CHECK : MonoBehaviour {
	void OnTriggerEnter(Collider car2) {
		// Any overlap with a TRAFFIC-tagged collider destroys this object.
		if (car2.CompareTag("TRAFFIC")){
			Destroy(this.gameObject);
		}
	}
}
