// Stand-in for Unity's rendering types (materials, meshes, textures, renderers, particles, projectors,
// terrain, quality and render settings, screen): holds values, draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnisotropicFiltering { Disable = 0, Enable = 1 }

	public class Texture : Object { }

	public class Cubemap : Texture { }

	public class Sprite : Object { }

	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }

		public void SetColor(string name, Color value) { colors[name] = value; }

		/// <summary>The color last set under that name, or white when none was set.</summary>
		public Color GetColor(string name)
		{
			Color c;
			return colors.TryGetValue(name, out c) ? c : Color.white;
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
	}

	public sealed class MaterialPropertyBlock
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public MaterialPropertyBlock() { }

		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
	}

	public class MeshFilter : Component
	{
		Mesh current;

		// One mesh slot: the stand-in makes no per-object copy of the shared mesh.
		public Mesh mesh { get { return current; } set { current = value; } }
		public Mesh sharedMesh { get { return current; } set { current = value; } }
	}

	public class Renderer : Component
	{
		Material current;

		public bool enabled { get; set; } = true;

		/// <summary>Never null: a blank material is made on first read.</summary>
		public Material material
		{
			get
			{
				if (current == null) current = new Material();
				return current;
			}
			set { current = value; }
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties) { }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public bool emitting { get; set; } = true;
	}

	public class ParticleSystem : Component
	{
		/// <summary>True until Play, and again after Stop.</summary>
		public bool isStopped { get; private set; } = true;
		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;

		public void Play() { isStopped = false; }
		public void Stop() { isStopped = true; }
	}

	public class Projector : Behaviour
	{
		Material current;

		/// <summary>Never null: a blank material is made on first read.</summary>
		public Material material
		{
			get
			{
				if (current == null) current = new Material();
				return current;
			}
			set { current = value; }
		}
	}

	public class Terrain : Behaviour
	{
		/// <summary>The first live, active terrain in the loaded scenes, or null.</summary>
		public static Terrain activeTerrain { get { return FindObjectOfType<Terrain>(); } }

		public float basemapDistance { get; set; } = 1000f;
		public float heightmapPixelError { get; set; } = 5f;
	}

	public static class DynamicGI
	{
		public static void SetEmissive(Renderer renderer, Color color) { }
	}

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static int vSyncCount { get; set; }

		/// <summary>The level last set (`show QualitySettings.level`).</summary>
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		/// <summary>-2 is the system's own setting; SleepTimeout.NeverSleep is -1.</summary>
		public static int sleepTimeout { get; set; } = -2;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}
}
