/*
 * Scrolls the renderer's main texture sideways while any camera can see it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class line : MonoBehaviour
{
    float OFFSET;
    private void OnBecameVisible()
    {
        VIS=true;
    }
    private void OnBecameInvisible()
    {
        VIS=false;
    }

    bool VIS;
    void Update()
    {
        if (VIS)
        {
            // The offset grows 1.3 per second of visible time and pauses off-screen, so 2 visible
            // seconds give 2.6.
            OFFSET += Time.deltaTime * 1.3f;
            gameObject.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(OFFSET, 0);
        }
    }
}
