// Stand-in for what a scene file would hold: when a scene wakes, every serialized reference of its
// game scripts that is still null gets a blank (a GameObject, an engine or store-asset component on a
// blank GameObject, or a blank asset; arrays get 16). Never a game class: builders wire those.
using System;
using System.Reflection;

namespace UnityEngine
{
	static class Placeholders
	{
		const int ArrayLength = 16;

		internal static void Fill(MonoBehaviour mb)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.GetValue(mb) != null || Engine.LeftEmpty(mb, f.Name)) continue;
					Type type = f.FieldType;
					if (type.IsArray && Fillable(type.GetElementType()))
					{
						Array arr = Array.CreateInstance(type.GetElementType(), ArrayLength);
						for (int i = 0; i < ArrayLength; i++) arr.SetValue(Blank(type.GetElementType(), f.Name + "_" + i, mb), i);
						f.SetValue(mb, arr);
					}
					else if (Fillable(type)) f.SetValue(mb, Blank(type, f.Name, mb));
				}
		}

		static bool Fillable(Type type)
		{
			return typeof(Object).IsAssignableFrom(type) && Engine.IsStandIn(type) && !type.IsAbstract && type != typeof(Object);
		}

		// A prefab's blanks sit inside it, so that each copy gets its own.
		static Object Blank(Type type, string name, MonoBehaviour owner)
		{
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			{
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			GameObject go = new GameObject(name) { blank = true };
			if (owner.go.scene == null) go.transform.SetParent(owner.transform, false);
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			return go.AddComponent(type);
		}
	}
}
