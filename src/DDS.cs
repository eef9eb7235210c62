/*
 * Removes this object's Rigidbody ten seconds after Start, ending its physics simulation while
 * leaving the object in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DDS : MonoBehaviour
{

void Start ()
{
StartCoroutine("TASK");
}

IEnumerator TASK ()
	{
	yield return new WaitForSeconds(10); 
	Destroy (GetComponent<Rigidbody>());
	}
}
