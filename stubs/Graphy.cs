// Stand-in for the Graphy frame-rate monitor (Tayx.Graphy.GraphyManager): measures min, average and
// max FPS from frame times while enabled, draws nothing.
using UnityEngine;

namespace Tayx.Graphy
{
	public class GraphyManager : MonoBehaviour
	{
		int frames;
		double seconds;

		/// <summary>Frames over the time they took since the monitor was enabled; 0 before a frame.</summary>
		public float AverageFPS { get; private set; }
		public float MinFPS { get; private set; }
		public float MaxFPS { get; private set; }

		// Each enabling starts a new measurement; the last values stay readable while disabled.
		private void OnEnable()
		{
			frames = 0;
			seconds = 0;
			AverageFPS = MinFPS = MaxFPS = 0f;
		}

		private void Update()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return;
			// Shown to the hundredth, as a counter would, so 1/60 s reads 60, not 59.99999.
			float fps = Hundredths(1.0 / dt);
			frames++;
			seconds += dt;
			AverageFPS = Hundredths(frames / seconds);
			if (frames == 1) { MinFPS = fps; MaxFPS = fps; }
			else
			{
				if (fps < MinFPS) MinFPS = fps;
				if (fps > MaxFPS) MaxFPS = fps;
			}
		}

		static float Hundredths(double v) { return (float)System.Math.Round(v, 2); }
	}
}
