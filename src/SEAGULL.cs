/*
 * Makes a gull fly off when the player touches its trigger. The first entry picks a random turn
 * direction and starts the animation and audio. Update then spirals the object upward and destroys
 * it once its height passes 80.
 */
using UnityEngine;

public class SEAGULL : MonoBehaviour
{
    public GameObject GULL;
    private bool enter;
    private float turnSpeed;
    private int rnd;
    
    public AnimationClip ANIM;
    
    private void OnTriggerEnter(Collider other){
            // The enter flag ignores repeat entries. Random.Range(0, 2) on ints returns 0 or 1,
            // which picks a turn of 85 degrees per second to one side or the other.
            if (other.CompareTag("Player") & enter == false) {
                enter = true;
                rnd = Random.Range(0, 2);
                
                if (rnd == 0)
                {
                    turnSpeed = 85;
                }
                else
                {
                    turnSpeed = -85;
                }
                
                GULL.GetComponent<Animation>().CrossFade(ANIM.name, 0.2f);
                GULL.GetComponent<AudioSource>().enabled = true;
            }
    }
    void Update()
    {
    	if (enter)
    	{
    	Quaternion angle = Quaternion.AngleAxis(turnSpeed * Time.deltaTime, Vector3.up);
    	gameObject.transform.localRotation *= angle;
    	// Moving forward 10 and up 6 units per second in local space while turning traces a rising
    	// circle.
    	transform.Translate(Vector3.forward * 10 * Time.deltaTime);
    	transform.Translate(Vector3.up * 6 * Time.deltaTime);
    	
    	if (transform.position.y > 80)
    	{
    		Destroy(gameObject);
    	}
    	}
    }
    
    
}
