/*
 * Ends the round when the Player-tagged collider enters this trigger. The exception is a DAMAGED
 * trigger while VILLY_MANAGMENT.bird_rotate is nonzero, which instead flags the parent
 * AIRPLANE_MOVE.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BIRD_COLLIDER : MonoBehaviour
{
    public bool DAMAGED;
    public bool BOMB;
    public GameObject FX_;
    /// <summary>
    /// Keeps a BOMB trigger from spawning its effect more than once.
    /// </summary>
    bool enter;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (DAMAGED)
            {
                if (VILLY_MANAGMENT.bird_rotate == 0)
                {
                    FindObjectOfType<VILLY_MANAGMENT>().END_GAME_();
                }
                else
                {
                    // Disabling the collider stops further trigger calls from this object.
                    this.gameObject.GetComponent<BoxCollider>().enabled = false;
                    this.gameObject.GetComponentInParent<AIRPLANE_MOVE>().END_ = true;
                }
            }
            else
            {
                if (BOMB)
                {
                    if (!enter)
                    {
                        GameObject effect = Instantiate(FX_, this.gameObject.transform.position, this.gameObject.transform.rotation);
                        enter = true;
                    }
                }
                FindObjectOfType<VILLY_MANAGMENT>().END_GAME_();
            }
        }
    }

}
