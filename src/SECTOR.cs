/*
 * Data-only component holding a sector's INDEX and its FREE flag.
 */
using UnityEngine;

public class SECTOR : MonoBehaviour
{
    public int INDEX;
    public bool FREE;
}
