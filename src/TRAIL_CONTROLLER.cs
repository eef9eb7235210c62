/*
 * Sets up the car's HUD navigation and physics for the loaded scene. After that, each frame shows
 * the boost trails only while RCC_CarControllerV3.BOOST_ is set, and shows CHECK_ only during a
 * race.
 */
using UnityEngine;
using SickscoreGames.HUDNavigationSystem;

public class TRAIL_CONTROLLER : MonoBehaviour {

	public GameObject CHECK_;
	public GameObject COP_LIGHT;
	public TrailRenderer TRAIL1;
	public TrailRenderer TRAIL2;
	public HNSMapProfile FARM_MAP;
	public HNSMapProfile CITY_MAP;
	
	void Awake()
	{
		// In scene 1 the minimap profile follows MENU_MANAGER.LOADING_LEVEL: 0 picks FARM_MAP, and
		// any other value picks CITY_MAP.
		if(Application.loadedLevel == 1)
		{
			if(MENU_MANAGER.LOADING_LEVEL == 0)
			{
				gameObject.GetComponent<HUDNavigationSystem>().minimapProfile = FARM_MAP;
			}
			else{gameObject.GetComponent<HUDNavigationSystem>().minimapProfile = CITY_MAP;}
			gameObject.GetComponent<HUDNavigationSystem>().minimapScale = 0.9f;
			gameObject.GetComponent<HUDNavigationSystem>().minimapRadius = 100;
			gameObject.GetComponent<HUDNavigationSystem>().enabled = true;
		}
		// Scene 5 enables the navigation system but turns its minimap off.
		if(Application.loadedLevel == 5)
		{
			gameObject.GetComponent<HUDNavigationSystem>().useMinimap = false;
			gameObject.GetComponent<HUDNavigationSystem>().enabled = true;
		}
		if(Application.loadedLevel == 0)
		{
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
		// Trails start off in every scene, so none draws before the first boost.
		TRAIL1.emitting = false;
		TRAIL2.emitting = false;
	}

	void Update()
	{
		if(RCC_CarControllerV3.BOOST_)
		{
			TRAIL1.emitting = true;
			TRAIL2.emitting = true;
		}
		else
		{
			TRAIL1.emitting = false;
			TRAIL2.emitting = false;
		}
		if(GAME_MANAGER.IN_RACE){CHECK_.SetActive(true);}
		else{CHECK_.SetActive(false);}
	}
}
