/*
 * GEN scatters seeds from a shared prefab above this object and pushes each one outward with a
 * small explosion force.
 */
using UnityEngine;

public class SEED_GEN : MonoBehaviour
{
    private int SEED_COUNT;
    private int SPAWN_ROLL;
    
    public void GEN()
    {
        // SPAWN_ROLL of 0 skips spawning, one time in three. SEED_COUNT gives 0, 1 or 2 seeds.
        SPAWN_ROLL = Random.Range(0, 3);
        SEED_COUNT = Random.Range(0, 3);
        
        if (SPAWN_ROLL != 0){
        
        

    	for(int i=0; i< SEED_COUNT; i++){

    	 GameObject obj;
         obj = Instantiate(GAME_MANAGER.SEED_OBJ_, gameObject.transform.position, transform.rotation);
         
        // Each seed starts 8 units above the generator. The blast centre therefore lies below it,
        // with radius 300 and force 10 to 14, since the int Random.Range excludes 15.
        obj.transform.position += new Vector3(0, 8, 0);
        
        // This rotates the generator itself, not the seed, so each later seed spawns with the new
        // random rotation.
        transform.rotation = Quaternion.Euler (Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
         
        obj.gameObject.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(10, 15), gameObject.transform.position, 300);
        
        }
        
        }
        
    }
}
