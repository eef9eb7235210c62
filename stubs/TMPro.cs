// Stand-in for TextMesh Pro (TMP_Text, TextMeshPro): holds the text, draws nothing.
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class TextMeshPro : TMP_Text { }
}
