/*
 * One-shot pickup: when the player touches it, IS_FUEL decides whether it raises
 * TRAFFIC_MANAGER.ADD_FUEL or ADD_TIME, and it spawns the matching effect at its own position and
 * rotation before destroying itself.
 */
using System;
using UnityEngine;

public class TIME_PICKUP : MonoBehaviour
{
    public GameObject FX;
    public GameObject FX2;
    public bool IS_FUEL;
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (this.IS_FUEL)
            {
                TRAFFIC_MANAGER.ADD_FUEL = true;
                GameObject effect = UnityEngine.Object.Instantiate(this.FX2, transform.position, transform.rotation);
            }
            else
            {
                TRAFFIC_MANAGER.ADD_TIME = true;
                GameObject effect = UnityEngine.Object.Instantiate(this.FX, transform.position, transform.rotation);
            }
            // Destroying the pickup keeps it from firing a second time.
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
