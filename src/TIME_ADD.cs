/*
 * Trigger zone that, when the player enters, raises the shared REAL_TIME and counts a checkpoint
 * in SCHOOL_MANAGER's static state. RND shows the HUD and sets TIME only if this zone's INDEX is
 * the current orientir target. Entering that target adds 0.5, hides the HUD and clears the target
 * to -1.
 */
using UnityEngine;

public class TIME_ADD : MonoBehaviour
{
    /// <summary>
    /// Set only in CHECKPOINT mode, so each zone pays 0.3 once there; orientir zones stop matching
    /// because the target index is cleared instead.
    /// </summary>
    private bool enter;
    public GameObject FX;
    public GameObject HUD;

    public int INDEX;


    private float DIST;
    private float DOUBLE_DIST;
    private float RATIO;

    public void RND()
    {
        if (SCHOOL_MANAGER.INDEX_ORIENTIR == INDEX)
        {
            HUD.SetActive(true);
            DIST = (Vector3.Distance(transform.position, Camera.main.transform.position));
            DOUBLE_DIST = DIST * 2;
            // RATIO is DIST / (2 * DIST), so 0.5 at any nonzero distance (40 gives 40/80), making
            // TIME 2.5. At zero distance it is NaN.
            RATIO = DIST / DOUBLE_DIST;
            SCHOOL_MANAGER.TIME = RATIO * 5f;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" & !this.enter)
        {

            if ((SCHOOL_MANAGER.SELECTED_TYPE == "ORIENTIR") & (SCHOOL_MANAGER.INDEX_ORIENTIR == INDEX))
            {
                FX.SetActive(true);
                SCHOOL_MANAGER.NEED_CHECKPOINTS++;
                SCHOOL_MANAGER.REAL_TIME += 0.5f;

                HUD.SetActive(false);
                SCHOOL_MANAGER.INDEX_ORIENTIR = -1;

                // REAL_TIME is capped at 1, so 0.8 plus 0.5 stores 1.
                if (SCHOOL_MANAGER.REAL_TIME > 1f)
                {
                    SCHOOL_MANAGER.REAL_TIME = 1f;
                }
                return;
            }


            if (SCHOOL_MANAGER.SELECTED_TYPE == "CHECKPOINT")
            {
                FX.SetActive(true);
                SCHOOL_MANAGER.NEED_CHECKPOINTS++;
                SCHOOL_MANAGER.REAL_TIME += 0.3f;
                this.enter = true;
            }

            if (SCHOOL_MANAGER.REAL_TIME > 1f)
            {
                SCHOOL_MANAGER.REAL_TIME = 1f;
            }
        }
    }
}
