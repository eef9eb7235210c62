using UnityEngine;

// One driving-school lesson's level: where the car starts (X, Z, heading ROT), the time allowed,
// and, for checkpoint lessons, how many checkpoints must be passed.
public class _LEVEL : MonoBehaviour
{
	public float X, Z, ROT, TIME;
	public int NEED_LEVEL_FOR_CHECKPOINT;
}
