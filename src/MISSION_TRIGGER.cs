/*
 * A mission start point that stays active only while its mission is unsaved and the player's level
 * is high enough. When a slow player with fuel stays inside it and no other job or mission is
 * running, it publishes its index and reward through static fields that MISSION_MANAGER reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MISSION_TRIGGER : MonoBehaviour
{

    public int INDEX;
    public static int _INDEX;
    public int MONEY;
    public static int _MONEY;
    public int NEED_LEVEL;


    bool ENTER;

    private void OnEnable()
    {
        if (ES2.Load<int>("MISSION_" + INDEX) == 1 || GAME_MANAGER.PLAYER_LEVEL < NEED_LEVEL)
        {
            gameObject.SetActive(false);
            return;
        }
        FindObjectOfType<GAME_MANAGER>().CHECK_MISSIONS_();
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" & RCC_CarControllerV3.SPEED < 15 & GAME_MANAGER.IN_RACE_POINT == 0 & !ENTER & !GAME_MANAGER.TAXI_DRIVER & !GAME_MANAGER.MEDIC_DRIVER & !GAME_MANAGER.COP_DRIVER & !GAME_MANAGER.CAR_WATER_ & GAME_MANAGER.PLAYER_FUEL > 0.1f & !GAME_MANAGER.IN_MISSION & !GAME_MANAGER.IN_MISSION_POINT)
        {
            _INDEX = INDEX;
            _MONEY = MONEY;
            GAME_MANAGER.IN_MISSION_POINT = true;
            // ENTER stops repeat triggers until the player leaves or DELAY finishes.
            ENTER = true;
            StartCoroutine(DELAY());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            ENTER = false;
            GAME_MANAGER.IN_MISSION_POINT = false;
        }
    }

    IEnumerator DELAY()
    {
        // Real-time wait, so changes to the time scale do not affect it.
        yield return new WaitForSecondsRealtime(15);
        ENTER = false;
    }


}
