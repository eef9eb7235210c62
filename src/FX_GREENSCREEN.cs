/*
 * Fades a yellow-green sprite from opaque to clear over about two seconds each time the object is
 * enabled, then deactivates it.
 */
using UnityEngine.UI;
using UnityEngine;

public class FX_GREENSCREEN : MonoBehaviour
{

    float alpha;
    
  

    void OnEnable()
    {

        
        alpha = 1;
        


    }



    // Update is called once per frame
    void Update()
    {

        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.6f, 1, 0, alpha);
        

        if (alpha > 0)
        {
            // Alpha drops by 0.5 per second, so it goes from 1 to under 0.01 in about two seconds.
            alpha -= Time.deltaTime / 2;
            if (alpha < 0.01f)
            {

                
                gameObject.SetActive(false);
            }
        }


    }




}
