/*
 * On enable, objects flagged IS_RUS deactivate under LANGUAGE 0, and objects flagged IS_ENG
 * deactivate under LANGUAGE 1.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class LANG_OBJ_ : MonoBehaviour
{
   public bool IS_ENG;
   public bool IS_RUS;
    private void OnEnable()
    {
        if (MENU_MANAGER.LANGUAGE == 0)
        {
            // An object with both flags is hidden in either language, and one with neither stays
            // visible.
            if (IS_RUS)
            {
                gameObject.SetActive(false);
            }
          
        }
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            if (IS_ENG)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
