/*
 * Starting from a random heading, the object turns to keep its back toward the player's vehicle,
 * found through RCC_SceneManager. When the vehicle first comes within 25 units and MEDIC_DRIVER is
 * false, it plays HEY_TAXI_SND once at the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using System;
using UnityStandardAssets.ImageEffects;


public class LOOK_AT : MonoBehaviour
{
    public float turnSpeed = 10.0f;
    GameObject PLAYER;
    Vector3 toPlayer;
    Quaternion targetRot;
    float distance;
    public AudioClip HEY_TAXI_SND;
    bool SND;
    void Start()
    {
        PLAYER = RCC_SceneManager.Instance.activePlayerVehicle.gameObject;
        toPlayer = PLAYER.transform.position - transform.position;
        gameObject.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
    }
    void Update()
    {
        // The distance is checked every 25th frame, and only until the sound has played.
        if (Time.frameCount % 25 == 0 & !SND)
        {
            distance = Vector3.Distance(transform.position, PLAYER.gameObject.transform.position);
            if (distance < 25 & !GAME_MANAGER.MEDIC_DRIVER)
            {
                AudioSource.PlayClipAtPoint(HEY_TAXI_SND, Camera.main.transform.position);
                SND = true;
                return;
            }
        }
        toPlayer  = PLAYER.transform.position - transform.position;
        toPlayer.y = 0;
        // Zeroing y keeps the turn in the horizontal plane. The negated vector aims the object's
        // forward away from the player.
        targetRot = Quaternion.LookRotation(-toPlayer);
        // Each frame closes a share of the remaining angle equal to deltaTime times turnSpeed,
        // about 17 percent at 60 fps and speed 10.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * turnSpeed);
    }
}
