/*
 * Gives a car a random look and name label once, when it starts. One roll from 0 to 7 picks the
 * material and a fixed combination of front, middle and back meshes. The same roll picks one wheel
 * mesh shared by both left wheels, with the matching entry for both right wheels. A second roll
 * from 0 to 33 sets TEXT, then the component disables itself.
 */
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;

public class AI_TYPE_RANDOM : MonoBehaviour {
    /// <summary>
    /// The name roll overwrites this label, so it must be assigned before Start runs.
    /// </summary>
    public TextMeshPro TEXT;
    /// <summary>
    /// Needs at least 8 entries, because the roll from 0 to 7 indexes it directly.
    /// </summary>
    public Material[] CAR_MATERIAL;
    /// <summary>
    /// The branches below read _FRONT and _BACK up to index 6, _MIDDLE up to 7 and both wheel
    /// arrays up to 4, so shorter arrays throw for the rolls that reach them.
    /// </summary>
    public Mesh[] _FRONT, _MIDDLE, _BACK, WHEELS_R, WHEELS_L;
    /// <summary>
    /// Each part needs a MeshFilter, and the L/L2 and R/R2 pairs always receive the same mesh as
    /// each other.
    /// </summary>
    public GameObject CAR_FRONT, CAR_MIDDLE, CAR_BACK, CAR_WHEEL_L, CAR_WHEEL_L2, CAR_WHEEL_R, CAR_WHEEL_R2;
    int RND, NAME_RND;

    void Start()
    {
        // The integer overload excludes the upper bound, so RND is 0 to 7 and exactly one of the
        // eight branches below runs.
        RND = UnityEngine.Random.Range(0, 8);
        // The material goes on this object's own renderer, not on the part objects, and shares the
        // mesh roll, so each material always comes with the same body combination.
        this.gameObject.GetComponent<MeshRenderer>().material = CAR_MATERIAL[RND];

        // Rolls 0 to 2 use the roll itself as the index for all three body sections, and only
        // their wheel index varies (0, 2 and 1).
        if (RND == 0)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[RND];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[RND];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[RND];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[0];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[0];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[0];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[0];
        }

        if (RND == 1)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[RND];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[RND];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[RND];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
        }


        if (RND == 2)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[RND];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[RND];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[RND];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
        }

        // Roll 3 clears the front MeshFilter, so this variant shows no front section, and every
        // other part uses index 3.
        if (RND == 3)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = null;
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[3];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[3];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[3];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[3];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[3];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[3];
        }

        // From roll 4 on, indices no longer follow the roll: here front and back use 5 and middle
        // uses 4.
        if (RND == 4)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[5];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[4];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[5];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
        }

        if (RND == 5)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[6];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[7];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[6];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
        }

        // Roll 6 shares front and back 5 with roll 4 but is the only variant using wheel index 4.
        if (RND == 6)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[5];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[6];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[5];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[4];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[4];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[4];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[4];
        }

        // Roll 7 uses wheel index 2, the same as rolls 1 and 5.
        if (RND == 7)
        {
            CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[4];
            CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[5];
            CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[4];
            CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
            CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
            CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
        }


        // The range 0 to 33 matches the 34 branches below, so every roll overwrites TEXT.text
        // exactly once.
        NAME_RND = UnityEngine.Random.Range(0, 34);

        // Each branch tests a single value, so only one assignment runs even without else.
        if (NAME_RND == 0)
        {
            TEXT.text = "MIKE";
        }

        if (NAME_RND == 1)
        {
            TEXT.text = "JACK";
        }

        if (NAME_RND == 2)
        {
            TEXT.text = "MAX";
        }

         if (NAME_RND == 3)
        {
            TEXT.text = "ALEX";
        }

         if (NAME_RND == 4)
        {
            TEXT.text = "LOGAN";
        }

         if (NAME_RND == 5)
        {
            TEXT.text = "ETHAN";
        }

         if (NAME_RND == 6)
        {
            TEXT.text = "JACOB";
        }

         if (NAME_RND == 7)
        {
            TEXT.text = "OLIVER";
        }

         if (NAME_RND == 8)
        {
            TEXT.text = "WILLIAM";
        }

         if (NAME_RND == 9)
        {
            TEXT.text = "DANIEL";
        }

         if (NAME_RND == 10)
        {
            TEXT.text = "THOMAS";
        }

         if (NAME_RND == 11)
        {
            TEXT.text = "MATTHEW";
        }

         if (NAME_RND == 12)
        {
            TEXT.text = "SMITH";
        }

         if (NAME_RND == 13)
        {
            TEXT.text = "BROWN";
        }

         if (NAME_RND == 14)
        {
            TEXT.text = "EVANS";
        }

         if (NAME_RND == 15)
        {
            TEXT.text = "MARK";
        }

         if (NAME_RND == 16)
        {
            TEXT.text = "PAUL";
        }

         if (NAME_RND == 17)
        {
            TEXT.text = "ROBERT";
        }

         if (NAME_RND == 18)
        {
            TEXT.text = "RICHARD";
        }

         if (NAME_RND == 19)
        {
            TEXT.text = "STEVEN";
        }

         if (NAME_RND == 20)
        {
            TEXT.text = "TOM";
        }

         if (NAME_RND == 21)
        {
            TEXT.text = "RILEY";
        }

         if (NAME_RND == 22)
        {
            TEXT.text = "OMAR";
        }

         if (NAME_RND == 23)
        {
            TEXT.text = "BILL";
        }

         if (NAME_RND == 24)
        {
            TEXT.text = "KIRK";
        }

         if (NAME_RND == 25)
        {
            TEXT.text = "LEE";
        }

         if (NAME_RND == 26)
        {
            TEXT.text = "MICHAEL";
        }

         if (NAME_RND == 27)
        {
            TEXT.text = "CHRIS";
        }

         if (NAME_RND == 28)
        {
            TEXT.text = "SEAN";
        }

         if (NAME_RND == 29)
        {
            TEXT.text = "JUSTIN";
        }

         if (NAME_RND == 30)
        {
            TEXT.text = "ADAM";
        }

         if (NAME_RND == 31)
        {
            TEXT.text = "JAMES";
        }

         if (NAME_RND == 32)
        {
            TEXT.text = "TOM";
        }

         // This is the last value the roll can produce, and widening the range would leave TEXT
         // unchanged for the extra values.
         if (NAME_RND == 33)
        {
            TEXT.text = "SAM";
        }

        // Turning the component off leaves the assigned meshes, material and text in place.
        this.enabled = false;
    }
}
