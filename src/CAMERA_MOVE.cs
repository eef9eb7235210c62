/*
 * Moves along local x at 15 units per second until END_GAME is set.
 */
using UnityEngine;

public class CAMERA_MOVE : MonoBehaviour {

    private void LateUpdate() {
        if (!VILLY_MANAGMENT.END_GAME) {
            transform.Translate(Vector3.right * Time.deltaTime * 15);
        }
    }
}
