/*
 * A ring the player passes through once: the first contact spawns FX_, plays SND and raises
 * VILLY_MANAGMENT.RING_POWER by 0.1. Then Update shrinks the ring by 200 units a second until it
 * is destroyed.
 */
using UnityEngine;

public class RING_ : MonoBehaviour
{
	private void Start()
	{
		this.sizeX = gameObject.transform.lossyScale.x;
		this.sizeY = gameObject.transform.lossyScale.y;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") & !this.enter)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.FX_, gameObject.transform.position, gameObject.transform.rotation);
			// The cap is checked before adding, so 0.95 becomes 1.05.
			if (VILLY_MANAGMENT.RING_POWER < 1f)
			{
				VILLY_MANAGMENT.RING_POWER += 0.1f;
				UnityEngine.Object.FindObjectOfType<VILLY_MANAGMENT>().ADD_POWER();
			}
			AudioSource.PlayClipAtPoint(this.SND, Camera.main.transform.position);
			this.enter = true;
		}
	}

	private void Update()
	{
		if (this.enter && this.sizeX > 0f)
		{
			this.sizeX -= Time.deltaTime * 200f;
			this.sizeY -= Time.deltaTime * 200f;
			gameObject.transform.localScale = new Vector3(this.sizeX, this.sizeY, -7.5f);
			// Starting from a scale of 10, the ring is gone in about 0.05 seconds.
			if (this.sizeX < 0.01f)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	private float sizeX;

	private float sizeY;

	public AudioClip SND;

	public GameObject FX_;

	private bool enter;
}
