/*
 * Fills this Text with a random tip on Start: English when MENU_MANAGER.LANGUAGE is 0, Russian
 * otherwise. The int Random.Range excludes its upper bound, so any array index can be picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SOVET : MonoBehaviour
{
    private int RND;
    public string[] SOVETS_RUS;
	public string[] SOVETS_ENG;
    void Start()
    {
    	if(MENU_MANAGER.LANGUAGE == 0){
    	RND = Random.Range(0, SOVETS_ENG.Length);
    	gameObject.GetComponent<Text>().text = "Tip of the day: " +SOVETS_ENG[RND];
    	}
    	else{
        RND = Random.Range(0, SOVETS_RUS.Length);
    	gameObject.GetComponent<Text>().text = "Совет дня: " +SOVETS_RUS[RND];
    	}
    }
}
