/*
 * Scrolls a UI element leftward: each enable puts it back at a far-right anchored position, and it
 * then slides left 60 units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class MOVE_TEXT : MonoBehaviour {
	
	void OnEnable () {
        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(4200, -71,0);
        
    }
	
	// Update is called once per frame
	void Update () {
        gameObject.GetComponent<RectTransform>().transform.Translate(Vector3.left*Time.deltaTime*60);
    }
}
