/*
 * Removes a traffic object and lowers GAME_MANAGER's live count, floored at 0, once it is over 300
 * units from the main camera.
 */
using System;
using UnityEngine;

public class TRAFFIC_DESTROY : MonoBehaviour
{
    private float distance;

    private void Update()
    {
        // Distance is measured again only on every 500th frame.
        if (Time.frameCount % 500 == 0)
            this.distance = Vector3.Distance(Camera.main.transform.position, gameObject.transform.position);
        if (this.distance > 300f)
        {
            GAME_MANAGER.TRAFFIC_CURRENT--;

            if (GAME_MANAGER.TRAFFIC_CURRENT < 0)
            {
                GAME_MANAGER.TRAFFIC_CURRENT = 0;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
