/*
 * Shows a colored splash that SETCOLOR tints and Start places at a random size, angle and spot; it
 * then fades and destroys itself.
 */
using UnityEngine;

public class Fruit_screen_Fx : MonoBehaviour {

	float RND;
	float ALPHA;
	Color COLORS_;

	public void SETCOLOR(Color CLR){

		COLORS_=CLR;

	}

	void Start () {

		gameObject.GetComponent<SpriteRenderer>().color = COLORS_;
		ALPHA=0.9f;
		RND = Random.Range(0.04f,0.07f);
		// The height is 0.01 less than the width, so RND 0.05 gives 0.05 by 0.04.
		gameObject.transform.localScale = new Vector3(RND,RND-0.01f,RND);
		// The integer overload is used, so angles are whole degrees from 0 to 359.
		gameObject.transform.localRotation = Quaternion.Euler(0,0,Random.Range(0,360));
		gameObject.transform.localPosition=new Vector3(Random.Range(-0.3f,0.3f),Random.Range(-0.15f,0.15f),-0.32f);

	}


	/// <summary>
	/// Alpha falls by 0.2 per second from 0.9, so the object is destroyed after about four seconds.
	/// </summary>
	void Update () {
		
		//// Color  ///////////////////////
		transform.GetComponent<SpriteRenderer>().color = new Color(COLORS_.r,COLORS_.g,COLORS_.b,ALPHA);
		
		/// clear color
		if (ALPHA>0){ ALPHA-= Time.deltaTime/5; if (ALPHA<0.1f) {Destroy(gameObject);}}


	}
}
