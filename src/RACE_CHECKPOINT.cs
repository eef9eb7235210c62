/*
 * A race checkpoint that advances shared RACE_MANAGER counters for the player and three AI cars,
 * each at most once until its reset method is called. Awake takes INDEX from the digits in the
 * object's name. In a circuit race a car counts only when its FOR_FINISH counter equals INDEX,
 * which enforces order. Player entries also record this checkpoint as a respawn point while
 * return_timer is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class RACE_CHECKPOINT : MonoBehaviour
{

	/// <summary>
	/// Per-car latches are set on a counted entry and cleared only by the matching reset call, so a
	/// car cannot count this checkpoint twice.
	/// </summary>
	bool player_enter;
	bool AI1_enter;
	bool AI2_enter;
	bool AI3_enter;

	public int INDEX;

	public void PLAYER_CIRCUIT_RESET()
	{
		player_enter = false;
	}
	
	public void AI1_CIRCUIT_RESET()
	{
		AI1_enter = false;
	}

	public void AI2_CIRCUIT_RESET()
	{
		AI2_enter = false;
	}
	
	public void AI3_CIRCUIT_RESET()
	{
		AI3_enter = false;
	}

	/// <summary>
	/// Joins every ASCII digit of Message in order and parses the result, so "CP1_b2" gives 12;
	/// with no digits or an int overflow, TryParse fails and INDEX becomes 0.
	/// </summary>
	public int Test(string Message)
	{
		int Answer;

		var tempList = new List<char>();
		for (int i = 0; i < Message.Length; i++)
		{
			if (Message[i] >= '0' && Message[i] <= '9')
			{
				tempList.Add(Message[i]);
			}
		}
		var str = string.Empty;
		for (int i = 0; i < tempList.Count; i++)
		{
			str += tempList[i];
		}

		Int32.TryParse(str, out Answer);

		INDEX = Answer;

		return Answer;
	}

	void Awake()
	{
		Test(gameObject.name);
	}

	void OnTriggerEnter(Collider other)
	{
		// The & evaluates both sides, and the respawn data is refreshed on every player entry,
		// even one already counted.
		if (other.gameObject.tag == "Player" & RACE_MANAGER.return_timer == 0)
		{
			RACE_MANAGER.LAST_x = gameObject.transform.position.x;
			RACE_MANAGER.LAST_y = gameObject.transform.position.y;
			RACE_MANAGER.LAST_z = gameObject.transform.position.z;
			RACE_MANAGER.LAST_rot = gameObject.transform.rotation.eulerAngles.y;
		}

		if (other.gameObject.tag == "Player" && player_enter == false)
		{
			if (RACE_TRIGGER._RACE_CIRCUIT == true)
			{
                // If FOR_FINISH is 2, only the checkpoint with INDEX 2 counts, and it raises the
                // counter to 3 so the next one becomes live.
                if (RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH == INDEX)
                {
                    RACE_MANAGER.CURRENT_CHECKPOINT_++;
                    RACE_MANAGER.CURRENT_CHECKPOINT++;
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH++;
                    player_enter = true;
                }
            }
			else
			{
    			RACE_MANAGER.CURRENT_CHECKPOINT_++;
    			RACE_MANAGER.CURRENT_CHECKPOINT++;
    			RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH++;
    			player_enter = true;
    		}
        }

		// The AI branches mirror the player's, but each moves only one progress counter plus its
		// FOR_FINISH counter.
		if (other.gameObject.tag == "AI_1" && AI1_enter == false)
		{
			if (RACE_TRIGGER._RACE_CIRCUIT == true)
			{
                if (RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI1 == INDEX)
                {
                    RACE_MANAGER.CURRENT_CHECKPOINT_AI1++;
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI1++;
                    AI1_enter = true;
                }
            }
			else
            {
                RACE_MANAGER.CURRENT_CHECKPOINT_AI1++;
                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI1++;
                AI1_enter = true;
            }
        }

		if (other.gameObject.tag == "AI_2" && AI2_enter == false)
		{
			if (RACE_TRIGGER._RACE_CIRCUIT == true)
			{
                if (RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI2 == INDEX)
                {
                    RACE_MANAGER.CURRENT_CHECKPOINT_AI2++;
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI2++;
                    AI2_enter = true;
                }
            }
			else
            {
                RACE_MANAGER.CURRENT_CHECKPOINT_AI2++;
                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI2++;
                AI2_enter = true;
            }
        }

		if (other.gameObject.tag == "AI_3" && AI3_enter == false)
		{
			if (RACE_TRIGGER._RACE_CIRCUIT == true)
			{
                if (RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI3 == INDEX)
                {
                    RACE_MANAGER.CURRENT_CHECKPOINT_AI3++;
                    RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI3++;
                    AI3_enter = true;
                }
            }
			else
            {
                RACE_MANAGER.CURRENT_CHECKPOINT_AI3++;
                RACE_MANAGER.CURRENT_CHECKPOINT_FOR_FINISH_AI3++;
                AI3_enter = true;
            }
        }
	}
}
