/*
 * When the scene starts, there is a one in nine chance of spawning a random traffic car one unit
 * below this point. The car takes its waypoint index and line from the TRAFFIC_POINT on the same
 * object rather than from this class's own fields.
 */
using UnityEngine;
using SickscoreGames.HUDNavigationSystem;

public class TRAFFIC_POINT1 : MonoBehaviour 
{
    public GameObject[] TRAFFIC_CARS;
    public int CURRENT_WAYPOINT;
    public bool WAYPOINT_LINE1;
    public bool WAYPOINT_LINE2;
    private bool create;
    private int RND;

    void Start()
    {
        // Range(0, 9) returns 0 to 8, so only the value 1 spawns a car.
        RND = Random.Range(0, 9);
        if (RND == 1) 
        {
            GameObject clone;
            clone = Instantiate(TRAFFIC_CARS[Random.Range(0, TRAFFIC_CARS.Length)], gameObject.transform.position - new Vector3(0, 1, 0), gameObject.transform.rotation);
            clone.GetComponent<AI_Traffic_Car_PRO>().currentWaypoint = gameObject.GetComponent<TRAFFIC_POINT>().CURRENT_WAYPOINT;
            if (gameObject.GetComponent<TRAFFIC_POINT>().WAYPOINT_LINE1) {clone.GetComponent<AI_Traffic_Car_PRO>().WAYPOINTS_ = WAYPOINTS_S.WAYPOINT1;}
            if (gameObject.GetComponent<TRAFFIC_POINT>().WAYPOINT_LINE2) {clone.GetComponent<AI_Traffic_Car_PRO>().WAYPOINTS_ = WAYPOINTS_S.WAYPOINT2;}
        }
    }
}
