/*
 * Blinks a character by swapping the skinned mesh's main texture, open for four seconds, then
 * closed until the timer passes 4.1 and resets.
 */
using UnityEngine;

public class EYES_ : MonoBehaviour {

	public Texture EYES_OPEN;
	public Texture EYES_CLOSED;
	private float timer;

	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if (timer > 4.0f) {
			gameObject.GetComponent<SkinnedMeshRenderer> ().material.mainTexture = EYES_CLOSED;
			if (timer > 4.1f) {
				timer = 0;
			}
		} else {
			gameObject.GetComponent<SkinnedMeshRenderer> ().material.mainTexture = EYES_OPEN;
		}

	}
}
