/*
 * Acts as the finish-line trigger that decides when the player completes a lap or the race, and
 * when AI racers start a new lap. It reads and writes static state on RACE_MANAGER and
 * RACE_TRIGGER, and calls the reset methods of RACE_CHECKPOINT on every object tagged "CHEKPOINT".
 * Start works out which player checkpoint counts near the total still count as reaching the line.
 * In speed races only the player matters, and finishing needs this object flagged as the
 * speed-race finish and fire_polosa above zero.
 */
using UnityEngine.UI;
using UnityEngine;

public class FINISH_POINT : MonoBehaviour
{

    public bool FINISH_FOR_SPEEDRACE = false;
    public GameObject PARTICLES;

    /// <summary>
    /// Start fills POP1 to POP4 with checkpoint counts around RACE_MANAGER.ALL_CHECKPOINTS that the
    /// player check accepts.
    /// </summary>
    int POP1, POP2, POP3, POP4, POP5;





    public void ACTIVE_PARTICLES()
    {
        PARTICLES.SetActive(true);

    }

    public void HIDE_PARTICLES()
    {
        PARTICLES.SetActive(false);
    }


    void Start()
    {

        // Particles start hidden unless the race is a sprint.
        if (RACE_TRIGGER._RACE_SPRINT == false)
            PARTICLES.SetActive(false);

        // With 10 checkpoints this gives POP4 = 8, POP1 = 9, POP2 = 8 and POP3 = 11, so the player
        // check accepts counts 8, 9, 10 and 11.
        POP4 = RACE_MANAGER.ALL_CHECKPOINTS - 2;
        POP1 = RACE_MANAGER.ALL_CHECKPOINTS - 1;
        POP2 = RACE_MANAGER.ALL_CHECKPOINTS - 2;
        POP3 = RACE_MANAGER.ALL_CHECKPOINTS + 1;




    }






    void OnTriggerEnter(Collider other)
    {


        if (other.gameObject.tag == "Player")
        {


            if (RACE_TRIGGER._SPEED_RACE == true)
            {
                if (RACE_MANAGER.fire_polosa > 0 & FINISH_FOR_SPEEDRACE == true)
                {

                    RACE_MANAGER.FINISH_RACE = true;

                }
            }
            else
            {


                // Any count in the window from total minus two to total plus one lets the player
                // through; other counts leave all state untouched.
                if (RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == RACE_MANAGER.ALL_CHECKPOINTS ||
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == POP1 ||
                   RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == POP2 ||
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == POP3 ||
                   RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == POP4
                   )
                {


                    RACE_MANAGER.CHEKPOINT_UPDATE = true;



                    if (RACE_TRIGGER._RACE_CIRCUIT == true)
                    {



                        // The lap counter is raised before the finish check below, so that check
                        // sees the new lap; with 3 laps the race ends when CURRENT_LAP becomes 4.
                        RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH = 0;
                        RACE_MANAGER.CURRENT_LAP++;
                        RACE_MANAGER.NEW_LAP = true;


                        // Every object with this tag must carry a RACE_CHECKPOINT component for
                        // the loop below.
                        GameObject[] checkpoints = GameObject.FindGameObjectsWithTag("CHEKPOINT");


                        foreach (GameObject cp in checkpoints)
                        {
                            cp.GetComponent<RACE_CHECKPOINT>().PLAYER_CIRCUIT_RESET();

                        }


                    }



                    if (RACE_TRIGGER._RACE_CIRCUIT == true)
                    {
                        if (!RACE_MANAGER.FINISH_RACE & RACE_MANAGER.CURRENT_LAP == RACE_TRIGGER._RACE_CIRCUIT_LAPS + 1)
                        {

                            RACE_MANAGER.FINISH_RACE = true;


                        }
                    }
                    else
                    {
                        // Non-circuit races need the exact total here, so entering with a count
                        // from the wider window only raises CHEKPOINT_UPDATE.
                        if (!RACE_MANAGER.FINISH_RACE & RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == RACE_MANAGER.ALL_CHECKPOINTS)
                        {
                            RACE_MANAGER.FINISH_RACE = true;


                        }





                    }


                }



            }



        }


        // An AI counts only with a checkpoint count above total minus three, so at least 8 of 10;
        // only circuit races reset its count and checkpoints, and no lap is counted here.
        if (other.gameObject.tag == "AI_1" && RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI1 > RACE_MANAGER.ALL_CHECKPOINTS - 3)
        {


            if (RACE_TRIGGER._RACE_CIRCUIT == true)
            {

                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI1 = 0;




                GameObject[] checkpoints = GameObject.FindGameObjectsWithTag("CHEKPOINT");


                foreach (GameObject cp in checkpoints)
                {
                    cp.GetComponent<RACE_CHECKPOINT>().AI1_CIRCUIT_RESET();

                }



            }

        }



        // Same rule as for AI_1, using the second AI's counter and reset method.
        if (other.gameObject.tag == "AI_2" && RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI2 > RACE_MANAGER.ALL_CHECKPOINTS - 3)
        {


            if (RACE_TRIGGER._RACE_CIRCUIT == true)
            {

                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI2 = 0;




                GameObject[] checkpoints = GameObject.FindGameObjectsWithTag("CHEKPOINT");


                foreach (GameObject cp in checkpoints)
                {
                    cp.GetComponent<RACE_CHECKPOINT>().AI2_CIRCUIT_RESET();

                }



            }

        }


        // Same rule again for the third AI.
        if (other.gameObject.tag == "AI_3" && RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI3 > RACE_MANAGER.ALL_CHECKPOINTS - 3)
        {


            if (RACE_TRIGGER._RACE_CIRCUIT == true)
            {

                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI3 = 0;




                GameObject[] checkpoints = GameObject.FindGameObjectsWithTag("CHEKPOINT");


                foreach (GameObject cp in checkpoints)
                {
                    cp.GetComponent<RACE_CHECKPOINT>().AI3_CIRCUIT_RESET();

                }



            }

        }




    }







}
