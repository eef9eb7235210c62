/*
 * Restores and edits one car's saved look. On Start it reads the light mode, camber, name and part
 * indices from ES2 keys built as "CAR" + CAR_INDEX + a suffix, then applies each part by calling
 * the matching SET_ method. Each SET_ method swaps the MeshFilter mesh of a part object and
 * records the chosen index in a SET_ field. APPLY later writes those four fields back under the
 * same keys, so the setters should run before APPLY. The lights switch between the SHADOW and
 * LIGHT objects, and the LIGHT projector's colour comes either from fixed presets or from saved
 * RGB floats.
 */
using UnityEngine;
using TMPro;

public class CUSTOMIZER_ : MonoBehaviour
{
//Script for car customization!

public int CAR_INDEX;

//CAR MOD STRINGS
string FRONT_KEY;
string BACK_KEY;
string MIDDLE_KEY;
string WHEELS_KEY;
string CAMBER_KEY;
string LIGHT_KEY;
string NAME_KEY;
//End.

//==
//CUSTOMIZER int
int LOAD_FRONT;
int LOAD_BACK;
int LOAD_MIDDLE;
int LOAD_WHEELS;
int LOAD_CAMBER;
int LOAD_LIGHT;
//END.
//==

//==
//CAR NAME ON CUSTOMIZER.
public TextMeshPro CARNAME;
public TextMeshPro CARNAME2;
//END.
//==

//==
//CAR PARTS
public Mesh[] _FRONT;
public Mesh[] _MIDDLE;
public Mesh[] _BACK;
public Mesh[] WHEELS_R;
public Mesh[] WHEELS_L;
/// <summary>
/// Scene objects whose MeshFilter receives the chosen mesh; both left wheel objects get the same
/// mesh, and both right ones get another.
/// </summary>
public GameObject CAR_FRONT;
public GameObject CAR_MIDDLE;
public GameObject CAR_BACK;
public GameObject CAR_WHEEL_L;
public GameObject CAR_WHEEL_L2;
public GameObject CAR_WHEEL_R;
public GameObject CAR_WHEEL_R2;
//END.
//==

//==
//SET PART CODES.
int SET_FRONT;
int SET_BACK;
int SET_MIDDLE;
int SET_WHEELS;
//END.
//==

//==
//LIGHTS - SHADOWS.
public GameObject SHADOW;
public GameObject LIGHT;
//END.
//==

//==
//PRIVATE INT.
int R_CAR_NUMBER;
int G_CAR_NUMBER;
int B_CAR_NUMBER;
//END.
//==

public void CHANGE_NAME(string NAME)
    {
        if(CARNAME != null)
            CARNAME.text = NAME;

        if(CARNAME2 != null)
            CARNAME2.text = NAME;
    }

	
/// <summary>
/// The checks run in order without else, so if several flags are true the last one wins: RED and
/// BLUE together give blue, and OFF overrides every other flag. With no flag set, the colour is
/// left unchanged. LIGHT must carry a Projector component.
/// </summary>
public void CHANGE_LIGHT(bool WHITE, bool GREEN, bool YELLOW, bool RED, bool ORANGE, bool BLUE, bool PINK, bool OFF)
	{
		if (WHITE == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(1, 1, 1, 1));
		}
		
		if (GREEN == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(0, 1, 0, 1));
		}
		
		if (YELLOW == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(1, 1, 0, 1));
		}
		
		if (RED == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(1, 0, 0, 1));
		}

		if (ORANGE == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(1, 0.5f, 0, 1));
		}

		if (BLUE == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(0, 0, 1, 1));
		}

		if (PINK == true)
		{
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(1, 0, 1, 1));
		}

		if (OFF == true)
		{
			// OFF paints the projector black rather than deactivating the LIGHT object.
			LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(0, 0, 0, 1));
		}
	}
	
	
/// <summary>
/// Activates the projector and colours it from three saved floats. The keys use
/// MENU_MANAGER.SPAWN_CAR_ + 1, not CAR_INDEX, so with SPAWN_CAR_ at 2 it reads "CAR3_LIGHT_R",
/// "CAR3_LIGHT_G" and "CAR3_LIGHT_B".
/// </summary>
public void SHOW_LIGHT()
	{
		SHADOW.SetActive(false);
		LIGHT.SetActive(true);
		R_CAR_NUMBER = 0;
		G_CAR_NUMBER = 0;
		B_CAR_NUMBER = 0;
		R_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		G_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		B_CAR_NUMBER = MENU_MANAGER.SPAWN_CAR_ + 1;
		string CAR_R = "CAR" + R_CAR_NUMBER + "_LIGHT_R";
		string CAR_G = "CAR" + G_CAR_NUMBER + "_LIGHT_G";
		string CAR_B = "CAR" + B_CAR_NUMBER + "_LIGHT_B";
		var LOAD_R = ES2.Load<float>(CAR_R);
		var LOAD_G = ES2.Load<float>(CAR_G);
		var LOAD_B = ES2.Load<float>(CAR_B);
		// Each loaded float is used directly as a colour channel, and alpha is fixed at 1.
		LIGHT.GetComponent<Projector>().material.SetColor("_Color", new Color(LOAD_R, LOAD_G, LOAD_B, 1));
	}
	
	
/// <summary>
/// Hides the projector and shows the plain shadow; the projector's colour is kept for the next
/// SHOW_LIGHT or CHANGE_LIGHT.
/// </summary>
public void SHOW_SHADOW()
	{
		SHADOW.SetActive(true);
		LIGHT.SetActive(false);
	}
	
/// <summary>
/// Persists only the four current part indices under this car's keys; camber, light and name are
/// not written here. A SET_ field that no setter has touched since the component was created is
/// saved as 0.
/// </summary>
public void APPLY()
{
	//Saving codes.
	FRONT_KEY = null;
	BACK_KEY = null;
	MIDDLE_KEY = null;
	WHEELS_KEY = null;
	//Front.
	FRONT_KEY = "CAR" + CAR_INDEX + "_FRONT";
	BACK_KEY = "CAR" + CAR_INDEX + "_BACK";
	MIDDLE_KEY = "CAR" + CAR_INDEX + "_MIDDLE";
	WHEELS_KEY = "CAR" + CAR_INDEX + "_WHEELS";
	ES2.Save(SET_FRONT, FRONT_KEY);
	ES2.Save(SET_BACK, BACK_KEY);
	ES2.Save(SET_MIDDLE, MIDDLE_KEY);
	ES2.Save(SET_WHEELS, WHEELS_KEY);
}

/// <summary>
/// Reads the name saved under "CAR" + CAR_INDEX + "_NAME" into whichever labels are assigned,
/// repeating the steps Start uses for the name.
/// </summary>
public void LOAD_NAME()
{
	//Loading CAR NAME if it has been changed in custo.
	NAME_KEY = "CAR" + CAR_INDEX + "_NAME";
	if (CARNAME != null)
		CARNAME.text = ES2.Load<string>(NAME_KEY);
	if (CARNAME2 != null)
		CARNAME2.text = ES2.Load<string>(NAME_KEY);
}

// Use this for initialization
//> START ==============================================================================================
void Start ()
{
	

//Don't load if in the main menu.
	if(Application.loadedLevel == 5)
    {
		// Disabling the component stops its later callbacks, and the return also skips the part
		// loading below.
		enabled = false;
		return;
	}
	else
	{
		//Lights.
		LIGHT_KEY = "CAR" + CAR_INDEX + "_LIGHT";
		// A stored 1 selects the projector light; any other value, including 0, shows the shadow.
		LOAD_LIGHT = ES2.Load<int>(LIGHT_KEY);
		if(LOAD_LIGHT == 1)
		{
		    SHOW_LIGHT();
		}
		else
		{
			SHOW_SHADOW();
		}
		//END.
		//Camber.
		CAMBER_KEY = "CAR" + CAR_INDEX + "_CAMBER";
		LOAD_CAMBER = ES2.Load<int>(CAMBER_KEY);
		//END.
		NAME_KEY = "CAR" + CAR_INDEX + "_NAME";
		if(CARNAME != null)
		CARNAME.text = ES2.Load<string>(NAME_KEY);
		if(CARNAME2 != null)
		CARNAME2.text = ES2.Load<string>(NAME_KEY);	
		// The integer camber is applied to all four wheel colliders of the RCC_CarControllerV3 on
		// this object, which must be present or these lines throw.
		gameObject.GetComponent<RCC_CarControllerV3>().FrontLeftWheelCollider.camber = LOAD_CAMBER;
        gameObject.GetComponent<RCC_CarControllerV3>().FrontRightWheelCollider.camber = LOAD_CAMBER;
        gameObject.GetComponent<RCC_CarControllerV3>().RearLeftWheelCollider.camber = LOAD_CAMBER;
        gameObject.GetComponent<RCC_CarControllerV3>().RearRightWheelCollider.camber = LOAD_CAMBER;
	}
    //Stance Camber.
	
	if(CAR_INDEX < 9)
	{
	FRONT_KEY = "CAR" + CAR_INDEX + "_FRONT";
	LOAD_FRONT = ES2.Load<int>(FRONT_KEY);
	BACK_KEY = "CAR" + CAR_INDEX + "_BACK";
	LOAD_BACK = ES2.Load<int>(BACK_KEY);
	MIDDLE_KEY = "CAR" + CAR_INDEX + "_MIDDLE";
	LOAD_MIDDLE = ES2.Load<int>(MIDDLE_KEY);
	WHEELS_KEY = "CAR" + CAR_INDEX + "_WHEELS";
	LOAD_WHEELS = ES2.Load<int>(WHEELS_KEY);
	
	
//Front.
	if(LOAD_FRONT == 0)
	{
		SET_FRONT_1();
	}
	
	if(LOAD_FRONT == 1)
	{
		SET_FRONT_2();
	}
	if(LOAD_FRONT == 2)
	{
		SET_FRONT_3();
	}
	if(LOAD_FRONT == 3)
	{
		SET_FRONT_4();
	}
	if(LOAD_FRONT == 4)
	{
		SET_FRONT_5();
	}
	if(LOAD_FRONT == 5)
	{
		SET_FRONT_6();
	}
	if(LOAD_FRONT == 6)
	{
		SET_FRONT_7();
	}
//END.
//Back.
	if(LOAD_BACK == 0)
	{
		SET_BACK_1();
	}
	
	if(LOAD_BACK == 1)
	{
		SET_BACK_2();
	}
	if(LOAD_BACK == 2)
	{
		SET_BACK_3();
	}
	if(LOAD_BACK == 3)
	{
		SET_BACK_4();
	}
	if(LOAD_BACK == 4)
	{
		SET_BACK_5();
	}
	if(LOAD_BACK == 5)
	{
		SET_BACK_6();
	}
	if(LOAD_BACK == 6)
	{
		SET_BACK_7();
	}
//END.
//Side.
	if(LOAD_MIDDLE == 0)
	{
		SET_MIDDLE_1();
	}
	
	if(LOAD_MIDDLE == 1)
	{
		SET_MIDDLE_2();
	}
	if(LOAD_MIDDLE == 2)
	{
		SET_MIDDLE_3();
	}
	if(LOAD_MIDDLE == 3)
	{
		SET_MIDDLE_4();
	}
	if(LOAD_MIDDLE == 4)
	{
		SET_MIDDLE_5();
	}
	if(LOAD_MIDDLE == 5)
	{
		SET_MIDDLE_6();
	}
	if(LOAD_MIDDLE == 6)
	{
		SET_MIDDLE_7();
	}
//END.
//Wheels.
	if(LOAD_WHEELS == 0)
	{
		SET_WHELLS_1();
	}
	
	if(LOAD_WHEELS == 1)
	{
		SET_WHELLS_2();
	}
	if(LOAD_WHEELS == 2)
	{
		SET_WHELLS_3();
	}
	if(LOAD_WHEELS == 3)
	{
		SET_WHELLS_4();
	}
	if(LOAD_WHEELS == 4)
	{
		SET_WHELLS_5();
	}
  }
//END.
}


//==
//FRONT.
//1 =========
public void SET_FRONT_1()
{
// Records the index for APPLY before swapping the mesh; every other setter follows the same
// pattern with its own index.
SET_FRONT = 0;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[0];
}
//2 =========
public void SET_FRONT_2()
{
SET_FRONT = 1;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[1];
}
//3 =========
public void SET_FRONT_3()
{
SET_FRONT = 2;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[2];
}
//4 =========
public void SET_FRONT_4()
{
SET_FRONT = 3;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[3];
}
//5 =========
public void SET_FRONT_5()
{
SET_FRONT = 4;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[4];
}
//6 =========
public void SET_FRONT_6()
{
SET_FRONT = 5;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[5];
}
//7 =========
public void SET_FRONT_7()
{
SET_FRONT = 6;
CAR_FRONT.GetComponent<MeshFilter>().mesh = _FRONT[6];
}
//==
//BACK.
//1 =========
public void SET_BACK_1()
{
SET_BACK = 0;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[0];
}
//2 =========
public void SET_BACK_2()
{
SET_BACK = 1;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[1];
}
//3 =========
public void SET_BACK_3()
{
SET_BACK = 2;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[2];
}
//4 =========
public void SET_BACK_4()
{
SET_BACK = 3;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[3];
}
//5 =========
public void SET_BACK_5()
{
SET_BACK = 4;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[4];
}
//6 =========
public void SET_BACK_6()
{
SET_BACK = 5;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[5];
}
//7 =========
public void SET_BACK_7()
{
SET_BACK = 6;
CAR_BACK.GetComponent<MeshFilter>().mesh = _BACK[6];
}
//==
//MIDDLE.
//1 =========
public void SET_MIDDLE_1()
{
SET_MIDDLE = 0;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[0];
}
//2 =========
public void SET_MIDDLE_2()
{
SET_MIDDLE = 1;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[1];
}
//3 =========
public void SET_MIDDLE_3()
{
SET_MIDDLE = 2;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[2];
}
//4 =========
public void SET_MIDDLE_4()
{
SET_MIDDLE = 3;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[3];
}
//5 =========
public void SET_MIDDLE_5()
{
SET_MIDDLE = 4;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[4];
}
//6 =========
public void SET_MIDDLE_6()
{
SET_MIDDLE = 5;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[5];
}
//7 =========
public void SET_MIDDLE_7()
{
SET_MIDDLE = 6;
CAR_MIDDLE.GetComponent<MeshFilter>().mesh = _MIDDLE[6];
}
//==
//WHEELS.
//1 =========
public void SET_WHELLS_1()
{
// All four wheel objects are updated at the same index, the left ones from WHEELS_L and the right
// ones from WHEELS_R, so the two arrays must line up entry by entry.
SET_WHEELS = 0;
CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[0];
CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[0];
CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[0];
CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[0];
}
//2 =========
public void SET_WHELLS_2()
{
SET_WHEELS = 1;
CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[1];
CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[1];
}
//3 =========
public void SET_WHELLS_3()
{
SET_WHEELS = 2;
CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[2];
CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[2];
}
//4 =========
public void SET_WHELLS_4()
{
SET_WHEELS = 3;
CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[3];
CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[3];
CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[3];
CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[3];
}
//5 =========
public void SET_WHELLS_5()
{
SET_WHEELS = 4;
CAR_WHEEL_L.GetComponent<MeshFilter>().mesh = WHEELS_L[4];
CAR_WHEEL_L2.GetComponent<MeshFilter>().mesh = WHEELS_L[4];
CAR_WHEEL_R.GetComponent<MeshFilter>().mesh = WHEELS_R[4];
CAR_WHEEL_R2.GetComponent<MeshFilter>().mesh = WHEELS_R[4];
}
}
