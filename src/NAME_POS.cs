/*
 * Each frame turns the object so its forward axis points away from the main camera.
 */
using UnityEngine;

public class NAME_POS : MonoBehaviour {

    void Update()
    {
        transform.rotation = Quaternion.LookRotation(transform.position - Camera.main.transform.position, Vector3.up);
    }
}
