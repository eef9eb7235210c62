// Stand-in for the Camera Filter Pack asset (CameraFilterPack_*): holds the filter values, draws
// nothing.
using UnityEngine;

public class CameraFilterPack_Blur_Blurry : MonoBehaviour { }

public class CameraFilterPack_Blur_Radial_Fast : MonoBehaviour
{
	public float Intensity = 0.05f;
}

public class CameraFilterPack_Color_GrayScale : MonoBehaviour
{
	public float _Fade = 1f;
}
