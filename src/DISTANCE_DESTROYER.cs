/*
 * Destroys this object once START is more than 900 units from the main camera, checking only on
 * every 150th frame.
 */
using UnityEngine;

public class DISTANCE_DESTROYER : MonoBehaviour 
{
public GameObject START;

float distance;

void Update () 
{
if(Time.frameCount % 150 == 0)
{
distance = Vector3.Distance(START.transform.position, Camera.main.transform.position);
   if(distance > 900)
   {
      Destroy(gameObject);
   }
}
}
}
