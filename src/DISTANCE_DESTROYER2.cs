/*
 * Does the same distance cleanup with a limit of 500 units when MORE_DISTANCE is set and 150
 * otherwise, chosen once in Start.
 */
using UnityEngine;

public class DISTANCE_DESTROYER2 : MonoBehaviour 
{
public GameObject START;
public bool MORE_DISTANCE;

float distance;
int DIST;

void Start()
{
    if(MORE_DISTANCE)
        DIST = 500;
    else
        DIST = 150;
}
void Update () 
{
// The distance check runs only on every 150th frame.
if(Time.frameCount % 150 == 0)
{
distance = Vector3.Distance(START.transform.position, Camera.main.transform.position);
   if(distance > DIST)
   {
      Destroy(gameObject);
   }
}
}
}
