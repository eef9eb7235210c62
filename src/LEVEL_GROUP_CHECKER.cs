/*
 * Hides its object on enable when NEED_LEVEL exceeds PLAYER_LEVEL, for example need 5 at level 3.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class LEVEL_GROUP_CHECKER : MonoBehaviour
{
   public int NEED_LEVEL;
   void OnEnable()
    {
        if (NEED_LEVEL > MENU_MANAGER.PLAYER_LEVEL)
        {
            gameObject.SetActive(false);
        }
        else
        {
            // Once the level is met the component turns off, so later activations skip this check.
            enabled = false;
        }
    }
}
