/*
 * Hides the object's mesh, box collider and LIGHT object for five seconds of scaled time when HIDE
 * is called, then restores them; enabling the object also restores them at once.
 */
using UnityEngine;

public class RE_ENABLE : MonoBehaviour
{
	private void OnEnable()
	{
		this.LIGHT.SetActive(true);
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	public void HIDE()
	{
		StartCoroutine(this.DELAY());
	}

	private System.Collections.IEnumerator DELAY()
	{
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		this.LIGHT.SetActive(false);
		yield return new WaitForSeconds(5f);
		this.LIGHT.SetActive(true);
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
		yield break;
	}

	public GameObject LIGHT;
}
