/*
 * Drives a traffic car along world z at a fixed 12 units per second, holding its height at 32.4.
 */
using UnityEngine;

public class TRAFFIC_MOVE : MonoBehaviour
{
	public bool KUDA;

	void Update()
	{
		if (Time.frameCount % 5 == 0){gameObject.transform.position = new Vector3(gameObject.transform.position.x, 32.4f, gameObject.transform.position.z);}
		if(KUDA == false){GetComponent<Rigidbody>().velocity = Vector3.forward * 12.0f;}
		else{GetComponent<Rigidbody>().velocity = Vector3.back * 12.0f;}
	}
}
