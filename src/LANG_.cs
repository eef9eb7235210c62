/*
 * Each time the object is enabled, it sets the attached Text to ENG when LANGUAGE is 0 and to RUS
 * when it is 1. Other values leave the text as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class LANG_ : MonoBehaviour
{
    int GG;
    public string RUS;
    public string ENG;
    private void OnEnable()
    {
        if (MENU_MANAGER.LANGUAGE == 0)
        {

            // Concatenating with an empty string turns a null field into empty text.
            gameObject.GetComponent<Text>().text = "" + ENG;
        }
        if (MENU_MANAGER.LANGUAGE == 1)
        {

            gameObject.GetComponent<Text>().text = "" + RUS;
        }
    }
}
