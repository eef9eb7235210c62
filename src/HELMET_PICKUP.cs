/*
 * On player contact it spawns FX at its pose, raises GAME_MANAGER.GET_HEL and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class HELMET_PICKUP : MonoBehaviour
{
    public GameObject FX;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameObject CLONE;
            CLONE = Instantiate(FX, transform.position, transform.rotation);
            GAME_MANAGER.GET_HEL = true;

            Destroy(this.gameObject);

        }
    }
    /// <summary>
    /// Above height 35, any contact pushes it up and forward along its own axes at 2000 units per
    /// second.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if (transform.position.y > 35)
        {
            transform.Translate(Vector3.up * 2000 * Time.deltaTime);
            transform.Translate(Vector3.forward * 2000 * Time.deltaTime);
        }

    }
}
