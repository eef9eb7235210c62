/*
 * When the player enters its trigger, it spawns FX at its own pose, adds gear to the saved
 * PLAYER_GEAR total, raises GAME_MANAGER.GET_GEAR, advances daily mission 1 if it is a
 * COLLECT_DETAILS mission, and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class GEAR_PICKUP : MonoBehaviour
{
    public GameObject FX;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject CLONE;
            CLONE = Instantiate(FX, transform.position, transform.rotation);
            // MORE_GEAR equal to 1 doubles the award, so a saved total of 7 becomes 9 instead of
            // 8.
            if (GAME_MANAGER.MORE_GEAR == 1)
            {
                ES2.Save(ES2.Load<int>("PLAYER_GEAR") + 2, "PLAYER_GEAR");
            }
            else
            {
                ES2.Save(ES2.Load<int>("PLAYER_GEAR") + 1, "PLAYER_GEAR");

            }
            GAME_MANAGER.GET_GEAR = true;

            // The counter rises only while below the needed value, so it stops there. With need 5
            // and counter 4 it becomes 5, and the next check sets the completion flag.
            if (ES2.Load<string>("DAILY_MISSION_1_TYPE") == "COLLECT_DETAILS" && ES2.Load<int>("DAILY_MISSION_1") < ES2.Load<int>("DAILY_MISSION_1_NEED"))
            {
                ES2.Save(ES2.Load<int>("DAILY_MISSION_1") + 1, "DAILY_MISSION_1");
                if (ES2.Load<int>("DAILY_MISSION_1") == ES2.Load<int>("DAILY_MISSION_1_NEED"))
                {
                    GAME_MANAGER.DTAST_COMPELTE = true;
                }
            }
                Destroy(this.gameObject);
            
        }
    }
    void OnCollisionStay(Collision collision)
    {
        // Above height 35, any contact pushes it up and forward along its own axes at 2000 units
        // per second.
        if (transform.position.y > 35)
        {
            transform.Translate(Vector3.up * 2000 * Time.deltaTime);
            transform.Translate(Vector3.forward * 2000 * Time.deltaTime);
        }
    }
}
