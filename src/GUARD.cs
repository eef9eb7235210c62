/*
 * Drives three lanes of barrier sprites, LEFT, CENTER and RIGHT, where each element is either red
 * with its BoxCollider enabled or green with it disabled. With STATIC set, Start picks one of six
 * fixed layouts at random and the first Update turns the component off. Otherwise Update cycles
 * the open lane through left, center and right, then closes all three and starts over. The cycle
 * clock runs only while the main camera is more than 37 units from the first CENTER element, so a
 * nearby camera freezes whatever layout is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using System;
using UnityStandardAssets.ImageEffects;


public class GUARD : MonoBehaviour
{
    public bool STATIC;
    public bool DYNAMIC;

    /// <summary>
    /// Every element of the three arrays needs a SpriteRenderer and a BoxCollider. Update also
    /// reads CENTER[0], so CENTER must not be empty.
    /// </summary>
    public GameObject[] LEFT;
    public GameObject[] CENTER;
    public GameObject[] RIGHT;

    /// <summary>
    /// Layout index chosen in Start, from 0 to 5.
    /// </summary>
    int RND;

    /// <summary>
    /// Cycle clock counted in steps. It gains deltaTime/1.6 per frame, so each whole unit takes 1.6
    /// seconds while the camera is far away.
    /// </summary>
    float TIMER;

    /// <summary>
    /// One flag per step of the cycle. Each is set when its step applies, and all are cleared when
    /// the cycle closes.
    /// </summary>
    bool LEFT_STEP_DONE, CENTER_STEP_DONE, RIGHT_STEP_DONE;

    /// <summary>
    /// Camera distance, refreshed every 20th frame. It starts at 0, so the clock stays still until
    /// the first refresh finds the camera beyond 37.
    /// </summary>
    float dist;
    private void Start()
    {
        if (STATIC)
        {
            // With integer bounds the upper limit is excluded, so RND is 0 to 5 and each of the
            // six layouts below is equally likely.
            RND = UnityEngine.Random.Range(0, 6);
            // Layout 0 opens only the right lane.
            if (RND == 0)
            {
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = true;
                }

                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = false;
                }

            }
            // Layout 1 opens only the left lane.
            if (RND == 1)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = false;
                }


            }
            // Layout 2 opens only the center lane.
            if (RND == 2)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = false;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = true;
                }

            }
            // Layout 3 opens the left and right lanes and keeps the center closed.
            if (RND == 3)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = false;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = false;
                }

            }
            // Layout 4 opens the center and left lanes and keeps the right closed.
            if (RND == 4)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = false;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = false;
                }

            }
            // Layout 5 opens the center and right lanes and keeps the left closed.
            if (RND == 5)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = false;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = false;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = true;
                }

            }
        }

    }
    /// <summary>
    /// In moving mode Start changes nothing, so the lanes keep their scene setup until the clock
    /// first rises above 0.
    /// </summary>
    void Update()
    {
        if (Time.frameCount % 20 == 0)
        {
            // Uses Camera.main, so a camera tagged MainCamera must exist.
            dist = Vector3.Distance(CENTER[0].transform.position, Camera.main.transform.position);
        }
        if (STATIC)
        {
            // A static layout never changes after Start, so the component turns itself off on its
            // first frame and Update stops running.
            this.enabled = false;
        }
        else
        {
            // At 37 units or closer the clock pauses and the current layout holds.
            if (dist > 37)
            {
                // Example: a full cycle up to 3.2 takes 3.2 × 1.6 = 5.12 seconds with the camera
                // far away.
                TIMER += Time.deltaTime / 1.6f;
            }

            // Past 3.2 every lane closes and the clock restarts. Between 3 and 3.2, about 0.32
            // seconds, no step matches and the right lane stays open.
            if (TIMER > 3.2f)
            {
                for (int i = 0; i < RIGHT.Length; i++)
                {
                    RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < CENTER.Length; i++)
                {
                    CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    CENTER[i].GetComponent<BoxCollider>().enabled = true;
                }
                for (int i = 0; i < LEFT.Length; i++)
                {
                    LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                    LEFT[i].GetComponent<BoxCollider>().enabled = true;
                }
                // Clearing the flags lets all three steps run again in the next cycle.
                LEFT_STEP_DONE = false;
                CENTER_STEP_DONE = false;
                RIGHT_STEP_DONE = false;
                // With the clock at 0 no step matches. The next advancing frame lifts it above 0,
                // and the left step opens the left lane again.
                TIMER = 0;
            }
            else
            {
                // Each step runs once per cycle; its flag stops it reapplying colors and colliders
                // every frame. The first step opens the left lane.
                if (TIMER > 0 & TIMER < 1 & !LEFT_STEP_DONE)
                {
                    for (int i = 0; i < RIGHT.Length; i++)
                    {
                        RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    for (int i = 0; i < CENTER.Length; i++)
                    {
                        CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        CENTER[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    for (int i = 0; i < LEFT.Length; i++)
                    {
                        LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                        LEFT[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    LEFT_STEP_DONE = true;
                }
                // The second step opens the center lane. Exact values 1, 2 and 3 match no step, so a
                // frame landing on them changes nothing.
                if (TIMER > 1 & TIMER < 2 & !CENTER_STEP_DONE)
                {
                    for (int i = 0; i < RIGHT.Length; i++)
                    {
                        RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        RIGHT[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    for (int i = 0; i < CENTER.Length; i++)
                    {
                        CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                        CENTER[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    for (int i = 0; i < LEFT.Length; i++)
                    {
                        LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        LEFT[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    CENTER_STEP_DONE = true;
                }
                // The third step opens the right lane.
                if (TIMER > 2 & TIMER < 3 & !RIGHT_STEP_DONE)
                {
                    for (int i = 0; i < RIGHT.Length; i++)
                    {
                        RIGHT[i].GetComponent<SpriteRenderer>().color = new Vector4(0f, 1f, 0, 1);
                        RIGHT[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    for (int i = 0; i < CENTER.Length; i++)
                    {
                        CENTER[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        CENTER[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    for (int i = 0; i < LEFT.Length; i++)
                    {
                        LEFT[i].GetComponent<SpriteRenderer>().color = new Vector4(1f, 0f, 0, 1);
                        LEFT[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    RIGHT_STEP_DONE = true;
                }
            }
        }

    }
}
