/*
 * Data-only component carrying an INDEX for other code to read.
 */
using UnityEngine;

public class SF_OFF : MonoBehaviour
{
    public int INDEX;
}
