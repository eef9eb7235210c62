// Replacement for Easy Save 2 (ES2): typed values under string keys in one file in
// Application.persistentDataPath, written on every Save and read back on the next run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	const string FileName = "save.es2";
	static Dictionary<string, object> values;
	static string loadedFrom;

	static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

	static Dictionary<string, object> Store()
	{
		if (values != null && loadedFrom == FilePath) return values;
		values = new Dictionary<string, object>();
		loadedFrom = FilePath;
		if (File.Exists(FilePath))
			foreach (KeyValuePair<string, string[]> e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
				values[e.Key] = Convert.ChangeType(e.Value[1], Type.GetType(e.Value[0]), CultureInfo.InvariantCulture);
		return values;
	}

	/// <summary>Forgets what was read, so the next call reads the file again.</summary>
	internal static void Reopen() { values = null; }

	public static void Save<T>(T value, string key)
	{
		Store()[key] = value;
		Dictionary<string, string[]> file = new Dictionary<string, string[]>();
		foreach (KeyValuePair<string, object> e in values)
			file[e.Key] = new[] { e.Value.GetType().FullName, Convert.ToString(e.Value, CultureInfo.InvariantCulture) };
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
	}

	public static T Load<T>(string key)
	{
		if (!Store().TryGetValue(key, out object value)) throw new KeyNotFoundException("ES2: no data saved under the key '" + key + "'");
		return value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string key) { return Store().ContainsKey(key); }
}
