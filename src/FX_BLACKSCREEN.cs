/*
 * Fades a black sprite from opaque to clear over about three seconds each time the object is
 * enabled, then deactivates it.
 */
using UnityEngine.UI;
using UnityEngine;

public class FX_BLACKSCREEN : MonoBehaviour
{

    float alpha;
   
  

    void OnEnable()
    {

        
        alpha = 1;
       

    }



    void LateUpdate()
    {

        // Only every third frame applies the color, so the fade shows in steps.
        if (Time.frameCount % 3 == 0)
        {

            gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, alpha);

        }

        if (alpha > 0)
        {
            alpha -= Time.deltaTime / 3;
            if (alpha < 0.01f)
            {
                
                // Deactivating lets the next enable start the fade again from alpha 1.
                gameObject.SetActive(false);
            }
        }


    }




}
