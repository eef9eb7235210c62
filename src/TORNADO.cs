/*
 * While the player stays inside the trigger, turns its rigidbody's object about the vertical axis,
 * in a direction picked at random once in Start.
 */
using System;
using UnityEngine;

public class TORNADO : MonoBehaviour
{
    private int side;
    private Transform START_POS;
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // side is 1 or -1, so each stay callback adds 0.625 degrees of yaw one way.
            other.GetComponentInParent<Rigidbody>().gameObject.transform.eulerAngles += new Vector3(0f, side / 1.6f, 0f);
        }
    }

    private void Start()
    {
        side = UnityEngine.Random.Range(0, 2);
        if (side == 1)
        {
            side = -1;

        }
        else
        {
            side = 1;
        }

        if (this.START_POS == null)
        {
            this.START_POS = gameObject.transform;
        }
        gameObject.transform.position = this.START_POS.position;
    }
}
