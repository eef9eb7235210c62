// Stand-in for Unity's UnityEngine.Networking: the game imports the namespace but uses none of its
// types, so it holds nothing.
namespace UnityEngine.Networking
{
	internal static class NetworkingNamespacePlaceholder { }
}
