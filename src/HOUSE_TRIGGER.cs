/*
 * Marks a house spot and copies its data into shared static fields when the player stops inside. A
 * saved HOUSE_<ID> of 1 marks ownership, and HOUSE_<ID>_TIME holds a day of the month. The case
 * shows CASE_YES for an owned house whose saved day differs from today. Entry also raises
 * GAME_MANAGER.IN_HOUSE_POINT, which blocks further entries while it stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using System;
using UnityStandardAssets.ImageEffects;


public class HOUSE_TRIGGER : MonoBehaviour
{
    public int ID;
    public int COST;
    public string NAME_RUS;
    public string NAME_ENG;

    bool ENTER;

    public static int COST_;
    public static string NAME_;
    public static int ID_;
    public static bool GET_AWARD;
    public static bool HOUSE_BUYED;
    public static bool CHECK;

    public GameObject CASE;
    public Material CASE_NO;
	public Material CASE_YES;

    public void Start()
    {
        if (ES2.Load<int>("HOUSE_" + ID) == 1)
        {
            // Only the day of the month is compared, so a value saved on the 5th matches the 5th
            // of any month.
            if (ES2.Load<int>("HOUSE_" + ID+"_TIME") != System.DateTime.Now.Day)
            {
                CASE.GetComponent<MeshRenderer>().material = CASE_YES;
            }
            else
            {
                CASE.GetComponent<MeshRenderer>().material = CASE_NO;
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // The shared CHECK flag makes this instance rerun Start to refresh its case material, and
        // is then cleared.
        if (CHECK)
        {
            Start();
            CHECK = false;
        }
        // Runs while the player is inside and moving below speed 5 with no house point open. ENTER
        // limits it to once per entry.
        if (other.gameObject.tag == "Player" & !ENTER & !GAME_MANAGER.IN_HOUSE_POINT&RCC_CarControllerV3.SPEED<5)
        {

            if (ES2.Load<int>("HOUSE_" + ID) == 0)
            {
                HOUSE_BUYED = false;
            }
            else
            {
                HOUSE_BUYED = true;
                if (ES2.Load<int>("HOUSE_" + ID + "_TIME") != System.DateTime.Now.Day)
                {
                    GET_AWARD = true;
                }
                else
                {
                    GET_AWARD = false;
                }

            }
            ID_ = ID;
            COST_ = COST;
            // LANGUAGE 1 picks the Russian name, and any other value picks the English one.
            if (MENU_MANAGER.LANGUAGE == 1)
            {
                NAME_ = NAME_RUS;
            }
            else
            {
                NAME_ = NAME_ENG;
            }
            GAME_MANAGER.IN_HOUSE_POINT = true;
            ENTER = true;
        }
    }
    IEnumerator DELAY()
    {
        yield return new WaitForSecondsRealtime(10);
        ENTER = false;
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" & !GAME_MANAGER.IN_HOUSE_POINT)
        {
            ENTER = false;
            StartCoroutine(DELAY());
        }
    }
}
