// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the game
// imports the namespace but uses none of its types, so it holds nothing.
namespace UnityStandardAssets.ImageEffects
{
	internal static class ImageEffectsNamespacePlaceholder { }
}
