// Stand-in for Unity's audio (AudioClip, AudioSource, AudioListener, UnityEngine.Audio): holds
// values, sounds nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds; a blank clip is 0 long.</summary>
		public float length { get; set; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool mute { get; set; }
		public float time { get; set; }
		public float volume { get; set; } = 1f;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.Audio
{
	// The game imports this namespace but uses none of its types.
	internal static class AudioNamespacePlaceholder { }
}
