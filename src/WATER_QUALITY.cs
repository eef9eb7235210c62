/*
 * Turns on the water object that matches the saved quality level, 0 to 3, when the object wakes;
 * any other value turns on none.
 */
using UnityEngine;

public class WATER_QUALITY : MonoBehaviour {




	// Use this for initialization
	void Awake () {
	if(ES2.Load <int>("WATER_QUALITY")==0)
		{
		WATER_LOW.SetActive(true);
		}
	if(ES2.Load <int>("WATER_QUALITY")==1)
		{
		WATER_MED.SetActive(true);
		}
	if(ES2.Load <int>("WATER_QUALITY")==2)
		{
		WATER_HIGH.SetActive(true);
		}
	if(ES2.Load <int>("WATER_QUALITY")==3)
		{
		WATER_MAX.SetActive(true);
		}
	}
public GameObject WATER_LOW;
public GameObject WATER_MED;
public GameObject WATER_HIGH;
public GameObject WATER_MAX;
}
