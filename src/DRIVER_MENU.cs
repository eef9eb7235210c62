/*
 * Runs the driver shop menu. On enable it loads the player's level, money and per-driver ownership
 * flags from ES2, then spawns the selected driver's model and fills in its name, perk text, price
 * and required level. NEXT_PERS and PREV_PERS step through fifteen driver indices and respawn
 * through SPAWN_CHARACTER, which records the spawned index in OLD_INDEX. Depending on ownership,
 * each driver gets a delayed unlock, select or current button, and CHECK_CHAR gates the unlock
 * button on money and level. SELECT_CHAR__ and BUY_CHAR_ACCEPT act on OLD_INDEX and write the
 * selection, ownership and money back to ES2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class DRIVER_MENU : MonoBehaviour {
public GameObject BUY_FX2;
public GameObject CHARACTER_INFO;
public GameObject DRIVERCAMERA;
public GameObject[] CHARACTERS;
public GameObject EFFECT_SPAWN;
public GameObject UNLOCK_BUTTON;
public Text UNLOCK_BUTTON_TXT;
public GameObject CURRENT_BUTTON;
public GameObject SELECT_BUTTON;
public GameObject COST_OBJ;
public GameObject BUYED_OBJ;
public AudioClip[] WELCOME_SND_RUS;
public AudioClip NEXT_SND;
public AudioClip BUY_CHAR_SND;
public AudioClip CLICK_SND;
public AudioClip BACK_SND;
public Text DRIVER_NAME;
public Text DRIVER_DESCR;
public Text DRIVER_COST;
/// <summary>
/// Index of the driver saved as selected, loaded from SELECT_CHARACTER. It is compared with the
/// driver shown to choose between the current and select buttons.
/// </summary>
int SELECT_CHAR;
/// <summary>
/// Index of the driver being browsed, 0 to 14. NEXT_PERS and PREV_PERS wrap it, and SPAWN_CHARACTER
/// reads it after its wait.
/// </summary>
int CHARACTER_INDEX;
/// <summary>
/// Index of the driver spawned last. Buying and selecting use this rather than CHARACTER_INDEX.
/// </summary>
int OLD_INDEX;
/// <summary>
/// Price of the driver shown, set in SPAWN_CHARACTER and read by CHECK_CHAR and BUY_CHAR_ACCEPT.
/// </summary>
int COST_;
/// <summary>
/// Player level needed to unlock the driver shown. A value of 0 lets any level through CHECK_CHAR.
/// </summary>
int CHAR_LVL;
/// <summary>
/// Ownership flags loaded from keys CHAR1 to CHAR15. CHAR_n belongs to driver index n-1, and 0
/// means not yet bought.
/// </summary>
int CHAR_1; 
int CHAR_2;
int CHAR_3;
int CHAR_4;
int CHAR_5;
int CHAR_6;
int CHAR_7;
int CHAR_8;
int CHAR_9;
int CHAR_10;
int CHAR_11;
int CHAR_12;
int CHAR_13;
int CHAR_14;
int CHAR_15;
public GameObject BUYCHAR_UI;
public GameObject NEED_LVL_POPUP;
public Text NEED_LVL_POPUP_TXT;
public GameObject ZAMOK_IMAGE;
public Image CURRENT_XP_FILL;
public Text CURRENT_LEVEL_TXT;
public Text CURRENT_MONEY_TXT2;
/// <summary>
/// Cached copies of PLAYER_MONEY and PLAYER_LEVEL, compared against COST_ and CHAR_LVL in
/// CHECK_CHAR.
/// </summary>
public int CURRENT_MONEY;
public int CURRENT_XP_LEVEL;
/// <summary>
/// Sprites for the unlock button when it can't and can be pressed.
/// </summary>
public Sprite NOT_AVAILIBLE;
public Sprite AVAILIBLE;

GameObject DRIVER_OBJ;
// The unlock and select button coroutines started for the driver shown, so that the next driver
// can stop them.
IEnumerator UNLOCK_ROUTINE, SELECT_ROUTINE;


/// <summary>
/// Runs each time the menu object is enabled, so money, level and ownership reflect whatever is
/// saved at that moment. CHARACTER_INFO stays hidden until the spawn coroutine has placed the
/// driver.
/// </summary>
void OnEnable () { 
CURRENT_XP_LEVEL = ES2.Load<int>("PLAYER_LEVEL");
CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
CURRENT_MONEY_TXT2.text = ""+CURRENT_MONEY;
float XP_FILL = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
CURRENT_XP_FILL.fillAmount = XP_FILL;
CHARACTER_INFO.SetActive(false);
CHAR_1 = ES2.Load<int>("CHAR1");
CHAR_2 = ES2.Load<int>("CHAR2");
CHAR_3 = ES2.Load<int>("CHAR3");
CHAR_4 = ES2.Load<int>("CHAR4");
CHAR_5 = ES2.Load<int>("CHAR5");
CHAR_6 = ES2.Load<int>("CHAR6");
CHAR_7 = ES2.Load<int>("CHAR7");
CHAR_8 = ES2.Load<int>("CHAR8");
CHAR_9 = ES2.Load<int>("CHAR9");
CHAR_10 = ES2.Load<int>("CHAR10");
CHAR_11 = ES2.Load<int>("CHAR11");
CHAR_12 = ES2.Load<int>("CHAR12");
CHAR_13 = ES2.Load<int>("CHAR13");
CHAR_14 = ES2.Load<int>("CHAR14");
CHAR_15 = ES2.Load<int>("CHAR15");

SELECT_CHAR = ES2.Load<int>("SELECT_CHARACTER");           			 

// Browsing starts on the saved selection.
CHARACTER_INDEX = SELECT_CHAR;

// The driver model, its texts and its buttons are all set inside this coroutine, not here.
StartCoroutine(SPAWN_CHARACTER());  

	   }	

/// <summary>
/// Replaces the shown driver. Cleanup runs at once, and the new model appears after a 0.5 s
/// real-time wait. The text, price, level and buttons are then set for the index read after that
/// wait.
/// </summary>
IEnumerator SPAWN_CHARACTER () {	
NEED_LVL_POPUP.SetActive(false);   
// An unlock or select button still to show for the last driver would show for the next one.
if(UNLOCK_ROUTINE != null){StopCoroutine(UNLOCK_ROUTINE);}
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}
// Stops the previous driver's welcome clip so it does not overlap the next one.
GetComponent<AudioSource>().Stop();
// Only objects tagged CHARACTER are removed, so a driver prefab must carry that tag to be cleared
// on the next spawn.
GameObject[] oldDrivers  =  GameObject.FindGameObjectsWithTag("CHARACTER");
foreach(var c in oldDrivers){ Destroy(c);}
GameObject effect = Instantiate(EFFECT_SPAWN, new Vector3(203.32f, 33f, 261.44f), transform.rotation);
// Real-time wait, so the delay still runs when Time.timeScale is 0.
yield return new WaitForSecondsRealtime (0.5f);
// CHARACTERS needs an entry for each index 0 to 14, and so does WELCOME_SND_RUS when the language
// is 1. The spawn position passed here is then overwritten by a fixed world position and a fixed Y
// rotation.
GameObject driver = Instantiate(CHARACTERS[CHARACTER_INDEX], transform.position, transform.rotation);
driver.transform.position = new Vector3(203.22f, 30.76f, 259.67f);
driver.transform.rotation = Quaternion.Euler(0,178.2f,0);
// Records which driver this spawn shows. SELECT_CHAR__, BUY_CHAR_ACCEPT and the arrow handlers
// read OLD_INDEX.
OLD_INDEX = CHARACTER_INDEX;

// A language value of 1 selects the Russian text and the welcome clip. Any other value gets the
// English text and no clip.
if(MENU_MANAGER.LANGUAGE == 1){
GetComponent<AudioSource>().clip = WELCOME_SND_RUS[CHARACTER_INDEX];
GetComponent<AudioSource>().Play();
}
// DRIVER_OBJ stays null until the first spawn gets past its wait. Until then, the arrow and buy handlers
// ignore input.
DRIVER_OBJ = driver;

CHARACTER_INFO.SetActive(true);  
   

// Each block below sets the name and perk text in the chosen language, then COST_, its label and
// CHAR_LVL for one index. Prices rise from 1000 at index 1 to 50000 at index 14, and required
// levels rise from 3 to 45.
if(CHARACTER_INDEX == 0){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Мак";
DRIVER_DESCR.text = "Обычный сельский парень, без особенностей";
}else{			
DRIVER_NAME.text = "Mac";

DRIVER_DESCR.text = "The usual rural guy, without features";

}
// Index 0 sets no price here and requires level 0.
CHAR_LVL = 0;



}  

if(CHARACTER_INDEX == 1){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Джек";
DRIVER_DESCR.text = "Увеличение обьема <color=#0095FF>нитро</color> на <color=#FFB800>10%</color>";
}else{
DRIVER_NAME.text = "Jack";
DRIVER_DESCR.text = "Increase volume <color=#0095FF>boost</color> by <color=#FFB800>10%</color>";
}
COST_ = 1000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 3;



}

if(CHARACTER_INDEX == 2){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Майкл";
DRIVER_DESCR.text = "Максимальная <color=#0095FF>скорость</color> больше на <color=#FFB800>5%</color>";
}else{
DRIVER_NAME.text = "Michael";
DRIVER_DESCR.text = "Maximum <color=#0095FF>speed</color> more on <color=#FFB800>5%</color>";
}
COST_ = 2500;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 8;

}

if(CHARACTER_INDEX == 3){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Грэгори";
DRIVER_DESCR.text = "Увеличение <color=#0095FF>опыта</color> на <color=#FFB800>10%</color>";
}else{
DRIVER_NAME.text = "Gregory";
DRIVER_DESCR.text = "Increase <color=#0095FF>experience</color> on <color=#FFB800>10%</color>";
}
COST_ = 5000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 15;



}  

if(CHARACTER_INDEX == 4){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Сэм";
DRIVER_DESCR.text = "Увеличение обьема <color=#0095FF>бензобака</color> на <color=#FFB800>25%</color>";
}else{
DRIVER_NAME.text = "Sam";
DRIVER_DESCR.text = "Increase volume <color=#0095FF>gas tank</color> to <color=#FFB800>25%</color>";
}
COST_ = 8000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 17;
}  

if(CHARACTER_INDEX == 5){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Лео";
DRIVER_DESCR.text = "Максимальная <color=#0095FF>скорость</color> больше на <color=#FFB800>10%</color>";
}else{
DRIVER_NAME.text = "LEO";
DRIVER_DESCR.text = "Maximum <color=#0095FF>speed</color> more on <color=#FFB800>10%</color>";
}
COST_ = 13000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 19;
}  

if(CHARACTER_INDEX == 6){
if(MENU_MANAGER.LANGUAGE == 1){	
DRIVER_NAME.text = "Джон";
DRIVER_DESCR.text = "Увеличение <color=#0095FF>выигрыша в гонках</color> на <color=#FFB800>10%</color>";
}else{
DRIVER_NAME.text = "John";
DRIVER_DESCR.text = "Increase  <color=#0095FF>race wins</color> by <color=#FFB800>10%</color>";
}
COST_ = 15000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 22;
}  

if(CHARACTER_INDEX == 7){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Стивен";
DRIVER_DESCR.text = "Каждая найденная <color=#0095FF>монета</color> умножается <color=#FFB800>на два</color>";
}else{	
DRIVER_NAME.text = "Steven";
DRIVER_DESCR.text = "Each found <color=#0095FF>coin</color> is multiplied by <color=#FFB800>twice</color>";
}
COST_ = 18000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 25;
}  

if(CHARACTER_INDEX == 8){
if(MENU_MANAGER.LANGUAGE == 1){	
DRIVER_NAME.text = "Ричард";
DRIVER_DESCR.text = "Цены на апгрейд <color=#0095FF>снижаются</color> на <color=#FFB800>10%</color>";
}else{
DRIVER_NAME.text = "RICHARD";
DRIVER_DESCR.text = "Upgrade prices <color=#0095FF>go down</color> by  <color=#FFB800>10%</color>";
}
COST_ = 22000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 28;
}  

if(CHARACTER_INDEX == 9){
if(MENU_MANAGER.LANGUAGE == 1){	
DRIVER_NAME.text = "Том";
DRIVER_DESCR.text = "Машина тонет под <color=#0095FF>водой</color> дольше <color=#FFB800>на 50% </color>";
}else{
DRIVER_NAME.text = "Tom";
DRIVER_DESCR.text = "The machine sinks under <color=#0095FF>water</color> for <color=#FFB800>50% </color> longer than";
}
COST_ = 25000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 30;
}  

if(CHARACTER_INDEX == 10){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Лукас";
DRIVER_DESCR.text = "Увеличение обьема <color=#0095FF>нитро</color> на <color=#FFB800>20%</color>";
}else{			
DRIVER_NAME.text = "lucas";
DRIVER_DESCR.text = "Increase volume <color=#0095FF>boost</color> by <color=#FFB800>20%</color>";
}
COST_ = 28000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 34;
}  

if(CHARACTER_INDEX == 11){
if(MENU_MANAGER.LANGUAGE == 1){
DRIVER_NAME.text = "Билли";
DRIVER_DESCR.text = "Каждая найденная <color=#0095FF>деталь</color> умножается <color=#FFB800>вдвое</color>";
}else{			
DRIVER_NAME.text = "Billy";
DRIVER_DESCR.text = "Each found <color=#0095FF>gear</color> is multiplied by <color=#FFB800>twice</color>";
}
COST_ = 34000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 37;
}  

if(CHARACTER_INDEX == 12){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Шон";
DRIVER_DESCR.text = "С подсолнухов  <color=#0095FF>выпадает</color> вдвое <color=#FFB800>больше семян</color>";
}else{
DRIVER_NAME.text = "Sean";
DRIVER_DESCR.text = "Each found <color=#0095FF>seed</color> is multiplied by <color=#FFB800>twice</color>";
}
COST_ = 38000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 40;
}  

if(CHARACTER_INDEX == 13){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Марвин";
DRIVER_DESCR.text = "Увеличение <color=#0095FF>опыта</color> на <color=#FFB800>25%</color>";
}else{			
DRIVER_NAME.text = "Marvin";
DRIVER_DESCR.text = "Increase <color=#0095FF>experience</color> on <color=#FFB800>25%</color>";
}
COST_ = 43000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 42;
}  

if(CHARACTER_INDEX == 14){
if(MENU_MANAGER.LANGUAGE == 1){			
DRIVER_NAME.text = "Нил";
DRIVER_DESCR.text = "Увеличение обьема <color=#0095FF>бензобака</color> на <color=#FFB800>50%</color>";
}else{			
DRIVER_NAME.text = "Neal";
DRIVER_DESCR.text = "Increase volume <color=#0095FF>gas tank</color> to <color=#FFB800>50%</color>";
}
COST_ = 50000;
DRIVER_COST.text = ""+COST_;
CHAR_LVL = 45;
}   


// Each block below handles one index the same way. Both owned-state buttons are hidden first, then
// the ownership flag decides. An unowned driver shows its price and goes through CHECK_CHAR. An
// owned driver shows the bought marker and hides the unlock button. After 0.7 s it shows the
// current button if it is the saved selection, or the select button otherwise.
if(CHARACTER_INDEX == 0){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_1 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
// Stops a pending select button before another may be started below.
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
// Example: with SELECT_CHARACTER saved as 0 and driver 0 owned, the current button appears;
// browsing to an owned driver 2 shows the select button instead.
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 1){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);				
if(CHAR_2 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 2){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_3 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 3){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_4 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 4){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_5 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 5){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_6 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 6){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_7 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 7){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_8 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 8){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);				
if(CHAR_9 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 9){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);				
if(CHAR_10 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 10){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);				
if(CHAR_11 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 11){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);	
			 
if(CHAR_12 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 12){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_13 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 13){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);	
			   
if(CHAR_14 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

if(CHARACTER_INDEX == 14){
CURRENT_BUTTON.SetActive(false);
SELECT_BUTTON.SetActive(false);
				
if(CHAR_15 == 0){
COST_OBJ.SetActive(true);
BUYED_OBJ.SetActive(false);
CHECK_CHAR();
}else{	
COST_OBJ.SetActive(false);
BUYED_OBJ.SetActive(true);
if(SELECT_ROUTINE != null){StopCoroutine(SELECT_ROUTINE);}				 
UNLOCK_BUTTON.SetActive(false);
if(SELECT_CHAR == CHARACTER_INDEX){
StartCoroutine(CURRENT_CHAR_());
}else{
StartCoroutine(SELECT_ROUTINE = SELECT_CHAR_());
}
}}

}

/// <summary>
/// Closes the purchase dialog without changing money or ownership.
/// </summary>
public void BUY_CHAR_CANCEL () {
AudioSource.PlayClipAtPoint(BACK_SND, DRIVERCAMERA.transform.position, 0.5f);
BUYCHAR_UI.SetActive(false);
	   }

/// <summary>
/// Opens the purchase dialog only once a driver has been spawned. The click sound plays either way.
/// </summary>
public void BUY_CHAR () {
AudioSource.PlayClipAtPoint(CLICK_SND, DRIVERCAMERA.transform.position, 0.5f);
if(DRIVER_OBJ != null){
BUYCHAR_UI.SetActive(true);
}}

/// <summary>
/// Saves the driver last spawned as the selection and reads it back into SELECT_CHAR, so a later
/// spawn of this driver shows the current button.
/// </summary>
public void SELECT_CHAR__ () {
AudioSource.PlayClipAtPoint(CLICK_SND, DRIVERCAMERA.transform.position, 1f);
ES2.Save<int>(OLD_INDEX,"SELECT_CHARACTER");
SELECT_CHAR = ES2.Load<int>("SELECT_CHARACTER");
SELECT_BUTTON.SetActive(false);
CURRENT_BUTTON.SetActive(true);
}

/// <summary>
/// Spawns the purchase effect at a fixed position. The 5 s wait has nothing after it.
/// </summary>
IEnumerator BUY_FX_ () {	
GameObject effect = Instantiate(BUY_FX2, new Vector3(203.15f, 30.13f, 259.93f), transform.rotation);
yield return new WaitForSecondsRealtime (5f);
}

/// <summary>
/// Completes a purchase of the driver last spawned: it deducts COST_, marks the driver owned, makes
/// it the selection, then saves and reloads. Money and level are checked in CHECK_CHAR, which sets
/// whether the unlock button can be pressed. Example: 6000 money buying driver 3 at 5000 leaves
/// 1000 and writes 1 to CHAR4.
/// </summary>
public void BUY_CHAR_ACCEPT () {

StartCoroutine(BUY_FX_());  

AudioSource.PlayClipAtPoint(CLICK_SND, DRIVERCAMERA.transform.position, 0.5f);
AudioSource.PlayClipAtPoint(BUY_CHAR_SND, DRIVERCAMERA.transform.position, 1f);

UNLOCK_BUTTON.SetActive(false);
CURRENT_BUTTON.SetActive(true);
BUYCHAR_UI.SetActive(false);
CURRENT_MONEY = CURRENT_MONEY - COST_;

ES2.Save<int>(OLD_INDEX,"SELECT_CHARACTER");
// The key number is the index plus one, so OLD_INDEX 3 writes to CHAR4, which matches CHAR_4 in
// the spawn checks.
ES2.Save<int>(1,"CHAR"+(OLD_INDEX + 1));
ES2.Save<int>(CURRENT_MONEY,"PLAYER_MONEY");

// Reloading from ES2 keeps the cached selection, money and ownership flags equal to what was just
// saved.
SELECT_CHAR = ES2.Load<int>("SELECT_CHARACTER");  
CURRENT_MONEY = ES2.Load<int>("PLAYER_MONEY");
CURRENT_MONEY_TXT2.text = ""+CURRENT_MONEY;
	   
CHAR_1 = ES2.Load<int>("CHAR1"); 
CHAR_2 = ES2.Load<int>("CHAR2"); 
CHAR_3 = ES2.Load<int>("CHAR3"); 
CHAR_4 = ES2.Load<int>("CHAR4"); 
CHAR_5 = ES2.Load<int>("CHAR5"); 
CHAR_6 = ES2.Load<int>("CHAR6"); 
CHAR_7 = ES2.Load<int>("CHAR7"); 
CHAR_8 = ES2.Load<int>("CHAR8"); 
CHAR_9 = ES2.Load<int>("CHAR9"); 
CHAR_10 = ES2.Load<int>("CHAR10"); 
CHAR_11 = ES2.Load<int>("CHAR11"); 
CHAR_12 = ES2.Load<int>("CHAR12"); 
CHAR_13 = ES2.Load<int>("CHAR13"); 
CHAR_14 = ES2.Load<int>("CHAR14"); 
CHAR_15 = ES2.Load<int>("CHAR15"); 

	   }

/// <summary>
/// Schedules the unlock button and sets whether it can be pressed. The money check runs first and
/// the level check then overrides it. The button ends up pressable only when money is at least
/// COST_ and level is at least CHAR_LVL.
/// </summary>
void CHECK_CHAR () {
// Kept in UNLOCK_ROUTINE so that SPAWN_CHARACTER can stop it if the driver changes before 0.7 s
// pass.
StartCoroutine(UNLOCK_ROUTINE = UNLOCK_BUTTON_());

if(CURRENT_MONEY < COST_ ){
UNLOCK_BUTTON.GetComponent<Button>().interactable = false;
UNLOCK_BUTTON.GetComponent<Image>().sprite = NOT_AVAILIBLE;
ZAMOK_IMAGE.SetActive(true);
UNLOCK_BUTTON_TXT.color = new Color (1, 1f, 1, 0.5f);
}else{
ZAMOK_IMAGE.SetActive(false);
UNLOCK_BUTTON.GetComponent<Button>().interactable = true;
UNLOCK_BUTTON.GetComponent<Image>().sprite = AVAILIBLE;
UNLOCK_BUTTON_TXT.color = new Color (1, 1f, 1, 1);
}

// Example: level 10 on driver 3 (needs level 15) disables the button and shows NEED LEVEL 15!
// whatever the money. Level 16 with 5000 money enables it; with 4000 money it stays disabled from
// the money check.
if(CURRENT_XP_LEVEL < CHAR_LVL){
UNLOCK_BUTTON.GetComponent<Button>().interactable = false;
UNLOCK_BUTTON.GetComponent<Image>().sprite = NOT_AVAILIBLE;
ZAMOK_IMAGE.SetActive(true);
UNLOCK_BUTTON_TXT.color = new Color (1, 1f, 1, 0.5f);
if(MENU_MANAGER.LANGUAGE == 1){
NEED_LVL_POPUP_TXT.text = "НЕОБХОДИМ УРОВЕНЬ "+CHAR_LVL+"!";
}else{
NEED_LVL_POPUP_TXT.text = "NEED LEVEL "+CHAR_LVL+"!";
}
NEED_LVL_POPUP.SetActive(true);
}else{
// Re-enables only when money also suffices. Otherwise the disabled state from the money check
// stands.
if(CURRENT_MONEY >= COST_){
ZAMOK_IMAGE.SetActive(false);
UNLOCK_BUTTON.GetComponent<Button>().interactable = true;
UNLOCK_BUTTON.GetComponent<Image>().sprite = AVAILIBLE;
UNLOCK_BUTTON_TXT.color = new Color (1, 1f, 1, 1);
}
NEED_LVL_POPUP.SetActive(false);
}

}

/// <summary>
/// Shows the unlock button after 0.7 s real time, if the menu object is still active.
/// </summary>
IEnumerator UNLOCK_BUTTON_ () {
yield return new WaitForSecondsRealtime (0.7f);
if(gameObject.activeInHierarchy){
UNLOCK_BUTTON.SetActive(true);
}}

/// <summary>
/// The same 0.7 s delay, for the current-driver button.
/// </summary>
IEnumerator CURRENT_CHAR_ () {
yield return new WaitForSecondsRealtime (0.7f);
if(gameObject.activeInHierarchy){
CURRENT_BUTTON.SetActive(true);
}}

/// <summary>
/// The same delay, for the select button. Its routine is kept in SELECT_ROUTINE so that a driver
/// change can stop it.
/// </summary>
IEnumerator SELECT_CHAR_ () {
yield return new WaitForSecondsRealtime (0.7f);
if(gameObject.activeInHierarchy){
SELECT_BUTTON.SetActive(true);
}}

/// <summary>
/// Steps forward to the next driver, wrapping from 14 to 0, and respawns. Input is ignored until
/// the first spawn has set DRIVER_OBJ.
/// </summary>
public void NEXT_PERS () {
if(DRIVER_OBJ != null){
AudioSource.PlayClipAtPoint(NEXT_SND, DRIVERCAMERA.transform.position, 0.5f);
CHARACTER_INDEX = CHARACTER_INDEX + 1;
if(CHARACTER_INDEX > 14){
CHARACTER_INDEX = 0;	
}
// The check is on the prefab slot of the driver still shown, not the new index.
if(CHARACTERS[OLD_INDEX] != null){
StartCoroutine(SPAWN_CHARACTER()); 
}}}

/// <summary>
/// Steps back, wrapping from 0 to 14. Otherwise it works the same as NEXT_PERS.
/// </summary>
public void PREV_PERS () {
if(DRIVER_OBJ != null){
AudioSource.PlayClipAtPoint(NEXT_SND, DRIVERCAMERA.transform.position, 0.5f);
CHARACTER_INDEX = CHARACTER_INDEX - 1;
if(CHARACTER_INDEX < 0){
CHARACTER_INDEX = 14;
}
if(CHARACTERS[OLD_INDEX] != null){
StartCoroutine(SPAWN_CHARACTER()); 
}}}

}
