/*
 * On player contact, sets the speed-checkpoint flag, spawns a pickup effect 2 units up and
 * deactivates this object.
 */
using UnityEngine;

public class SPEED_ : MonoBehaviour
{
    private void OnTriggerEnter(Collider other){
        if (other.gameObject.tag == "Player") {
        
        RACE_MANAGER.IN_SPEED_CHECKPOINT = true;

        // The check comes before the add, so fire_polosa can end a little above 1. For example,
        // 0.99 becomes 1.006.
        if (RACE_MANAGER.fire_polosa < 1 & RACE_MANAGER.FINISH_RACE == false){
            RACE_MANAGER.fire_polosa += 0.016f;
        }

         GameObject obj;
         obj = Instantiate(GAME_MANAGER.PICKUP_OBJ5_, gameObject.transform.position, transform.rotation);
         
        obj.transform.position += new Vector3(0, 2, 0);
        
        gameObject.SetActive(false);
        
        }
    }
}
