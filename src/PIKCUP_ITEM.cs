/*
 * A collectible trigger that adds PROGRESS_ADD to the shared MISSION_MANAGER.ADD_PROGRESS when a
 * Player-tagged collider enters, and plays SND at the main camera. In burger mode the item shows
 * its own mesh, turns its box collider off and hides BURG_HIDE. In every other mode the object
 * deactivates itself. IS_SPEED_POINT and NEED_SPEED make the reward depend on
 * RCC_CarControllerV3.SPEED compared with GAME_MANAGER.PLAYER_MAXIMUM_NITRO.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PIKCUP_ITEM : MonoBehaviour
{
    public float PROGRESS_ADD;
    public AudioClip SND, SND_2;

    public bool IS_SPEED_POINT;
    public bool NEED_SPEED;
    public bool BURGERS_;
    public GameObject BURG_HIDE;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            if (BURGERS_ == true)
            {
                MISSION_MANAGER.ADD_PROGRESS += PROGRESS_ADD;
                AudioSource.PlayClipAtPoint(SND, Camera.main.transform.position);
                gameObject.GetComponent<MeshRenderer>().enabled = true;
                // This branch leaves the object active, so turning the collider off is what stops
                // later entries from adding progress again.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                BURG_HIDE.SetActive(false);
            }
            else
            {
                if (IS_SPEED_POINT == false && NEED_SPEED == false)
                {
                    MISSION_MANAGER.ADD_PROGRESS += PROGRESS_ADD;
                    AudioSource.PlayClipAtPoint(SND, Camera.main.transform.position);
                    gameObject.SetActive(false);
                }
                if (IS_SPEED_POINT == true)
                {
                    // With PLAYER_MAXIMUM_NITRO at 120 the car must be doing 115 or more; a slower
                    // entry only plays SND_2, and the item stays so it can be retried.
                    if(RCC_CarControllerV3.SPEED >= GAME_MANAGER.PLAYER_MAXIMUM_NITRO - 5)
                    {
                        MISSION_MANAGER.ADD_PROGRESS += PROGRESS_ADD;
                        AudioSource.PlayClipAtPoint(SND, Camera.main.transform.position);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        AudioSource.PlayClipAtPoint(SND_2, Camera.main.transform.position);
                    }
                }
                // The margin here is 30 below the same maximum, so with 120 any speed of 90 or
                // more counts; a slower entry does nothing at all.
                if (NEED_SPEED == true && RCC_CarControllerV3.SPEED >= GAME_MANAGER.PLAYER_MAXIMUM_NITRO - 30)
                {
                    MISSION_MANAGER.ADD_PROGRESS += PROGRESS_ADD;
                    AudioSource.PlayClipAtPoint(SND, Camera.main.transform.position);
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
