/*
 * Drives the object along its local z at 12 units per second.
 */
using UnityEngine;

public class CAR_MOVE : MonoBehaviour {	
	void Update () {
		transform.Translate(Vector3.forward*Time.deltaTime*12);
	}

}
