// Registers a builder for each scene the game loads: build indices and additive scene names.
using UnityEngine;

static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, Menu);
	}
}
