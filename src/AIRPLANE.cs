/*
 * Yaws the object yy degrees per second about its up axis while moving it forward 25 units per
 * second.
 */
using UnityEngine;

public class AIRPLANE : MonoBehaviour {
	public int yy;

	void Update () {
		Quaternion rot = Quaternion.AngleAxis(yy * Time.deltaTime, Vector3.up);
		gameObject.transform.localRotation *= rot;

		transform.Translate (Vector3.forward * 25 * Time.deltaTime);
	}
}
