// Stand-in for the remaining store assets (AI_Traffic_Car_PRO with WAYPOINTS_S, CameraPathAnimator,
// FxPro, Mouse_drag_rotate_scale_control, ScreenFader): holds values, draws and drives nothing.
using UnityEngine;

public enum WAYPOINTS_S { WAYPOINT1, WAYPOINT2 }

public class AI_Traffic_Car_PRO : MonoBehaviour
{
	public int currentWaypoint;
	public WAYPOINTS_S WAYPOINTS_;
}

/// <summary>Camera fly-through: percentage runs from 0 to 1 over duration seconds while enabled.</summary>
public class CameraPathAnimator : MonoBehaviour
{
	public float duration = 10f;
	public float percentage;

	private void Update()
	{
		float p = duration > 0f ? percentage + Time.deltaTime / duration : 1f;
		percentage = p > 1f ? 1f : p;
	}
}

public class FxPro : MonoBehaviour { }

public class Mouse_drag_rotate_scale_control : MonoBehaviour { }

/// <summary>
/// Full-screen fade: In goes from black (alpha 1) to clear (alpha 0) over fadeDuration seconds, Out
/// from clear to black. reset(), RS() and RST() restart the fade from its start.
/// </summary>
public class ScreenFader : MonoBehaviour
{
	public enum FadeState { In, Out }

	public FadeState fadeState = FadeState.In;
	public float fadeDuration = 1f;
	/// <summary>Seconds since the fade (re)started.</summary>
	public float fadeTime;
	/// <summary>Opacity of the black overlay.</summary>
	public float alpha = 1f;

	public void reset() { Restart(); }
	public void RS() { Restart(); }
	public void RST() { Restart(); }

	void Restart()
	{
		fadeTime = 0f;
		alpha = fadeState == FadeState.In ? 1f : 0f;
	}

	private void Update()
	{
		fadeTime += Time.deltaTime;
		float t = fadeDuration > 0f ? fadeTime / fadeDuration : 1f;
		if (t > 1f) t = 1f;
		alpha = fadeState == FadeState.In ? 1f - t : t;
	}
}
