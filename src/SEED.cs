/*
 * Spins a seed with random torque every frame. It destroys the seed once the 30-second lifetime
 * drops below one, about 29 seconds after Start.
 */
using UnityEngine;

public class SEED : MonoBehaviour
{
    private float LIFETIME;
    private float RND;
    private float ff;
    void Start()
    {
    	LIFETIME = 30f;
    }

    // Update is called once per frame
    void Update()
    {
    	LIFETIME -= Time.deltaTime;
        ff += Time.deltaTime * 20f;
        gameObject.GetComponent<Rigidbody>().AddTorque (transform.forward * Random.Range(300,700));
    	if (LIFETIME < 1)
    	{
    		Destroy(gameObject);
    	}
    }
}
