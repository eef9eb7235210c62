/*
 * Shows light smoke when the static SMOKE_INT is 1 and heavy smoke when it is 2; other values keep
 * the last state. Start resets it to 0 with both hidden and copies GENFDER into
 * COP_MANAGER.PASSENGER_GENDER.
 */
using UnityEngine;

public class SMOKE_ : MonoBehaviour
{
    public static int SMOKE_INT;
    
    public bool GENFDER;
    
    public GameObject SMOKE_LIGHT_;
    public GameObject SMOKE_HARD_;
    void Start()
    {
    	SMOKE_INT = 0;
    	SMOKE_LIGHT_.SetActive(false);
    	SMOKE_HARD_.SetActive(false);
    	if (GENFDER) {COP_MANAGER.PASSENGER_GENDER = true;}else{COP_MANAGER.PASSENGER_GENDER = false;}
    }

    void Update()
    {
    	if (SMOKE_INT == 1)
    	{
    	SMOKE_LIGHT_.SetActive(true);
    	SMOKE_HARD_.SetActive(false);
    	}
    	if (SMOKE_INT == 2)
    	{
    	SMOKE_LIGHT_.SetActive(false);
    	SMOKE_HARD_.SetActive(true);
    	}
    }
}
