/*
 * Runs one round of a side-scrolling flying game. Start resets the static fields and loads the
 * saved money, best score and tutorial flag. Update then drives, frame by frame, a countdown,
 * timed spawning of coins, planes, bombs, rings, cars and map tiles, the bird's flap, roll and
 * sinking, and the crash. Static fields such as NEXT_TILE_, PIKCIP_MONEY, RING_POWER and END_GAME
 * act as flags that Update polls and clears. A crash from falling or from END_GAME_ ends in
 * DISABLE_, which shows the finish screen after one real-time second.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Image = UnityEngine.UI.Image;
using Text = UnityEngine.UI.Text;
public class VILLY_MANAGMENT : MonoBehaviour {
public Image FILL;
public GameObject TUTORIAL;
public GameObject AWARD;
public Text AWARD_TXT;
public GameObject NEW_REC;
public GameObject FINISH_UI;
public Text RECORD_TXT_;
public Text SCORE_TXT_;
public Animator BIRD_ANIM;

public Material SKY_DAY;
public CameraFilterPack_Color_GrayScale GRAY;

public GameObject BIRD;
/// <summary>
/// Grows from 0 toward 1 after the game ends and drives the grayscale fade.
/// </summary>
float gray_scale;
public GameObject START_OBJ;

public GameObject[] MAP_PREFAB;

public GameObject COINS_PREFAB;
public GameObject[] AIRPLANE_PREFAB;
public GameObject[] CAR_PREFAB;
public GameObject BOMB_PREFAB;
public GameObject RING_PREFAB;
/// <summary>
/// A flap sets this to 1, and it decays by 4 per second. The bird therefore rises at 18 units per
/// second for about a quarter second, roughly 4.5 units.
/// </summary>
float UP_force;
public static float NEXT_X;
public static bool NEXT_TILE_;
float Game_Time;
float start_timer;
/// <summary>
/// Countdown stage. Stages 1 to 3 swap the sprites, and stage 4 starts the music. Play time counts
/// from stage 2 on, and counting stops at 5.
/// </summary>
int start_count;
public static bool END_GAME;
public Image START_IMG;
public Image START_IMG2;
public Image START_IMG3;

public Sprite SPR_START1;
public Sprite SPR_START2;
public Sprite SPR_START3;

public AudioClip SIGNAL_1;
public AudioClip SIGNAL_2;
public AudioClip FAILE;
public static bool PIKCIP_MONEY;

public Text SCORE_TXT;
public Text MONEY_TXT;
float sky_rotate;
/// <summary>
/// Seconds left in a roll, with 0 meaning no roll. A roll starts at 1.2.
/// </summary>
public static float bird_rotate;
float score_;

float airplane_timer;
float car_timer;

float bomb_timer;
float ring_timer;
int SCORE;
float COINS_TIMER;
int MONEY;
int ENEMY_;
int BEST_SCORE;
float POLOSA_FILL;

/// <summary>
/// Each full ring charge adds 25 times this to the running AWARD_, and the player gains the whole
/// AWARD_. So the first three charges pay 25, then 75, then 150.
/// </summary>
int AWARD_MULT;
int AWARD_;
public static float RING_POWER;
/// <summary>
/// Keeps the time scale from before pausing, because play speeds up over time.
/// </summary>
float scale;

public void OPEN_PAUSE()
{
// Pausing is ignored while the countdown is on screen.
if(START_OBJ.activeInHierarchy==false)
{
AudioListener.volume=0;
scale=Time.timeScale;
Time.timeScale=0;
// After the game ends, Update already runs the gray fade, so pausing leaves it alone.
if(END_GAME==false)
{
GRAY._Fade=1;
}
PAUSE_UI.SetActive(true);
}
}

public void CLOSE_PAUSE()
{
// Volume comes back from the saved setting, not from a value held at pause time.
AudioListener.volume=ES2.Load <float>("MAIN_VOLUME");
Time.timeScale=scale;
PAUSE_UI.SetActive(false);
if(END_GAME==false)
{
GRAY._Fade=0;
}
}

public void OPEN_RESTART()
{
RESTART_UI.SetActive(true);
}
public void OPEN_QUIT()
{
QUIT_UI.SetActive(true);
}

public void CLOSE_RESTART()
{
RESTART_UI.SetActive(false);
}
public void CLOSE_QUIT()
{
QUIT_UI.SetActive(false);
}

public void ACCEPT_RESTART()
{
AudioListener.volume=ES2.Load <float>("MAIN_VOLUME");
PAUSE_UI.SetActive(false);
// Time.timeScale is global and survives a scene load, so it is reset before reloading.
Time.timeScale=1;
Application.LoadLevel(Application.loadedLevel);
}
public void ACCEPT_QUIT()
{
PAUSE_UI.SetActive(false);
Time.timeScale=1;
Application.LoadLevel(0);
}



public void CLOSE_TUT()
{
TUTORIAL.SetActive(false);
}


/// <summary>
/// Static fields keep their values across scene reloads, so each one is reset here.
/// </summary>
void Start ()
{
AWARD_MULT=1;
AWARD_=0;
END_GAME=false;
NEXT_TILE_=false;
NEXT_X=0;
gray_scale=0;
Game_Time=0;
start_count=0;
start_timer=0;
bird_rotate=0;
SCORE=0;
COINS_TIMER=0;
PIKCIP_MONEY=false;
POLOSA_FILL=0;
RING_POWER=0;

BIRD.transform.localPosition=new Vector3(-9.5f,1.2f,20.22f);
BIRD_ANIM.Play("Anim 1");
BIRD_ANIM.speed=1;

MONEY=ES2.Load <int>("PLAYER_MONEY");
MONEY_TXT.text=string.Empty+MONEY;
SCORE_TXT.text="0";
BEST_SCORE=ES2.Load <int>("BEST_SCORE");
FILL.fillAmount=1;
RING_FILL.fillAmount=0;
RING_OBJ.SetActive(false);
AWARD.SetActive(false);

// Runs on the first play only. Update holds the countdown while TUTORIAL is active.
if(ES2.Load <int>("VILLY_TUTORIAL")==0)
{
TUTORIAL.SetActive(true);
ES2.Save<int>(1,"VILLY_TUTORIAL");

GameObject[] coins=GameObject.FindGameObjectsWithTag("COIN2");
foreach(GameObject coin in coins)
{
Destroy(coin);
}
}


}

public void RESTART()
{
ES2.Save<int>(SCORE,"CUR_SCORE");
ES2.Save<int>(MONEY,"PLAYER_MONEY");
Application.LoadLevel(Application.loadedLevel);
}

public void QUIT()
{
ES2.Save<int>(SCORE,"CUR_SCORE");
ES2.Save<int>(MONEY,"PLAYER_MONEY");
Application.LoadLevel(0);
}



public void ROTATE()
{
// A roll can start only after the two-second grace period and when no roll is running.
if(Game_Time>2 & bird_rotate==0)
{
BIRD_ANIM.Play("Anim 3");
bird_rotate=1.2f;
}
}

public void ADD_POWER()
{
RING_FILL.fillAmount=RING_POWER;
}

IEnumerator CLOSE_AWARD()
{
// A real-time wait, so the timing is unaffected by pause or by the rising time scale.
yield return new WaitForSecondsRealtime(5);
AWARD.SetActive(false);
}

void Update ()
{
if(END_GAME==false)
{
if(RING_POWER>0.99f)
{
AWARD.SetActive(true);
// Worked example: with AWARD_ at 25 and AWARD_MULT at 2, AWARD_ becomes 75, and 75 is added to
// MONEY.
AWARD_=AWARD_+25*AWARD_MULT;
AWARD_TXT.text="+"+AWARD_;
MONEY=MONEY+AWARD_;
MONEY_TXT.text=string.Empty+MONEY;
AWARD_MULT=AWARD_MULT+1;
RING_FILL.fillAmount=0;
RING_POWER=0;
StartCoroutine(CLOSE_AWARD());
}
// A one-shot flag. Several pickups set within the same frame add only one coin.
if(PIKCIP_MONEY==true)
{
MONEY=MONEY+1;
PIKCIP_MONEY=false;
MONEY_TXT.text=string.Empty+MONEY;
}

if(bird_rotate>0)
{
// FILL shows the roll time left. A roll lasts about 1.19 seconds, until the value drops below
// 0.01.
FILL.fillAmount=bird_rotate;
bird_rotate=bird_rotate-Time.deltaTime;
if(bird_rotate<0.01f)
{
FILL.fillAmount=1;
BIRD_ANIM.Play("Anim 1");
bird_rotate=0;
}
}
sky_rotate=sky_rotate+Time.deltaTime/1;
SKY_DAY.SetFloat("_Rotation",sky_rotate);
// Gameplay timing starts only once the countdown reaches stage 2.
if(start_count>1)
{
Game_Time=Game_Time+Time.deltaTime;

if(Game_Time>2)
{
RING_OBJ.SetActive(true);
// deltaTime is itself scaled, so the speed-up compounds. From 1, the time scale reaches 2 after
// about 800·ln2 ≈ 555 real seconds, and it can slightly overshoot 2.
if(Time.timeScale<2)
{
Time.timeScale=Time.timeScale+Time.deltaTime/800;
}
score_=score_+Time.deltaTime;
if(score_>1)
{
SCORE++;
SCORE_TXT.text=string.Empty+SCORE;
score_=0;
}

COINS_TIMER=COINS_TIMER+Time.deltaTime;
if(COINS_TIMER>5)
{
// Spawns are placed at an x offset from the bird: 20 for coins and planes, 50 for cars and 80 for
// bombs and rings.
GameObject go=Instantiate(COINS_PREFAB,new Vector3(BIRD.transform.position.x-20,UnityEngine.Random.Range(22f,35f),373.5f),transform.rotation);
COINS_TIMER=0;
}

airplane_timer=airplane_timer+Time.deltaTime;
car_timer=car_timer+Time.deltaTime;
bomb_timer=bomb_timer+Time.deltaTime;
ring_timer=ring_timer+Time.deltaTime;
if(airplane_timer>6)
{
GameObject go=Instantiate(AIRPLANE_PREFAB[UnityEngine.Random.Range(0,AIRPLANE_PREFAB.Length)],new Vector3(BIRD.transform.position.x-20,UnityEngine.Random.Range(26f,38f),275.2f),transform.rotation);
airplane_timer=0;
}

if(bomb_timer>15)
{
// The int Range gives whole heights. Its upper bound is exclusive, so the heights are 38 to
// 44.
GameObject go=Instantiate(BOMB_PREFAB,new Vector3(BIRD.transform.position.x-80,UnityEngine.Random.Range(38,45),276),transform.rotation);
bomb_timer=0;
}
if(ring_timer>8)
{
// Rings keep the prefab's own rotation, unlike the other spawns.
GameObject go=Instantiate(RING_PREFAB,new Vector3(BIRD.transform.position.x-80,UnityEngine.Random.Range(36,43),276),RING_PREFAB.transform.rotation);
ring_timer=0;
}

if(car_timer>10)
{
// The integer Range gives 0 or 1, which picks one of two z lanes.
int lane=UnityEngine.Random.Range(0,2);
if(lane==0)
{
GameObject car=Instantiate(CAR_PREFAB[UnityEngine.Random.Range(0,CAR_PREFAB.Length)],new Vector3(BIRD.transform.position.x-50,32.52f,273.28f),CAR_PREFAB[0].transform.rotation);
}
else
{
GameObject car=Instantiate(CAR_PREFAB[UnityEngine.Random.Range(0,CAR_PREFAB.Length)],new Vector3(BIRD.transform.position.x-50,32.52f,278.34f),CAR_PREFAB[0].transform.rotation);
}
car_timer=0;
}

}
}
// Hitting the ceiling clamps the height and cancels any flap.
if(BIRD.transform.localPosition.y>9.8f)
{
BIRD.transform.localPosition=new Vector3(BIRD.transform.localPosition.x,9.8f,20.22f);
UP_force=0;
BIRD_ANIM.Play("Anim 1");
BIRD_ANIM.speed=1;
}
if(UP_force>0)
{
BIRD.transform.Translate(Vector3.up * Time.deltaTime*18);
UP_force=UP_force-Time.deltaTime*4;
if(UP_force<0.01f)
{
BIRD_ANIM.Play("Anim 1");
BIRD_ANIM.speed=1;
UP_force=0;
}
}
else
{
// The wing sound is muted whenever no flap is in progress.
BIRD.GetComponent<AudioSource>().mute=true;
}
// A flap fires on left-button release. It also needs the bird below 9, the grace period over, no
// roll running and the pointer not over UI.
if(Input.GetMouseButtonUp(0) &  BIRD.transform.localPosition.y<9 & Game_Time>2 & bird_rotate==0 &&
!EventSystem.current.IsPointerOverGameObject())
{
BIRD.GetComponent<AudioSource>().mute=false;
BIRD.GetComponent<AudioSource>().Play();
UP_force=1;
BIRD_ANIM.Play("Anim 2");
BIRD_ANIM.speed=2;
}
// A right-button release cancels the flap even when the roll itself is refused.
if(Input.GetMouseButtonUp(1) & !Input.GetMouseButtonUp(0) &  BIRD.transform.localPosition.y<9 & Game_Time>2 & bird_rotate<0.5f)
{
UP_force=0;
if(!EventSystem.current.IsPointerOverGameObject())
{
ROTATE();
}
}

if(BIRD.transform.localPosition.y>-5.5f)
{
if(Game_Time>2 & UP_force< 0.5f & bird_rotate==0)
{
// Sinking pauses during the strong first half of a flap and during a roll.
BIRD.transform.Translate(Vector3.down * Time.deltaTime*6);
}
}
else
{
// Setting END_GAME sends the next frames to the else branch, so this crash block runs once.
AudioSource.PlayClipAtPoint(FAILE,Camera.main.transform.position);
END_GAME=true;
gameObject.GetComponent<AudioSource>().enabled=false;
BIRD.GetComponent<Animator>().enabled=false;
// The Rigidbody is added only now, so physics takes over from scripted movement. The check avoids
// adding a second one.
if(BIRD.GetComponent<Rigidbody>()==null){
BIRD.AddComponent<Rigidbody>();
}
// The time scale is reset so the fall and the finish screen play at normal speed.
Time.timeScale=1;

BIRD.GetComponent<Rigidbody>().mass=3;
BIRD.GetComponent<Rigidbody>().interpolation=RigidbodyInterpolation.Extrapolate;
BIRD.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.left*3000, BIRD.transform.position);
BIRD.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.down*1000, BIRD.transform.position);

StartCoroutine(DISABLE_());
}
}
else
{
RING_OBJ.SetActive(false);
if(gray_scale<1)
{
gray_scale=gray_scale+Time.deltaTime;
GRAY._Fade=gray_scale;
}
}

// This sits outside the END_GAME check, so map tiles keep spawning after a crash.
if(NEXT_TILE_==true)
{

GameObject go=Instantiate(MAP_PREFAB[UnityEngine.Random.Range(0,MAP_PREFAB.Length)],new Vector3(NEXT_X-302.0f,-6.885864f,409.68f),transform.rotation);
go.transform.rotation=Quaternion.Euler (0, 0,0);
NEXT_TILE_=false;
}


// The countdown does not advance while the tutorial is open.
if(start_count<5 & TUTORIAL.activeInHierarchy==false)
{
start_timer=start_timer+Time.deltaTime;
if(start_timer>0.15f & start_count<4)
{
START_OBJ.SetActive(true);
}
if(start_timer>1)
{
start_count=start_count+1;
start_timer=0;
if(start_count==1)
{
START_IMG.color=new Color(1,1,1,1);
START_IMG2.color=new Color(1,1,1,1);
START_IMG3.color=new Color(1,1,1,1);
START_IMG.sprite=SPR_START1;
START_IMG2.sprite=SPR_START1;
START_IMG3.sprite=SPR_START1;
AudioSource.PlayClipAtPoint(SIGNAL_1,Camera.main.transform.position);
}
if(start_count==2)
{
START_IMG.sprite=SPR_START2;
START_IMG2.sprite=SPR_START2;
START_IMG3.sprite=SPR_START2;
AudioSource.PlayClipAtPoint(SIGNAL_1,Camera.main.transform.position);
}
if(start_count==3)
{
START_IMG.sprite=SPR_START3;
START_IMG2.sprite=SPR_START3;
START_IMG3.sprite=SPR_START3;
AudioSource.PlayClipAtPoint(SIGNAL_2,Camera.main.transform.position);
}
if(start_count==4)
{
gameObject.GetComponent<AudioSource>().volume=ES2.Load <float>("MUSIC_VOLUME");
gameObject.GetComponent<AudioSource>().enabled=true;
START_OBJ.SetActive(false);
}
}

}
}
/// <summary>
/// Public crash entry. Unlike the fall path, it pushes left with 1000 rather than 3000.
/// </summary>
public void END_GAME_()
{
Time.timeScale=1;
AudioSource.PlayClipAtPoint(FAILE,Camera.main.transform.position);
END_GAME=true;
gameObject.GetComponent<AudioSource>().enabled=false;
BIRD.GetComponent<Animator>().enabled=false;
if(BIRD.GetComponent<Rigidbody>()==null){
BIRD.AddComponent<Rigidbody>();
}

BIRD.GetComponent<Rigidbody>().mass=3;
BIRD.GetComponent<Rigidbody>().interpolation=RigidbodyInterpolation.Extrapolate;
BIRD.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.left*1000, BIRD.transform.position);
BIRD.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.down*1000, BIRD.transform.position);
StartCoroutine(DISABLE_());
}

IEnumerator DISABLE_()
{
yield return new WaitForSecondsRealtime(1);

BIRD.GetComponent<Rigidbody>().freezeRotation=true;
FINISH_UI.SetActive(true);
SCORE_TXT_.text=string.Empty+SCORE;
// Shows the previous best, since the new record is only saved below.
RECORD_TXT_.text=string.Empty+BEST_SCORE;
if(SCORE>BEST_SCORE)
{
NEW_REC.SetActive(true);
ES2.Save<int>(SCORE,"BEST_SCORE");
}
else
{
NEW_REC.SetActive(false);
}
}

/// <summary>
/// Shown during play after the grace period, and hidden once the game ends.
/// </summary>
public GameObject RING_OBJ;

public Image RING_FILL;



public GameObject PAUSE_UI;

public GameObject RESTART_UI;

public GameObject QUIT_UI;
}
