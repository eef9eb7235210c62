// Helpers for the scene builders: one line an object, as a scene file would hold it.
using System;
using UnityEngine;

static class Build
{
	/// <summary>A scene object (in the scene being built), optionally under a parent.</summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	/// <summary>A prefab asset: outside every scene, copied by Instantiate.</summary>
	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject go = Engine.Prefab(name);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>Adds a component and sets its scene data.</summary>
	public static T Add<T>(this GameObject go, Action<T> data = null) where T : Component
	{
		T c = go.AddComponent<T>();
		data?.Invoke(c);
		return c;
	}

	/// <summary>A scene object carrying one component with its data.</summary>
	public static T Place<T>(string name, Action<T> data = null, GameObject parent = null, string tag = null, bool active = true) where T : Component
	{
		return Obj(name, parent, tag, active).Add(data);
	}

	public static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A camera object tagged MainCamera.</summary>
	public static GameObject Camera(string name, bool active = true)
	{
		GameObject go = Obj(name, tag: "MainCamera", active: active);
		go.Add<Camera>();
		return go;
	}

	public static GameObject[] Many(int count, Func<int, GameObject> make)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = make(i);
		return list;
	}
}
