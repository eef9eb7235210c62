// Stand-in for Unity's animation (Animation, AnimationClip, Animator): holds values, animates nothing.
namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public void CrossFade(string animation, float fadeLength) { }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;

		public void Play(string stateName) { }
		public void SetBool(string name, bool value) { }
	}
}
