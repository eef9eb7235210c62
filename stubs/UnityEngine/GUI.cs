// Stand-in for Unity's immediate-mode GUI and gizmos (GUILayout, GUILayoutOption, Gizmos): holds
// values, draws nothing.
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption(); }

		/// <summary>Nothing is drawn, so no button is ever clicked.</summary>
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
