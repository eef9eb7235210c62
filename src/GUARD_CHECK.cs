/*
 * Adds one to SCHOOL_MANAGER.NEED_CHECKPOINTS the first time the player enters, and replays FX by
 * switching it off and on. ENTER stops later entries from counting again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class GUARD_CHECK : MonoBehaviour
{
    public GameObject FX;
    bool ENTER;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !ENTER)
        {
            SCHOOL_MANAGER.NEED_CHECKPOINTS += 1;
            FX.SetActive(false);
            FX.SetActive(true);
            ENTER = true;
        }
    }
}
