/*
 * Shows a random sprite from IMG on each enable. IMG must not be empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using System;
using UnityStandardAssets.ImageEffects;


public class LOGO_ : MonoBehaviour
{
   public Sprite[] IMG;
    int RND;
    void OnEnable()
    {
        gameObject.GetComponent<Image>().sprite = IMG[UnityEngine.Random.Range(0, IMG.Length)];
    }
}
