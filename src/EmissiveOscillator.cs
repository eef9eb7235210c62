using UnityEngine;

public class EmissiveOscillator : MonoBehaviour {

	private MeshRenderer emissiveRenderer;
	private Material emissiveMaterial;

    private void Start() {
		emissiveRenderer = GetComponent<MeshRenderer>();
		// Reading .material makes a per-renderer copy, so other objects sharing the material keep
		// their emission.
		emissiveMaterial = emissiveRenderer.material;
	}

	/// <summary>
	/// Sin(Time.time * PI) has a period of two seconds, so the glow goes white to black and back
	/// every 2s. Mapping sine to 0..1 means t=0 is mid grey.
	/// </summary>
	private void Update() {

		// The shortest explanation is that the sine function generates smooth oscillation from -1 to 1. 
		// When you add this to a position vector, it becomes oscillation along one axis. Add it with different phase to x, y and z to get three-dimensional movement.

		// Sine generates from -1 to 1.
		// We want oscillation from 0 to 1.
		// So multiply it by 0.5, add it with 0.5.

		// Lerp from white to black.
		// Get the rate from sine wave.
		Color emissiveColor = Color.Lerp(Color.white, Color.black, Mathf.Sin(Time.time * Mathf.PI) * 0.5f + 0.5f);
		// Set the emissive color(you won't need to set the SetEmissive when you use the baked light)
		emissiveMaterial.SetColor("_Emission", emissiveColor);
		// Set the emissive color to realtime GI system(skip this if you use the baked light)
		DynamicGI.SetEmissive(emissiveRenderer, emissiveColor);
	}
}
