/*
 * Makes a player car slide on a patch. On entry it picks a random spin direction and calls HAND2
 * on the car controller. While the player stays inside above speed 20, it sets high angular drag
 * and turns the body's yaw 0.15 degrees per physics step in that direction. On exit angular drag
 * returns to 0.05, or to 0.1 when GAME_MANAGER.IN_RAIN is set.
 */
using UnityEngine;

public class OIL_ZONE : MonoBehaviour
{
    int side;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Random.Range(0, 2) gives 0 or 1; 0 adds positive yaw in OnTriggerStay and 1 adds
            // negative yaw.
            side = Random.Range(0, 2);
            other.GetComponentInParent<RCC_CarControllerV3>().HAND2();
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player")&RCC_CarControllerV3.SPEED > 20)
        {
            other.GetComponentInParent<Rigidbody>().angularDrag = 40;

            if (side == 0)
            {
                other.GetComponentInParent<Rigidbody>().gameObject.transform.eulerAngles += new Vector3(0, 0.15f, 0);
            }
            else
            {
                other.GetComponentInParent<Rigidbody>().gameObject.transform.eulerAngles += new Vector3(0, -0.15f, 0);
            }

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (!GAME_MANAGER.IN_RAIN)
            {
                other.GetComponentInParent<Rigidbody>().angularDrag = 0.05f;
            }
            else
            {
                other.GetComponentInParent<Rigidbody>().angularDrag = 0.1f;
            }
        }
    }

   
}
