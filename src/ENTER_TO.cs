/*
 * When the player enters this trigger outside a race and with no cop, taxi or medic passenger
 * picked up, it tears down the current map's player, terrain and tagged objects, then reloads
 * scene index 1 with MENU_MANAGER.LOADING_LEVEL set to 0 for the farm or 1 for the city.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ENTER_TO : MonoBehaviour {
	public bool TO_CITY;
	public bool TO_FARM;

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Player" & !GAME_MANAGER.IN_RACE & !COP_MANAGER.PASSENGER_PICKUP & !TAXI_MANAGER.PASSENGER_PICKUP & !MEDIC_MANAGER.PASSENGER_PICKUP) {

			Camera.main.GetComponent<ScreenFader> ().RST ();

			Destroy(FindObjectOfType<RCC_CarControllerV3>());

			// LOADING_LEVEL still holds the map being left here, so 0 unloads FARM_STATIC and 1
			// unloads CITY_STATIC; it is only overwritten below.
			if (MENU_MANAGER.LOADING_LEVEL == 0) {
				SceneManager.UnloadSceneAsync ("FARM_STATIC");
			}
			if (MENU_MANAGER.LOADING_LEVEL == 1) {
				SceneManager.UnloadSceneAsync ("CITY_STATIC");
			}

			Destroy (GameObject.FindGameObjectWithTag("Player"));
			GameObject[] terrains = GameObject.FindGameObjectsWithTag ("TERRAIN");
			foreach (GameObject f in terrains) {
				Destroy (f);
			}
			GameObject[] targets = GameObject.FindGameObjectsWithTag ("PASSENGER_TARGET");
			foreach (GameObject f in targets) {
				Destroy (f);
			}
			GameObject[] passengers = GameObject.FindGameObjectsWithTag ("PASSENGER_PREFAB");
			foreach (GameObject f in passengers) {
				Destroy (f);
			}
			GameObject[] traffic = GameObject.FindGameObjectsWithTag ("TRAFFIC");
			foreach (GameObject f in traffic) {
				Destroy (f);
			}
			GameObject[] letters = GameObject.FindGameObjectsWithTag ("LETTER");
			foreach (GameObject f in letters) {
				Destroy (f);
			}
			GameObject[] gear = GameObject.FindGameObjectsWithTag ("GEAR");
			foreach (GameObject f in gear) {
				Destroy (f);
			}
			Destroy (GameObject.FindGameObjectWithTag ("COINS_MANAGER"));		

			// TO_FARM is checked first, so if both flags are set the farm is chosen; with neither
			// set, everything is destroyed but no level loads.
			if (TO_FARM) {
                MENU_MANAGER.LOADING_LEVEL = 0;
                Application.LoadLevel (1);
                return;
			}
			if (TO_CITY) {
                MENU_MANAGER.LOADING_LEVEL = 1;
                Application.LoadLevel (1);
                return;
			}
		}
	}
}
