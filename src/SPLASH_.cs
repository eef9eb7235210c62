/*
 * Every tenth frame, switches the car's five splash particle systems and the water sound on or
 * off. The choice depends on the shared GAME_MANAGER water and rain flags and on car speed. Start
 * stops all effects. If a name text object exists, Start hides it after giving it a random PLAYER
 * label.
 */
using TMPro;
using UnityEngine;

public class SPLASH_ : MonoBehaviour
{
    public string PLAYER_NAME;
    //particle splash
    public ParticleSystem[] SPLASH_FX;
    public AudioSource WATERSOURCE;
    public GameObject TXT_OBJ;
    // Use this for initialization
    void Start () {
        SPLASH_FX[0].Stop();
        SPLASH_FX[1].Stop();
        SPLASH_FX[2].Stop();
        SPLASH_FX[3].Stop();
        SPLASH_FX[4].Stop();

        if (TXT_OBJ != null)
        {
            TXT_OBJ.SetActive(false);
            // The int Random.Range returns 1000 to 9998.
            PLAYER_NAME = "PLAYER " + Random.Range(1000, 9999).ToString();
            TXT_OBJ.GetComponent<TextMeshPro>().text = string.Empty + PLAYER_NAME;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checking only when frameCount is a multiple of 10 means the effects can react up to nine
        // frames late.
        if (Time.frameCount % 10 == 0)
        {

                // && binds tighter than ||, so this reads IN_WATER || (IN_RAIN && !IN_AIR). Being
                // in water counts even while airborne.
                if (GAME_MANAGER.IN_WATER || GAME_MANAGER.IN_RAIN && GAME_MANAGER.IN_AIR == false)
                {
                    // Water needs a speed above 10 and rain needs a speed above 30. For example,
                    // at speed 20 in rain only, all effects stop.
                    if(RCC_CarControllerV3.SPEED > 10&& GAME_MANAGER.IN_WATER || RCC_CarControllerV3.SPEED > 30 && GAME_MANAGER.IN_RAIN)
                    {
                        // Rain hides the water sound object and sets systems 1 to 4 to size 1,
                        // while system 0 keeps its old size. If water is also set, the next block
                        // sets size 2 and shows the sound again.
                        if (GAME_MANAGER.IN_RAIN)
                        {
                            WATERSOURCE.gameObject.SetActive(false);
                            SPLASH_FX[1].startSize = 1;
                            SPLASH_FX[2].startSize = 1;
                            SPLASH_FX[3].startSize = 1;
                            SPLASH_FX[4].startSize = 1;
                        }

                        if (GAME_MANAGER.IN_WATER)
                        {
                            WATERSOURCE.gameObject.SetActive(true);
                            WATERSOURCE.volume = 0.3f;
                            SPLASH_FX[0].startSize = 2;
                            SPLASH_FX[1].startSize = 2;
                            SPLASH_FX[2].startSize = 2;
                            SPLASH_FX[3].startSize = 2;
                            SPLASH_FX[4].startSize = 2;

                            if (RCC_CarControllerV3.DIRECT != -1)
                            {
                                // In water, system 0 moves ahead with speed: at 45 it sits 5 units
                                // forward. When DIRECT is -1 it sits 9 units behind.
                                SPLASH_FX[0].gameObject.transform.localPosition = new Vector3(0, -1, RCC_CarControllerV3.SPEED / 9);
                            }
                            else
                            {
                                SPLASH_FX[0].gameObject.transform.localPosition = new Vector3(0, -1, -9);
                            }
                        }
                        else
                        {
                            // Outside water, system 0 is moved far below instead of stopped, so
                            // rain shows only systems 1 to 4.
                            SPLASH_FX[0].gameObject.transform.localPosition = new Vector3(0, -10000, -9);
                        }


                        if (GAME_MANAGER.IN_DEEP_WATER == false)
                        {
                            // Only system 1 is tested, so all five restart together once it has
                            // stopped. In deep water nothing restarts, but systems already running
                            // keep playing.
                            if (SPLASH_FX[1].isStopped)
                            {
                                SPLASH_FX[0].Play();
                                SPLASH_FX[1].Play();
                                SPLASH_FX[2].Play();
                                SPLASH_FX[3].Play();
                                SPLASH_FX[4].Play();
                            }
                        }


                        // This toggles the AudioSource component, which is separate from the
                        // active state of its GameObject set above.
                        WATERSOURCE.enabled = true;
                    }
                    else
                    {
                        SPLASH_FX[0].Stop();
                        SPLASH_FX[1].Stop();
                        SPLASH_FX[2].Stop();
                        SPLASH_FX[3].Stop();
                        SPLASH_FX[4].Stop();
                        WATERSOURCE.enabled = false;
                    }
                }
                else
                {
                    SPLASH_FX[0].Stop();
                    SPLASH_FX[1].Stop();
                    SPLASH_FX[2].Stop();
                    SPLASH_FX[3].Stop();
                    SPLASH_FX[4].Stop();
                    WATERSOURCE.enabled = false;
                }
        }
    }
}
