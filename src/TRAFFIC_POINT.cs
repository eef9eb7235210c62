/*
 * When the player drives through fast enough, outside a race and away from cops, this rolls
 * whether to spawn one random traffic car here and put it on a waypoint line. The create flag and
 * the collider limit this to one roll per pass, and OnTriggerExit or ENABLE_ clears both.
 * GAME_MANAGER.TRAFFIC_CURRENT counts spawned cars against TRAFFIC_MAXIMUM.
 */
using System.Collections;
using UnityEngine;

public class TRAFFIC_POINT : MonoBehaviour 
{
    public GameObject[] TRAFFIC_CARS;
    public int CURRENT_WAYPOINT;
    public bool WAYPOINT_LINE1;
    public bool WAYPOINT_LINE2;
    private bool create;
    private int RND;

    void OnTriggerEnter(Collider other)
	{
        if (other.tag == "Player" && RCC_CarControllerV3.SPEED > 35 && GAME_MANAGER.TRAFFIC_CURRENT < GAME_MANAGER.TRAFFIC_MAXIMUM && !COP_MANAGER.NEAR && !create && !GAME_MANAGER.IN_RACE) 
        {
            // Range(0, 2) returns 0 or 1, so a spawn happens half the time.
            RND = Random.Range(0, 2);
            if (RND == 0) 
            {
                GAME_MANAGER.TRAFFIC_CURRENT = GAME_MANAGER.TRAFFIC_CURRENT + 1;
                GameObject clone;
                clone = Instantiate(TRAFFIC_CARS[Random.Range(0, TRAFFIC_CARS.Length)], gameObject.transform.position - new Vector3(0, 1, 0), gameObject.transform.rotation);
                clone.GetComponent<AI_Traffic_Car_PRO>().currentWaypoint = CURRENT_WAYPOINT;
                // If both line flags are set, WAYPOINT2 wins because it is assigned last.
                if (WAYPOINT_LINE1) {clone.GetComponent<AI_Traffic_Car_PRO>().WAYPOINTS_ = WAYPOINTS_S.WAYPOINT1;}
                    if (WAYPOINT_LINE2) {clone.GetComponent<AI_Traffic_Car_PRO>().WAYPOINTS_ = WAYPOINTS_S.WAYPOINT2;}
                // The collider turns off only after a spawn; turned off, it gets no OnTriggerExit,
                // so ENABLE_ turns it back on.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(ENABLE_());
            }
            // This is set even when the roll fails, so a failed roll cannot retry until the player
            // leaves the trigger.
            create = true;
        }
    }

    IEnumerator ENABLE_()
    {
        // 10 seconds on, the car has passed the point, which can spawn again on the next pass.
        yield return new WaitForSeconds(10f);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        create = false;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player") 
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
            create = false;
        }
    }
}
