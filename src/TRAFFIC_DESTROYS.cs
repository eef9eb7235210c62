/*
 * Every 200th frame, destroys the object if it lies more than 70 units behind the main camera
 * along z.
 */
using System;
using UnityEngine;

public class TRAFFIC_DESTROYS : MonoBehaviour
{
    private float distance;

    private void Update()
    {
        if (Time.frameCount % 200 == 0)
            if (transform.position.z < Camera.main.transform.position.z - 70f)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
    }
}
