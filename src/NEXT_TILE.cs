/*
 * When the MainCamera-tagged collider enters, records this tile's x position and raises
 * VILLY_MANAGMENT.NEXT_TILE_.
 */
using UnityEngine;

public class NEXT_TILE : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            VILLY_MANAGMENT.NEXT_X = gameObject.transform.position.x;
            VILLY_MANAGMENT.NEXT_TILE_ = true;
        }
    }
}
