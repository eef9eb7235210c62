/*
 * Runs a three-field planting screen. The player spends seeds and water to plant a sector, waits
 * 24 real-time hours, then clicks the sector again to collect 50 money. All lasting state goes
 * through ES2.Save and ES2.Load under string keys: money, seeds, water, the ownership flags FIELD1
 * to FIELD3, and one F{field}_S{index}_TIME entry per sector that holds either an empty string or
 * a DateTime.ToBinary value. The private fields cache that state for the session. OnEnable loads
 * it and shows field 1, NEXT_FIELD and BACK_FIELD move the camera and call CHECK_FIELD to rebuild
 * crop models, and Update turns mouse releases into raycasts that clear, plant, report or pay out
 * sectors.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FARM_MANAGER : MonoBehaviour {


    /// <summary>
    /// Popups opened by Update when a free sector is clicked without enough water or seeds, and by
    /// BUY_FIELD after a purchase; CLOSE_WARN and CLOSE_BYED hide them again.
    /// </summary>
    public GameObject WARN_SEED;
    public GameObject WARN_WATER;
    public GameObject BYED_FARM;

    /// <summary>
    /// MINUS_UI carries an Animator that Update restarts on each planting. WATER_UI and LOCKED_UI
    /// are swapped so only one shows, depending on whether the field on screen is owned.
    /// </summary>
    public GameObject MINUS_UI;
    public GameObject WATER_UI;
    public GameObject LOCKED_UI;
    /// <summary>
    /// COST_TXT and BUY_BUTTON belong to the locked panel; the button is made interactable only
    /// when CURRENT_MONEY covers the price shown.
    /// </summary>
    public Text COST_TXT;
    public Button BUY_BUTTON;

    /// <summary>
    /// Sprite pairs swapped onto the water and buy buttons together with their interactable flag,
    /// so the look matches whether a click will do anything.
    /// </summary>
    public Sprite BUTTON_OFF;
    public Sprite BUTTON_ON;

    public Sprite BUTTONBUY_OFF;
    public Sprite BUTTONBUY_ON;

    /// <summary>
    /// WATER_LEVEL.fillAmount is assigned CURRENT_WATER directly, so the water value is kept on the
    /// 0 to 1 scale of an image fill.
    /// </summary>
    public Button WATER_ADD;
    public Image WATER_LEVEL;

    /// <summary>
    /// Every clip is played with PlayClipAtPoint at the camera position at volume 0.8.
    /// </summary>
    public AudioClip BUY_SND;
    public AudioClip NEXT_SND;
    public AudioClip WATER_SND;
    public AudioClip CLEAN_SND;
	public AudioClip SELL_SND;
    public AudioClip PLANT_SND;
    /// <summary>
    /// FARMCAMERA gets a fixed pose per field and is also the sound position; the click raycasts in
    /// Update go through Camera.main, not through this object.
    /// </summary>
    public GameObject FARMCAMERA;
    /// <summary>
    /// Effect prefabs are spawned at the clicked sector's x and z, lifted to a fixed height of 33
    /// (25 + 8) plus a small offset per effect.
    /// </summary>
    public GameObject PLANT_SELL_FX;
    public GameObject PLANT_FX;
    public GameObject PLANT_OFF_FX;
    /// <summary>
    /// INFO_UI shows TIME_TXT with the hours and minutes left on a growing sector and is hidden
    /// again by the UI_Timer countdown in Update.
    /// </summary>
    public GameObject INFO_UI;
    public Text TIME_TXT;

    /// <summary>
    /// Crop models placed on occupied sectors: SEED_LOW at planting, LOW, MED or HIGH by hours
    /// remaining, MAX once ready on the same calendar day, and OFF once the ready day has passed.
    /// CHECK_FIELD writes SF_OFF.INDEX on the MAX and OFF instances, and Update later reads it to
    /// find them.
    /// </summary>
    public GameObject SEED_OFF;
    public GameObject SEED_LOW;
    public GameObject SEED_MED;
    public GameObject SEED_HIGH;
    public GameObject SEED_MAX;

    /// <summary>
    /// Root objects of the three fields; after OnEnable, NEXT_FIELD or BACK_FIELD exactly one of
    /// them is active.
    /// </summary>
    public GameObject FIELD_1_OBJ;
    public GameObject FIELD_2_OBJ;
    public GameObject FIELD_3_OBJ;

    /// <summary>
    /// Clickable sector objects per field, each needing a SECTOR component, a SpriteRenderer and a
    /// BoxCollider. CHECK_FIELD stores the array position in SF_OFF.INDEX, while Update indexes
    /// these arrays with it and compares it to SECTOR.INDEX, so each sector's INDEX is expected to
    /// equal its position in its array.
    /// </summary>
    public GameObject[] FIELD_1_SECTORS;
    public GameObject[] FIELD_2_SECTORS;
    public GameObject[] FIELD_3_SECTORS;
    /// <summary>
    /// Shared raycast result, written by Physics.Raycast in Update and read only within the same
    /// branch.
    /// </summary>
    RaycastHit hit;

    public Text CURRENT_MONEY_TXT;
    public Text CURRENT_SEED_TXT;

    /// <summary>
    /// Session copies of the saved money and seed counts; each change is written back with ES2.Save
    /// at once and echoed to the text fields.
    /// </summary>
    private int CURRENT_MONEY;
    private int CURRENT_SEED;
    /// <summary>
    /// Water level from 0 to 1, changed in steps of 0.2: ADD_WATER_ adds 0.2 for 10 money, and each
    /// planting takes 0.2 away.
    /// </summary>
    private float CURRENT_WATER;

    /// <summary>
    /// Number of the field on screen. The wraparound in NEXT_FIELD and BACK_FIELD keeps it in 1..3,
    /// and both Update and CHECK_FIELD read it.
    /// </summary>
    private int CURRENT_FIELD;

    /// <summary>
    /// Seconds left before INFO_UI is hidden; it is set to 4 whenever a remaining time is shown.
    /// </summary>
    float UI_Timer;
    /// <summary>
    /// Seconds during which Update ignores field clicks after a purchase. Clicks resume only when
    /// it is exactly 0, which the clamp in Update makes sure of.
    /// </summary>
    float BUY_TIMER;

    /// <summary>
    /// Short date strings for a sector's ready time and for now. CHECK_FIELD compares them to tell
    /// a crop that became ready today from one whose ready day has passed.
    /// </summary>
    string READY_DAY;
    string TODAY;

    /// <summary>
    /// Ownership flags loaded from FIELD1 to FIELD3: 0 means locked and 1 means bought. Update
    /// handles clicks on a field only when its flag is 1.
    /// </summary>
    int F_1;
    int F_2;
    int F_3;

    /// <summary>
    /// Hides both warning popups at once, whichever of them was showing.
    /// </summary>
    public void CLOSE_WARN() {
        AudioSource.PlayClipAtPoint(NEXT_SND, FARMCAMERA.transform.position, .8f);
        WARN_SEED.SetActive(false);
        WARN_WATER.SetActive(false);
    }

    public void CLOSE_BYED() {
        AudioSource.PlayClipAtPoint(NEXT_SND, FARMCAMERA.transform.position, .8f);
        BYED_FARM.SetActive(false);
    }

    /// <summary>
    /// Takes the current field's price from CURRENT_MONEY (1000, 7000 or 12000), saves the new
    /// balance and the FIELDn flag, and swaps the locked panel for the water panel. There is no
    /// balance check here; affordability comes from the buy button's interactable state, which
    /// navigation and OnEnable set. For a field that is already owned no branch matches, so only
    /// the sound and the click block take effect.
    /// </summary>
    public void BUY_FIELD() {
        // Starts a two-second block on field clicks in Update; it is set even when no branch below
        // applies.
        BUY_TIMER = 2f;
        AudioSource.PlayClipAtPoint(BUY_SND, FARMCAMERA.transform.position, .8f);

        // Each branch requires its flag to be 0, so a second call for an owned field leaves money
        // and flags unchanged.
        if (CURRENT_FIELD == 1 && F_1 == 0) {
            CURRENT_MONEY = CURRENT_MONEY - 1000;
            ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
            CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
            // The saved flag and F_1 are both set here; they have to agree, because OnEnable
            // reloads F_1 from this key.
            ES2.Save(1, "FIELD1");
            F_1 = 1;
            LOCKED_UI.SetActive(false);
            WATER_UI.SetActive(true);
            BYED_FARM.SetActive(true);
        } else if (CURRENT_FIELD == 2 && F_2 == 0) {
            CURRENT_MONEY = CURRENT_MONEY - 7000;
            ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
            CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
            ES2.Save(1, "FIELD2");
            F_2 = 1;
            LOCKED_UI.SetActive(false);
            WATER_UI.SetActive(true);
            BYED_FARM.SetActive(true);
        } else if (CURRENT_FIELD == 3 && F_3 == 0) {
            CURRENT_MONEY = CURRENT_MONEY - 12000;
            ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
            CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
            ES2.Save(1, "FIELD3");
            F_3 = 1;
            LOCKED_UI.SetActive(false);
            WATER_UI.SetActive(true);
            BYED_FARM.SetActive(true);
        }
    }

    /// <summary>
    /// Moves to the next field and rebuilds its view: crop models, camera pose, active field root,
    /// and either the water panel or the locked panel with its price and buy button state. For
    /// example, from field 3 CURRENT_FIELD becomes 4, wraps to 1, and only the field 1 block below
    /// runs.
    /// </summary>
    public void NEXT_FIELD() {
        AudioSource.PlayClipAtPoint(NEXT_SND, FARMCAMERA.transform.position, .8f);
        CURRENT_FIELD = CURRENT_FIELD + 1;
        if(CURRENT_FIELD > 3) {
            CURRENT_FIELD = 1;
        }

        if (CURRENT_FIELD == 1) {
            // CHECK_FIELD uses CURRENT_FIELD for its time lookups, so it is called only after
            // CURRENT_FIELD has been updated above.
            CHECK_FIELD(1);

            // Each field has a fixed camera pose. All three share the 54.8 degree pitch and differ
            // in position and in yaw (-90, 90 or 180).
            FARMCAMERA.transform.position = new Vector3(199.6f, 62.6f, 168.5f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, -90f, 0);

            // Turning the other two roots off before turning this one on leaves exactly one field
            // visible.
            FIELD_2_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(false);
            FIELD_1_OBJ.SetActive(true);

            // An unowned field hides the water panel and shows its price on the locked panel.
            if (F_1 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "1000";
                // More than 999 means at least the 1000 price, so a balance of exactly 1000
                // enables the button and 999 disables it.
                if(CURRENT_MONEY > 999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                } else {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }

        // Same steps as for field 1 but with the 7000 price. The block above cannot also match,
        // because it does not change CURRENT_FIELD.
        if (CURRENT_FIELD == 2) {
            CHECK_FIELD(2);

            FARMCAMERA.transform.position = new Vector3(210f, 62.6f, 166.5f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, 90f, 0);

            FIELD_1_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(false);
            FIELD_2_OBJ.SetActive(true);

            if (F_2 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "7000";
                // The button lights from 7000 money upward.
                if (CURRENT_MONEY > 6999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                }
                else {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }

        // Field 3 costs 12000, so 11999 money leaves the buy button off.
        if (CURRENT_FIELD == 3) {
            CHECK_FIELD(3);

            FARMCAMERA.transform.position = new Vector3(200.1f, 62.6f, 61.8f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, 180f, 0);

            FIELD_2_OBJ.SetActive(false);
            FIELD_1_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(true);

            if (F_3 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "12000";
                if (CURRENT_MONEY > 11999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                }
                else {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirror of NEXT_FIELD that steps backwards: from field 1, CURRENT_FIELD becomes 0 and wraps
    /// to 3. The per-field blocks repeat the same camera poses, prices and thresholds, so a change
    /// to any of them has to be made in NEXT_FIELD, BACK_FIELD and, for field 1, OnEnable alike.
    /// </summary>
    public void BACK_FIELD() {
        AudioSource.PlayClipAtPoint(NEXT_SND, FARMCAMERA.transform.position, .8f);
        CURRENT_FIELD = CURRENT_FIELD - 1;

        if (CURRENT_FIELD < 1) {
            CURRENT_FIELD = 3;
        }

        if (CURRENT_FIELD == 1) {
            CHECK_FIELD(1);

            FARMCAMERA.transform.position = new Vector3(199.6f, 62.6f, 168.5f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, -90f, 0);

            FIELD_2_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(false);
            FIELD_1_OBJ.SetActive(true);

            if (F_1 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "1000";
                if (CURRENT_MONEY > 999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                }
                else {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }

        if (CURRENT_FIELD == 2) {
            CHECK_FIELD(2);

            FARMCAMERA.transform.position = new Vector3(210f, 62.6f, 166.5f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, 90f, 0);

            FIELD_1_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(false);
            FIELD_2_OBJ.SetActive(true);

            if (F_2 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "7000";
                if (CURRENT_MONEY > 6999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                }
                else {
                    BUY_BUTTON.GetComponent<Image>().sprite =     BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }

        if (CURRENT_FIELD == 3) {
            CHECK_FIELD(3);

            FARMCAMERA.transform.position = new Vector3(200.1f, 62.6f, 61.8f);
            FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, 180f, 0);

            FIELD_2_OBJ.SetActive(false);
            FIELD_1_OBJ.SetActive(false);
            FIELD_3_OBJ.SetActive(true);

            if (F_3 == 0) {
                WATER_UI.SetActive(false);
                LOCKED_UI.SetActive(true);
                COST_TXT.text = "12000";
                if (CURRENT_MONEY > 11999) {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                    BUY_BUTTON.interactable = true;
                }
                else {
                    BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                    BUY_BUTTON.interactable = false;
                }
            } else {
                WATER_UI.SetActive(true);
                LOCKED_UI.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs each time the component is enabled. It reloads every saved value, resets the view to
    /// field 1, and sets the locked panel, refill button and crop models to match. Because it sets
    /// CURRENT_FIELD to 1 every time, the screen always reopens on field 1, whatever field was
    /// shown before.
    /// </summary>
    private void OnEnable() {
        // Ownership flags are reloaded on each enable; Update treats a field as owned only when
        // its flag equals 1.
        F_1 = ES2.Load<int>("FIELD1");
        F_2 = ES2.Load<int>("FIELD2");
        F_3 = ES2.Load<int>("FIELD3");

        // The cached money, seed and water values start each enable from what storage holds.
        CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
        CURRENT_SEED = ES2.Load<int>("PLAYER_SEED");
        CURRENT_WATER = ES2.Load<float>("WATER");
        // The stored water value goes straight into fillAmount, which works on a 0 to 1 range.
        WATER_LEVEL.fillAmount = CURRENT_WATER;

        CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;
        CURRENT_SEED_TXT.text = string.Empty + CURRENT_SEED;

        FIELD_2_OBJ.SetActive(false);
        FIELD_3_OBJ.SetActive(false);
        FIELD_1_OBJ.SetActive(true);

        FARMCAMERA.transform.position = new Vector3(199.6f, 62.6f, 168.5f);
        FARMCAMERA.transform.rotation = Quaternion.Euler(54.8f, -90f, 0);
        // CURRENT_FIELD is set here, ahead of the CHECK_FIELD(1) call at the end that depends on
        // it.
        CURRENT_FIELD = 1;

        if (F_1 == 0) {
            WATER_UI.SetActive(false);
            LOCKED_UI.SetActive(true);
            COST_TXT.text = "1000";
            if (CURRENT_MONEY > 999) {
                BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_ON;
                BUY_BUTTON.interactable = true;
            } else {
                BUY_BUTTON.GetComponent<Image>().sprite = BUTTONBUY_OFF;
                BUY_BUTTON.interactable = false;
            }

        } else {
            WATER_UI.SetActive(true);
            LOCKED_UI.SetActive(false);
        }

        // Refilling is offered only while water is below full: at 0.8 the button stays on, and at
        // 1.0 it turns off.
        if (CURRENT_WATER < 1) {
            WATER_ADD.interactable = true;
            WATER_ADD.GetComponent<Image>().sprite = BUTTON_ON;
        } else {
            WATER_ADD.interactable = false;
            WATER_ADD.GetComponent<Image>().sprite = BUTTON_OFF;
        }

        // Field 1's crop models are rebuilt last, once all state has been loaded.
        CHECK_FIELD(1);
    }

    /// <summary>
    /// Buys 0.2 water for 10 money when the balance is at least 10, then saves both values and
    /// updates the refill button. For example, 0.4 water and 50 money become 0.6 water and 40
    /// money, and since 0.6 is below 1 the button stays on. With 9 money nothing happens, not even
    /// the sound.
    /// </summary>
    public void ADD_WATER_() {
        if(CURRENT_MONEY > 9) {
            AudioSource.PlayClipAtPoint(WATER_SND, FARMCAMERA.transform.position, .8f);

            CURRENT_MONEY = CURRENT_MONEY - 10;
            ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
            CURRENT_MONEY_TXT.text = string.Empty + CURRENT_MONEY;

            // The level is not capped here; the refill button's interactable state is what stops
            // further purchases once it reaches 1.
            CURRENT_WATER = CURRENT_WATER + .2f;
            WATER_LEVEL.fillAmount = CURRENT_WATER;
            ES2.Save(CURRENT_WATER, "WATER");
            if (CURRENT_WATER < 1) {
                WATER_ADD.interactable = true;
                WATER_ADD.GetComponent<Image>().sprite = BUTTON_ON;
            } else {
                WATER_ADD.interactable = false;
                WATER_ADD.GetComponent<Image>().sprite = BUTTON_OFF;
            }
        }
    }

    /// <summary>
    /// On each frame this counts down the purchase block, handles at most one mouse release on the
    /// field on screen if that field is owned, then counts down the info panel timer. The click
    /// logic is written out once per field and differs only in the sector array and the F1, F2 or
    /// F3 key prefix. Each branch that acts ends with return.
    /// </summary>
    private void Update() {
        if (BUY_TIMER > 0) {
            BUY_TIMER = BUY_TIMER - Time.deltaTime;
            // Subtracting deltaTime rarely lands exactly on 0, so any value under 0.01, small
            // negative overshoots included, is snapped to 0. Without this, the equality test below
            // could stay false for good.
            if (BUY_TIMER < .01f) {
                BUY_TIMER = 0;
            }
        }

        // Reacts to the release of the left button, and only while no purchase block is running.
        if (Input.GetMouseButtonUp(0) && BUY_TIMER == 0) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // Clicks on a locked field are ignored, since its flag is 0.
            if (CURRENT_FIELD == 1 && F_1 == 1) {
                if (Physics.Raycast(ray, out hit)) {
                    // A collider named SF_OFF_ sits under an object that carries SF_OFF, such as
                    // the SEED_OFF model spawned by CHECK_FIELD, and its INDEX points back into
                    // FIELD_1_SECTORS. Clicking it clears that sector: collider back on, sprite
                    // green, FREE set, stored time emptied and model destroyed.
                    if (hit.collider.name == ("SF_OFF_")) {
                        FIELD_1_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                        FIELD_1_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                        FIELD_1_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                        int SECTOR_INDEX = FIELD_1_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                        // Keys take the form F1_S{INDEX}_TIME; for example, the sector whose
                        // SECTOR.INDEX is 3 uses F1_S3_TIME.
                        string KEYSTRING = "F1" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                        // Saving an empty string marks the sector free, which is how CHECK_FIELD
                        // and GetNextRewardTime both read an empty value.
                        ES2.Save(string.Empty, KEYSTRING);

                        GameObject _FX = Instantiate(PLANT_OFF_FX, hit.collider.transform.position, transform.rotation);
                        // The effect is raised to height 33 (25 + 8) at the collider's x and z.
                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8, hit.collider.transform.position.z);

                        AudioSource.PlayClipAtPoint(CLEAN_SND, FARMCAMERA.transform.position, .8f);
                        // The whole model is destroyed through the collider's parent, so it
                        // disappears at once instead of at the next CHECK_FIELD.
                        Destroy(hit.collider.transform.parent.gameObject);
                        return;
                    }

                    // The SF_OFF_ case above is handled before this check. From here on, clicks
                    // over UI elements or on anything not tagged SECTOR only hide the time panel.
                    if (EventSystem.current.IsPointerOverGameObject() || hit.collider == null || hit.collider.tag != ("SECTOR")) {
                        INFO_UI.SetActive(false);
                        TIME_TXT.text = null;
                        return;
                    }

                    if (hit.collider.tag == "SECTOR") {
                        // A free sector can be planted; an occupied one either shows its remaining
                        // time or, once ready, pays out.
                        if (hit.collider.GetComponent<SECTOR>().FREE == true) {
                            // Planting costs 2 seeds and 0.2 water. The water test uses 0.19, so a
                            // level that float arithmetic left just under 0.2 still passes. For
                            // example, 3 seeds and 0.2 water succeed and leave 1 seed and 0 water.
                            if (CURRENT_SEED >= 2 && CURRENT_WATER > .19f) {
                                INFO_UI.SetActive(false);
                                TIME_TXT.text = null;
                                MINUS_UI.SetActive(false);
                                // Switching MINUS_UI off and on again resets its Animator, so the
                                // PLAY animation starts over on every planting.
                                MINUS_UI.SetActive(true);
                                MINUS_UI.GetComponent<Animator>().enabled = true;
                                MINUS_UI.GetComponent<Animator>().SetBool("PLAY", true);

                                AudioSource.PlayClipAtPoint(PLANT_SND, FARMCAMERA.transform.position, .8f);

                                GameObject _FX = Instantiate(PLANT_FX, hit.collider.transform.position, transform.rotation);
                                _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f , hit.collider.transform.position.z);

                                // Only SEED_LOW is spawned here; later growth stages appear the
                                // next time CHECK_FIELD rebuilds the field.
                                GameObject _LVL = Instantiate(SEED_LOW, hit.collider.transform.position, transform.rotation);
                                _LVL.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f, hit.collider.transform.position.z);

                                // A transparent sprite together with FREE = false marks the sector
                                // occupied, the same state CHECK_FIELD sets for a non-empty stored
                                // time.
                                hit.collider.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                                hit.collider.GetComponent<SECTOR>().FREE = false;

                                int SECTOR_INDEX = hit.collider.GetComponent<SECTOR>().INDEX;
                                string KEYSTRING = "F1" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                // Stores now plus 24 hours as this sector's ready time.
                                ResetNextRewardTime(KEYSTRING);

                                // Seeds and water are each saved right after they change, so
                                // storage matches the values on screen.
                                CURRENT_SEED =  CURRENT_SEED - 2;
                                ES2.Save(CURRENT_SEED, "PLAYER_SEED");
                                CURRENT_SEED_TXT.text = string.Empty + CURRENT_SEED;

                                CURRENT_WATER = CURRENT_WATER - .2f;
                                WATER_LEVEL.fillAmount = CURRENT_WATER;
                                ES2.Save(CURRENT_WATER, "WATER");
                                // Same refill-button rule as in ADD_WATER_.
                                if (CURRENT_WATER < 1) {
                                    WATER_ADD.interactable = true;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_ON;
                                }
                                else {
                                    WATER_ADD.interactable = false;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_OFF;
                                }
                                return;
                            }

                            // These checks run only when the combined test above failed. Water is
                            // tested first, so when both are short the water warning is the one
                            // shown.
                            if (CURRENT_WATER <= .19f) {
                                WARN_WATER.SetActive(true);
                                return;
                            }

                            if (CURRENT_SEED < 2) {
                                WARN_SEED.SetActive(true);
                                return;
                            }
                        }
                        else {
                            GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX);
                            // Remaining time is the stored ready time minus now. An empty stored
                            // value gives now, so the span is not positive and the payout branch
                            // is taken.
                            TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                            // A positive remaining time is shown for four seconds; zero or less
                            // means the crop is ready.
                            if (timeRemaining > TimeSpan.Zero) {
                                INFO_UI.SetActive(true);
                                TIME_TXT.text = null;
                                UI_Timer = 4f;
                                // Hours and minutes are formatted with two digits each, so 5 h 7
                                // min shows as 05:07; TimeSpan.Hours leaves out whole days.
                                TIME_TXT.text = string.Format("{0:00}:{1:00}", timeRemaining.Hours, timeRemaining.Minutes);
                            } else {
                                // Ready crops are found by tag: the GEAR-tagged object whose
                                // SF_OFF.INDEX equals the clicked sector's INDEX is the one
                                // cleared. If none matches, nothing is paid and the outer return
                                // ends the frame.
                                GameObject[] Gears = GameObject.FindGameObjectsWithTag("GEAR");
                                foreach (GameObject Gear in Gears) {
                                    if (Gear.GetComponent<SF_OFF>().INDEX == hit.collider.GetComponent<SECTOR>().INDEX) {
                                        FIELD_1_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                                        FIELD_1_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                                        FIELD_1_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                                        GameObject _FX = Instantiate(PLANT_SELL_FX, hit.collider.transform.position, transform.rotation);
                                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 + 2, hit.collider.transform.position.z);

                                        int SECTOR_INDEX = FIELD_1_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                                        string KEYSTRING = "F1" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                        // Emptying the key marks the sector free in storage, so
                                        // CHECK_FIELD shows it as plantable from then on.
                                        ES2.Save(string.Empty, KEYSTRING);

                                        // Each ready sector pays a fixed 50 money, and the
                                        // SALE_ALL counter in storage goes up by one.
                                        CURRENT_MONEY += 50;
                                        ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
                                        ES2.Save(ES2.Load<int>("SALE_ALL") + 1, "SALE_ALL");
                                        CURRENT_MONEY_TXT.text = (string.Empty) + CURRENT_MONEY;
                                        // Once destroyed, the matched object is no longer returned
                                        // by later FindGameObjectsWithTag searches.
                                        Destroy(Gear);
                                        AudioSource.PlayClipAtPoint(SELL_SND, FARMCAMERA.transform.position, .8f);
                                        return;
                                    }
                                }
                            }
                        }
                        // Every SECTOR click ends the frame here, so the UI_Timer countdown below
                        // is skipped on that frame.
                        return;
                    }
                }
            }

            // Field 2 repeats the field 1 logic with FIELD_2_SECTORS and the F2 key prefix; only
            // one field block can act, because each one first tests CURRENT_FIELD.
            if (CURRENT_FIELD == 2 && F_2 == 1) {
                if (Physics.Raycast(ray, out hit)) {
                    if (hit.collider.name == ("SF_OFF_")) {
                        FIELD_2_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                        FIELD_2_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                        FIELD_2_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                        int SECTOR_INDEX = FIELD_2_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                        string KEYSTRING = "F2" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                        ES2.Save(string.Empty, KEYSTRING);
                        GameObject _FX = Instantiate(PLANT_OFF_FX, hit.collider.transform.position, transform.rotation);
                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8, hit.collider.transform.position.z);
                        AudioSource.PlayClipAtPoint(CLEAN_SND, FARMCAMERA.transform.position, .8f);
                        Destroy(hit.collider.transform.parent.gameObject);
                        return;
                    }

                    if (EventSystem.current.IsPointerOverGameObject() || hit.collider == null || hit.collider.tag != ("SECTOR")) {
                        INFO_UI.SetActive(false);
                        TIME_TXT.text = null;
                        return;
                    }

                    if (hit.collider.tag == "SECTOR") {
                        if (hit.collider.GetComponent<SECTOR>().FREE == true) {
                            // Same planting requirements as on field 1: at least 2 seeds and more
                            // than 0.19 water.
                            if (CURRENT_SEED >= 2 && CURRENT_WATER > .19f) {
                                INFO_UI.SetActive(false);
                                TIME_TXT.text = null;
                                MINUS_UI.SetActive(false);
                                MINUS_UI.SetActive(true);
                                MINUS_UI.GetComponent<Animator>().enabled = true;
                                MINUS_UI.GetComponent<Animator>().SetBool("PLAY", true);

                                AudioSource.PlayClipAtPoint(PLANT_SND, FARMCAMERA.transform.position, .8f);
                                GameObject _FX = Instantiate(PLANT_FX, hit.collider.transform.position, transform.rotation);
                                _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f, hit.collider.transform.position.z);

                                GameObject _LVL = Instantiate(SEED_LOW, hit.collider.transform.position, transform.rotation);
                                _LVL.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f, hit.collider.transform.position.z);

                                hit.collider.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                                hit.collider.GetComponent<SECTOR>().FREE = false;

                                int SECTOR_INDEX = hit.collider.GetComponent<SECTOR>().INDEX;
                                string KEYSTRING = "F2" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                ResetNextRewardTime(KEYSTRING);

                                CURRENT_SEED = CURRENT_SEED - 2;
                                ES2.Save(CURRENT_SEED, "PLAYER_SEED");
                                CURRENT_SEED_TXT.text = string.Empty + CURRENT_SEED;

                                CURRENT_WATER = CURRENT_WATER - .2f;
                                WATER_LEVEL.fillAmount = CURRENT_WATER;
                                ES2.Save(CURRENT_WATER, "WATER");
                                if (CURRENT_WATER < 1) {
                                    WATER_ADD.interactable = true;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_ON;
                                }
                                else {
                                    WATER_ADD.interactable = false;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_OFF;
                                }
                                return;
                            }

                            if (CURRENT_WATER <= .19f) {
                                WARN_WATER.SetActive(true);
                                return;
                            }

                            if (CURRENT_SEED < 2) {
                                WARN_SEED.SetActive(true);
                                return;
                            }
                        } else {
                            GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX);
                            TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                            if (timeRemaining > TimeSpan.Zero) {
                                INFO_UI.SetActive(true);
                                TIME_TXT.text = null;
                                UI_Timer = 4f;
                                TIME_TXT.text = string.Format("{0:00}:{1:00}", timeRemaining.Hours, timeRemaining.Minutes);

                            } else {
                                GameObject[] Gears = GameObject.FindGameObjectsWithTag("GEAR");
                                foreach (GameObject Gear in Gears) {
                                    if (Gear.GetComponent<SF_OFF>().INDEX == hit.collider.GetComponent<SECTOR>().INDEX) {
                                        FIELD_2_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                                        FIELD_2_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                                        FIELD_2_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                                        GameObject _FX = Instantiate(PLANT_SELL_FX, hit.collider.transform.position, transform.rotation);
                                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 + 2, hit.collider.transform.position.z);

                                        int SECTOR_INDEX = FIELD_2_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                                        string KEYSTRING = "F2" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                        ES2.Save(string.Empty, KEYSTRING);

                                        CURRENT_MONEY += 50;
                                        ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
                                        ES2.Save(ES2.Load<int>("SALE_ALL") + 1, "SALE_ALL");
                                        CURRENT_MONEY_TXT.text = (string.Empty) + CURRENT_MONEY;
                                        Destroy(Gear);
                                        AudioSource.PlayClipAtPoint(SELL_SND, FARMCAMERA.transform.position, .8f);
                                        return;
                                    }
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Field 3 version of the same logic, using FIELD_3_SECTORS and the F3 prefix.
            if (CURRENT_FIELD == 3 && F_3 == 1) {
                if (Physics.Raycast(ray, out hit)) {
                    if (hit.collider.name == ("SF_OFF_")) {
                        FIELD_3_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                        FIELD_3_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                        FIELD_3_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                        int SECTOR_INDEX = FIELD_3_SECTORS[hit.collider.transform.parent.gameObject.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                        string KEYSTRING = "F3" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                        ES2.Save(string.Empty, KEYSTRING);

                        GameObject _FX = Instantiate(PLANT_OFF_FX, hit.collider.transform.position, transform.rotation);
                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8, hit.collider.transform.position.z);

                        AudioSource.PlayClipAtPoint(CLEAN_SND, FARMCAMERA.transform.position, .8f);
                        Destroy(hit.collider.transform.parent.gameObject);
                        return;
                    }

                    if (EventSystem.current.IsPointerOverGameObject() || hit.collider == null || hit.collider.tag != ("SECTOR")) {
                        INFO_UI.SetActive(false);
                        TIME_TXT.text = null;
                        return;
                    }

                    if (hit.collider.tag == "SECTOR") {
                        if (hit.collider.GetComponent<SECTOR>().FREE == true) {
                            if (CURRENT_SEED >= 2 && CURRENT_WATER > .19f) {
                                INFO_UI.SetActive(false);
                                TIME_TXT.text = null;
                                MINUS_UI.SetActive(false);
                                MINUS_UI.SetActive(true);
                                MINUS_UI.GetComponent<Animator>().enabled = true;
                                MINUS_UI.GetComponent<Animator>().SetBool("PLAY", true);

                                AudioSource.PlayClipAtPoint(PLANT_SND, FARMCAMERA.transform.position, .8f);

                                GameObject _FX = Instantiate(PLANT_FX, hit.collider.transform.position, transform.rotation);
                                _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f, hit.collider.transform.position.z);

                                GameObject _LVL = Instantiate(SEED_LOW, hit.collider.transform.position, transform.rotation);
                                _LVL.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 - .5f, hit.collider.transform.position.z);

                                hit.collider.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                                hit.collider.GetComponent<SECTOR>().FREE = false;

                                int SECTOR_INDEX = hit.collider.GetComponent<SECTOR>().INDEX;
                                string KEYSTRING = "F3" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                ResetNextRewardTime(KEYSTRING);

                                CURRENT_SEED = CURRENT_SEED - 2;
                                ES2.Save(CURRENT_SEED, "PLAYER_SEED");
                                CURRENT_SEED_TXT.text = string.Empty + CURRENT_SEED;

                                CURRENT_WATER = CURRENT_WATER - .2f;
                                WATER_LEVEL.fillAmount = CURRENT_WATER;
                                ES2.Save(CURRENT_WATER, "WATER");
                                if (CURRENT_WATER < 1) {
                                    WATER_ADD.interactable = true;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_ON;
                                }
                                else {
                                    WATER_ADD.interactable = false;
                                    WATER_ADD.GetComponent<Image>().sprite = BUTTON_OFF;
                                }
                                return;
                            }

                            if (CURRENT_WATER <= .19f) {
                                WARN_WATER.SetActive(true);
                                return;
                            }

                            if (CURRENT_SEED < 2) {
                                WARN_SEED.SetActive(true);
                                return;
                            }
                        } else {
                            GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX);
                            TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, hit.collider.GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                            if (timeRemaining > TimeSpan.Zero) {
                                INFO_UI.SetActive(true);
                                TIME_TXT.text = null;
                                UI_Timer = 4f;
                                TIME_TXT.text = string.Format("{0:00}:{1:00}", timeRemaining.Hours, timeRemaining.Minutes);
                            } else {
                                GameObject[] Gears = GameObject.FindGameObjectsWithTag("GEAR");
                                foreach (GameObject Gear in Gears) {
                                    if (Gear.GetComponent<SF_OFF>().INDEX == hit.collider.GetComponent<SECTOR>().INDEX) {
                                        FIELD_3_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<BoxCollider>().enabled = true;
                                        FIELD_3_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                                        FIELD_3_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().FREE = true;

                                        GameObject _FX = Instantiate(PLANT_SELL_FX, hit.collider.transform.position, transform.rotation);
                                        _FX.transform.position = new Vector3(hit.collider.transform.position.x, 25 + 8 + 2, hit.collider.transform.position.z);

                                        int SECTOR_INDEX = FIELD_3_SECTORS[Gear.GetComponent<SF_OFF>().INDEX].GetComponent<SECTOR>().INDEX;
                                        string KEYSTRING = "F3" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                                        ES2.Save(string.Empty, KEYSTRING);

                                        CURRENT_MONEY += 50;
                                        ES2.Save(CURRENT_MONEY, "PLAYER_MONEY");
                                        ES2.Save(ES2.Load<int>("SALE_ALL") + 1, "SALE_ALL");
                                        CURRENT_MONEY_TXT.text = (string.Empty) + CURRENT_MONEY;
                                        Destroy(Gear);
                                        AudioSource.PlayClipAtPoint(SELL_SND, FARMCAMERA.transform.position, .8f);
                                        return;
                                    }
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }

        // Counts the info panel down and hides it once less than 0.1 seconds remain, then zeroes
        // the timer so the panel stays hidden until a remaining time is shown again.
        if (UI_Timer > 0) {
            UI_Timer = UI_Timer - Time.deltaTime;
            if (UI_Timer < .1f) {
                INFO_UI.SetActive(false);
                UI_Timer = 0;
                return;
            }
        }
        return;
    }

    /// <summary>
    /// Sets a sector's ready time to exactly 24 hours from now under the given key, overwriting any
    /// earlier value.
    /// </summary>
    public void ResetNextRewardTime(string STR_) {
        //Reset the time remaining to 24 hours
        DateTime nextRewardTime = DateTime.Now.Add(new TimeSpan(24, 0, 0));

        //Store the next reward time
        StoreNextRewardTime(nextRewardTime, STR_);
    }
    private void StoreNextRewardTime(DateTime time, string STR) {
        // The DateTime is saved as the decimal string of ToBinary, which GetNextRewardTime and
        // CHECK_FIELD turn back with Convert.ToInt64 and DateTime.FromBinary.
        ES2.Save(time.ToBinary().ToString(), STR);
    }

    /// <summary>
    /// Builds the key from a field number and a sector index (field 2 and index 4 give F2_S4_TIME)
    /// and returns the stored ready time, or now when the stored string is empty.
    /// </summary>
    private DateTime GetNextRewardTime(int FIELD, int INDEX) {
        string NextKeyString = "F" + FIELD + "_" + "S" + INDEX + "_" + "TIME";

        //Get the stored string binary as a string
        string storedNextRewardTimeInBinary = ES2.Load<string>(NextKeyString);

        //Make sure there is a stored string. If not, return DateTime.Now;
        if (!string.IsNullOrEmpty(storedNextRewardTimeInBinary)) {
            //There is a stored binary converted date time as a string, convert that back to DateTime format by using DateTime.FromBinary() and converting that string to a long by using Convert.ToInt64( string )
            DateTime convertedFromBinaryDate = DateTime.FromBinary(Convert.ToInt64(storedNextRewardTimeInBinary));
            return convertedFromBinaryDate;
        } else {
            //Nothing was found so the Growing time is up! User can plant!
            return DateTime.Now;
        }
    }

    /// <summary>
    /// Redraws one field from storage. For each sector it reads the stored ready time, marks the
    /// sector free or occupied, and spawns a model for its growth stage at the sector's x and z, at
    /// height 32.5 with a -90 degree yaw. Callers pass the same number as CURRENT_FIELD, because
    /// the time lookups use CURRENT_FIELD while the sector array and key prefix follow the
    /// argument.
    /// </summary>
    public void CHECK_FIELD(int field) {
        // Every SEED-tagged object in the scene is destroyed before the requested field's models
        // are rebuilt.
        GameObject[] SEEDS = GameObject.FindGameObjectsWithTag("SEED");
        foreach (GameObject SEED in SEEDS) {
            Destroy(SEED);
        }

        if (field == 1) {
            for (int i = 0; i < FIELD_1_SECTORS.Length; i++) {
                int SECTOR_INDEX = FIELD_1_SECTORS[i].GetComponent<SECTOR>().INDEX;
                string KEYSTRING = "F1" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                string KEY = ES2.Load<string>(KEYSTRING);
                // An empty stored value means free: green sprite and FREE = true.
                if (KEY == String.Empty) {
                    FIELD_1_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                    FIELD_1_SECTORS[i].GetComponent<SECTOR>().FREE = true;
                } else {
                    // Any other value is a ToBinary time, so the sector is made transparent and
                    // marked occupied.
                    FIELD_1_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                    FIELD_1_SECTORS[i].GetComponent<SECTOR>().FREE = false;
                    TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, i)).Subtract(DateTime.Now);

                    // Once the ready time has passed, the model depends on calendar dates: ready
                    // on today's date gives SEED_MAX, ready on an earlier date gives SEED_OFF.
                    if (timeRemaining <= TimeSpan.Zero) {
                        // Both dates go through ToShortDateString in the same culture, so equal
                        // strings mean the same calendar day. For example, ready yesterday at
                        // 23:00 and checked today at 01:00 gives different strings and takes the
                        // SEED_OFF branch.
                        READY_DAY = DateTime.FromBinary(Convert.ToInt64(KEY)).ToShortDateString();
                        TODAY = DateTime.Now.ToShortDateString();
                        if (READY_DAY != TODAY) {
                            // With the sector collider off, the raycast in Update hits the
                            // SEED_OFF model's SF_OFF_ collider instead, and that branch turns the
                            // sector collider back on.
                            FIELD_1_SECTORS[i].GetComponent<BoxCollider>().enabled = false;
                            GameObject _LVL = Instantiate(SEED_OFF, FIELD_1_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_1_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_1_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            // INDEX holds the loop position, which Update uses to index back into
                            // FIELD_1_SECTORS.
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        } else {
                            // SEED_MAX leaves the sector collider on, so a click reaches the
                            // sector itself, and Update's payout branch finds this object through
                            // its SF_OFF.INDEX.
                            GameObject _LVL = Instantiate(SEED_MAX, FIELD_1_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_1_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_1_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        }
                    } else {
                        GetNextRewardTime(CURRENT_FIELD, FIELD_1_SECTORS[i].GetComponent<SECTOR>().INDEX);
                        // The growth stage follows the hours part of the remaining time: 16 to 23
                        // hours left shows SEED_LOW, 8 to 15 shows SEED_MED, and 1 to 7 shows
                        // SEED_HIGH. For example, a sector planted 10 hours ago has about 13 h 59
                        // min left, Hours is 13, and SEED_MED is spawned.
                        TimeSpan leftTime = (GetNextRewardTime(CURRENT_FIELD, FIELD_1_SECTORS[i].GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                        if (leftTime.Hours < 24 && leftTime.Hours > 15) {
                            GameObject _LVL = Instantiate(SEED_LOW, FIELD_1_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_1_SECTORS[i].transform.position.x, 25+8 - .5f, FIELD_1_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 16 && leftTime.Hours > 7) {
                            GameObject _LVL = Instantiate(SEED_MED, FIELD_1_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_1_SECTORS[i].transform.position.x, 25+8 - .5f, FIELD_1_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 8 && leftTime.Hours > 0) {
                            GameObject _LVL = Instantiate(SEED_HIGH, FIELD_1_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_1_SECTORS[i].transform.position.x, 25+8 - .5f, FIELD_1_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                    }
                }
            }
        }
        // Field 2 rebuild, the same apart from FIELD_2_SECTORS and the F2 key prefix.
        if (field == 2) {
            for (int i = 0; i < FIELD_2_SECTORS.Length; i++) {
                int SECTOR_INDEX = FIELD_2_SECTORS[i].GetComponent<SECTOR>().INDEX;
                string KEYSTRING = "F2" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                string KEY = ES2.Load<string>(KEYSTRING);
                if (KEY == String.Empty) {
                    FIELD_2_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                    FIELD_2_SECTORS[i].GetComponent<SECTOR>().FREE = true;
                } else {
                    FIELD_2_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                    FIELD_2_SECTORS[i].GetComponent<SECTOR>().FREE = false;
                    TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, i)).Subtract(DateTime.Now);

                    if (timeRemaining <= TimeSpan.Zero) {
                        READY_DAY = DateTime.FromBinary(Convert.ToInt64(KEY)).ToShortDateString();
                        TODAY = DateTime.Now.ToShortDateString();
                        if (READY_DAY != TODAY) {
                            FIELD_2_SECTORS[i].GetComponent<BoxCollider>().enabled = false;
                            GameObject _LVL = Instantiate(SEED_OFF, FIELD_2_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_2_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_2_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        } else {
                            GameObject _LVL = Instantiate(SEED_MAX, FIELD_2_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_2_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_2_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        }
                    } else {
                        GetNextRewardTime(CURRENT_FIELD, FIELD_2_SECTORS[i].GetComponent<SECTOR>().INDEX);
                        TimeSpan leftTime = (GetNextRewardTime(CURRENT_FIELD, FIELD_2_SECTORS[i].GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                        if (leftTime.Hours < 24 && leftTime.Hours > 15) {
                            GameObject _LVL = Instantiate(SEED_LOW, FIELD_2_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_2_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_2_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 16 && leftTime.Hours > 7) {
                            GameObject _LVL = Instantiate(SEED_MED, FIELD_2_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_2_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_2_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 8 && leftTime.Hours > 0) {
                            GameObject _LVL = Instantiate(SEED_HIGH, FIELD_2_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_2_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_2_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                    }
                }
            }
        }
        // Field 3 rebuild, using FIELD_3_SECTORS and the F3 prefix.
        if (field == 3) {
            for (int i = 0; i < FIELD_3_SECTORS.Length; i++) {
                int SECTOR_INDEX = FIELD_3_SECTORS[i].GetComponent<SECTOR>().INDEX;
                string KEYSTRING = "F3" + "_" + "S" + SECTOR_INDEX + "_" + "TIME";

                string KEY = ES2.Load<string>(KEYSTRING);
                if (KEY == String.Empty) {
                    FIELD_3_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                    FIELD_3_SECTORS[i].GetComponent<SECTOR>().FREE = true;
                } else {
                    FIELD_3_SECTORS[i].GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
                    FIELD_3_SECTORS[i].GetComponent<SECTOR>().FREE = false;
                    TimeSpan timeRemaining = (GetNextRewardTime(CURRENT_FIELD, i)).Subtract(DateTime.Now);

                    if (timeRemaining <= TimeSpan.Zero) {
                        READY_DAY = DateTime.FromBinary(Convert.ToInt64(KEY)).ToShortDateString();
                        TODAY = DateTime.Now.ToShortDateString();
                        if (READY_DAY != TODAY) {
                            FIELD_3_SECTORS[i].GetComponent<BoxCollider>().enabled = false;
                            GameObject _LVL = Instantiate(SEED_OFF, FIELD_3_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_3_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_3_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        } else {
                            GameObject _LVL = Instantiate(SEED_MAX, FIELD_3_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_3_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_3_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                            _LVL.GetComponent<SF_OFF>().INDEX = i;
                        }
                    } else {
                        GetNextRewardTime(CURRENT_FIELD, FIELD_3_SECTORS[i].GetComponent<SECTOR>().INDEX);
                        TimeSpan leftTime = (GetNextRewardTime(CURRENT_FIELD, FIELD_3_SECTORS[i].GetComponent<SECTOR>().INDEX)).Subtract(DateTime.Now);
                        if (leftTime.Hours < 24 && leftTime.Hours > 15) {
                            GameObject _LVL = Instantiate(SEED_LOW, FIELD_3_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_3_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_3_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 16 && leftTime.Hours > 7) {
                            GameObject _LVL = Instantiate(SEED_MED, FIELD_3_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_3_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_3_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                        if (leftTime.Hours < 8 && leftTime.Hours > 0) {
                            GameObject _LVL = Instantiate(SEED_HIGH, FIELD_3_SECTORS[i].transform.position, transform.rotation);
                            _LVL.transform.position = new Vector3(FIELD_3_SECTORS[i].transform.position.x, 25 + 8 - .5f, FIELD_3_SECTORS[i].transform.position.z);
                            _LVL.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
                        }
                    }
                }
            }
        }
    }
}
