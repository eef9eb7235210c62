/*
 * Sets the shared SCHOOL_MANAGER.FINISH flag once a Player-tagged collider stays in this trigger
 * while RCC_CarControllerV3.SPEED is below 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PARKING_FINISH : MonoBehaviour
{
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && RCC_CarControllerV3.SPEED < 5)
        {
            if(SCHOOL_MANAGER.FINISH == false)
            {
                SCHOOL_MANAGER.FINISH = true;
            }
        }
    }
}
