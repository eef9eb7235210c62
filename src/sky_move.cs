/*
 * Scrolls the sky material's texture diagonally by one full texture unit every 300 seconds.
 */
using UnityEngine;

public class sky_move : MonoBehaviour
{
    private float time;
    
    void Update()
    {
        time+=Time.deltaTime/300;
        
        gameObject.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(time, -time); 
    }
}
