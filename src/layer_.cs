/*
 * Moves only this object, not its children, onto layer 12 when it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class layer_ : MonoBehaviour {
	// Use this for initialization
	void Start () {
        gameObject.layer = 12;
	}
	
	
}
