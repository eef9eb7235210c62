/*
 * A trigger that acts while a Player-tagged collider stays inside at RCC_CarControllerV3.SPEED
 * below 15. It writes the same passenger flags to both MEDIC_MANAGER and TAXI_MANAGER and then
 * destroys OBJ. IS_TARGET chooses between marking the ride complete and marking a pickup, and MAN
 * sets the gender flag only on a pickup.
 */
using UnityEngine;

public class PASSENGER_TRIGGER : MonoBehaviour
{
    public GameObject OBJ;
    public bool IS_TARGET;
    public bool MAN;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && RCC_CarControllerV3.SPEED < 15)
        {
            if(IS_TARGET == true)
            {
                MEDIC_MANAGER.PASSENGER_COMPLETE = true;
                TAXI_MANAGER.PASSENGER_COMPLETE = true;
            }
            else
            {
                MEDIC_MANAGER.PASSENGER_PICKUP = true;
                TAXI_MANAGER.PASSENGER_PICKUP = true;

                if (MAN == true)
                {
                    MEDIC_MANAGER.PASSENGER_GENDER = true;
                    TAXI_MANAGER.PASSENGER_GENDER = true;
                }
                else
                {
                    MEDIC_MANAGER.PASSENGER_GENDER = false;
                    TAXI_MANAGER.PASSENGER_GENDER = false;
                }
            }
            Destroy(OBJ);
        }
    }
}
