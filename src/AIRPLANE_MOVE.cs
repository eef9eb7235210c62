/*
 * Flies the object to its right at a random speed. Once END_ is set from outside, it spawns FX_ at
 * the BIRD_COLLIDER child's position and sinks while drifting on at half speed. It is removed once
 * it is far from the main camera.
 */
using UnityEngine;

public class AIRPLANE_MOVE : MonoBehaviour {
	private float distance, speed;
	public bool END_;
	private bool FX_SPAWNED;
	public GameObject FX_;
	private GameObject FX_POINT;

	void Start () {
		// The integer overload excludes the upper bound, so speed is 5, 6 or 7.
		speed = Random.Range (5, 8);
		FX_POINT = gameObject.GetComponentInChildren<BIRD_COLLIDER> ().gameObject;
	}

	void Update () {
		if (END_) {
			if (FX_SPAWNED == false) {
				// FX_SPAWNED keeps the effect from spawning more than once per fall.
				GameObject clone = Instantiate(FX_, FX_POINT.transform.position, FX_POINT.transform.rotation); FX_SPAWNED = true;
			}
			transform.Translate (Vector3.down * Time.deltaTime * 4);
			transform.Translate (-Vector3.left * Time.deltaTime * speed / 2);
		} else {
			// -Vector3.left is local +X, so the object moves right at speed units per second.
			transform.Translate (-Vector3.left * Time.deltaTime * speed);
		}
		// The distance check runs only every 150th frame, and the object is destroyed beyond 100
		// units from the main camera.
		if (Time.frameCount % 150 == 0) {
			distance = Vector3.Distance (this.gameObject.transform.position, Camera.main.transform.position);
			if (distance > 100) {
				Destroy (this.gameObject);
			}
		}
	}
}
