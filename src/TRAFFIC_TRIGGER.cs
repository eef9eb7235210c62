/*
 * On the first player entry while no road is pending, this flags TRAFFIC_MANAGER to create road at
 * POINT's z.
 */
using UnityEngine;

public class TRAFFIC_TRIGGER : MonoBehaviour 
{
    public GameObject POINT;
    
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") && !TRAFFIC_MANAGER.CREATE_ROAD) 
        {
            TRAFFIC_MANAGER.CREATE_ROAD = true;
            TRAFFIC_MANAGER.ROAD_POINT_Z = POINT.transform.position.z;
            this.enabled = false;
        }
	}
}
