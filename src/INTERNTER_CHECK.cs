/*
 * Reacts to lost network reachability: a button (IS_BUTTON, which needs a Button component)
 * becomes non-interactable, and any other object is deactivated. Awake checks once and Update
 * repeats the check.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class INTERNTER_CHECK : MonoBehaviour
{
    public bool IS_BUTTON;
    void Awake()
    {
        // Reachability only tells whether a network path exists, not whether any server answers.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (IS_BUTTON)
            {
                
            gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                // A deactivated object gets no Update calls, so nothing in this class shows it
                // again.
                gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
        // Checks every 15th frame. A button is made interactable again when the network returns.
        if (Time.frameCount % 15 == 0)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (IS_BUTTON)
                {
                    
                    gameObject.GetComponent<Button>().interactable = false;
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else if (IS_BUTTON)
            {
                gameObject.GetComponent<Button>().interactable = true;
            }
        }
    }
}
