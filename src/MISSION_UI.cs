/*
 * On each enable, hides every assigned mission object, then shows only the one at
 * MISSION_TRIGGER._INDEX.
 */
using UnityEngine;

public class MISSION_UI : MonoBehaviour {
    public GameObject[] MISSIONS;

	private void OnEnable () {

        for(int i = 0; i < MISSIONS.Length; i++)
        {
            if(MISSIONS[i] != null)
            {
                MISSIONS[i].SetActive(false);
            }
        }
        MISSIONS[MISSION_TRIGGER._INDEX].SetActive(true);
    }
	
}
