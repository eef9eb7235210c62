/*
 * On player contact it raises GAME_MANAGER.CHECK_LETTER, spawns FX at its pose and destroys
 * itself. Above height 35, any contact pushes it up and forward along its own axes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class LETTER_CHECK : MonoBehaviour
{
    public GameObject FX;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GAME_MANAGER.CHECK_LETTER = true;
            GameObject CLONE;
            CLONE = Instantiate(FX, transform.position, transform.rotation);
            Destroy(this.gameObject);

        }
    }
    void OnCollisionStay(Collision collision)
    {
        if (transform.position.y > 35)
        {
            transform.Translate(Vector3.up * 2000 * Time.deltaTime);
            transform.Translate(Vector3.forward * 2000 * Time.deltaTime);
        }
    }
}
