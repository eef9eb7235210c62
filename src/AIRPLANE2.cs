/*
 * Moves the object forward along its own axis at 25 units per second.
 */
using UnityEngine;

public class AIRPLANE2 : MonoBehaviour {
	public int yy;

	void Update () {
		transform.Translate (Vector3.forward * 25 * Time.deltaTime);
	}
}
