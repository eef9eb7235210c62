/*
 * Cycles which single object of OBJ is active while the player stays inside, outside a race.
 */
using UnityEngine;

public class TRAMPLINE_AI : MonoBehaviour 
{
    public GameObject[] OBJ;
    private int index;
    private float timer;

    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player") && !GAME_MANAGER.IN_RACE)
        {
            timer = timer+ Time.deltaTime * 5;
            if(timer > 1)
            {
                for (int i = 0; i < OBJ.Length; i++) {OBJ[i].SetActive(false);}
                OBJ[index].SetActive(true);
                index = index + 1;
                // Because index runs from 0 to 6, OBJ needs at least seven entries.
                if(index > 6){index = 0;}
                timer = 0;
            }
        }
    }
}
