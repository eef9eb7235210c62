/*
 * Places a pickup at height 20, turns on its effect object when the player enters its trigger, and
 * lifts it while the player stays inside.
 */
using UnityEngine;

public class CRYSTAL_: MonoBehaviour
{
    public GameObject FX;
    // Use this for initialization
    void Start()
    {
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 20, this.gameObject.transform.position.z);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if(FX != null)
            {
                FX.SetActive(true);
            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Rises at 5 units per second until y passes 30, about two seconds from height 20.
            if(this.gameObject.transform.position.y < 30)
            {
                this.gameObject.transform.Translate(Vector3.up * 5 * Time.deltaTime);
            }
            
        }
    }
}
