/*
 * Takes a pickup away for a while: START_HIDE starts a coroutine that turns off the collider, the
 * renderer and spr, waits three seconds, then turns them back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class FUEL_HIDE : MonoBehaviour
{



   public GameObject spr;


    public void START_HIDE()
    {

        StartCoroutine(HIDE());

    }

    IEnumerator HIDE()
    {


        gameObject.GetComponent<BoxCollider>().enabled = false;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        spr.SetActive(false);
        // Real time is used, so changes to Time.timeScale do not stretch or freeze the wait.
        yield return new WaitForSecondsRealtime(3);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        spr.SetActive(true);

    }




}
