using UnityEngine;

public class AIRPLANE_MOVE : MonoBehaviour {
	private float distance, speed;
	public bool END_;
	private bool FX;
	public GameObject FX_;
	private GameObject FXX;

	void Start () {
		// The integer overload gives 5, 6 or 7.
		speed = Random.Range (5, 8);
		FXX = gameObject.GetComponentInChildren<BIRD_COLLIDER> ().gameObject;
	}

	void Update () {
		if (END_) {
			if (FX == false) {
				// FX keeps the effect from spawning more than once per fall.
				GameObject PREFAB4 = Instantiate(FX_, FXX.transform.position, FXX.transform.rotation); FX = true;
			}
			transform.Translate (Vector3.down * Time.deltaTime * 4);
			// -Vector3.left is local right. While falling, the object drifts at half speed.
			transform.Translate (-Vector3.left * Time.deltaTime * speed / 2);
		} else {
			transform.Translate (-Vector3.left * Time.deltaTime * speed);
		}
		// The distance is checked only every 150 frames.
		if (Time.frameCount % 150 == 0) {
			distance = Vector3.Distance (this.gameObject.transform.position, Camera.main.transform.position);
			if (distance > 100) {
				Destroy (this.gameObject);
			}
		}
	}
}
