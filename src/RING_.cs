using UnityEngine;

/// <summary>
/// Power-up ring: gives ring power once, then shrinks and destroys itself.
/// </summary>
public class RING_ : MonoBehaviour
{
	private void Start()
	{
		this.size = base.gameObject.transform.lossyScale.x;
		this.size2 = base.gameObject.transform.lossyScale.y;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player") & !this.enter)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.FX_, base.gameObject.transform.position, base.gameObject.transform.rotation);
			// Power rises in steps of 0.1 and stops once it reaches 1.
			if (VILLY_MANAGMENT.RING_POWER < 1f)
			{
				VILLY_MANAGMENT.RING_POWER += 0.1f;
				UnityEngine.Object.FindObjectOfType<VILLY_MANAGMENT>().ADD_POWER();
			}
			AudioSource.PlayClipAtPoint(this.SND, Camera.main.transform.position);
			// enter stops further pickups while the ring shrinks.
			this.enter = true;
		}
	}

	private void Update()
	{
		if (this.enter && this.size > 0f)
		{
			// Shrinks by 200 units per second, so a ring scaled 100 is gone in about half a
			// second. The scale read at Start is world scale, but it is written back to local
			// scale.
			this.size -= Time.deltaTime * 200f;
			this.size2 -= Time.deltaTime * 200f;
			base.gameObject.transform.localScale = new Vector3(this.size, this.size2, -7.5f);
			if (this.size < 0.01f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private float size;

	private float size2;

	public AudioClip SND;

	public GameObject FX_;

	private bool enter;
}
