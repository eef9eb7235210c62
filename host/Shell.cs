// The host's command reader (see ../shared/DESIGN.md): tap, touch, enter, leave, set, wait, seed, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the engine from text commands. Start resets the engine, routes its print and scene-loaded
/// hooks to Output, registers the scenes and runs scene 0's first frame; Execute then reads one
/// command line at a time. Input commands (tap, touch, enter, leave, set, seed) are deferred into
/// the next Engine.Frame, while show and wait run at once and are still followed by one frame.
/// Targets are found by reflection, as a class with one active live instance or as a GameObject
/// name, and errors a command throws are printed as "error: ..." lines.
/// </summary>
public static class Shell
{
	/// <summary>
	/// Filled on the first Class lookup and keyed by short type name; on a clash the first
	/// assembly's type wins.
	/// </summary>
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

	/// <summary>Where the host prints; tests collect it.</summary>
	public static Action<string> Output = Console.WriteLine;

	/// <summary>Resets the engine, points the save at that folder, loads scene 0 and runs its first frame.</summary>
	public static void Start(string saveDir)
	{
		Engine.Reset();
		Application.persistentDataPath = Path.GetFullPath(saveDir);
		// The lambda reads Output on every call, so a test may replace Output after Start.
		Engine.Print = line => Output(line);
		Engine.SceneLoaded = index => Output("scene " + index);
		Scenes.Register();
		Engine.LoadLevelNow(0);
		Engine.Frame(); // the first frame runs before the player can tap, as on a device
	}

	public static void Execute(string line)
	{
		// Text after # is a comment; an empty or comment-only line returns here and runs no frame.
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Input is handed to the next frame's callback, so the game sees it as happening inside
		// that frame.
		Action input = null;
		switch (words[0])
		{
			case "tap": input = () => Tap(words); break;
			case "touch": input = () => Engine.Tap(words.Length > 1 ? Object(words[1]) : null); break;
			case "enter": input = () => Engine.Contact(Object(words[1]), true, words.Length > 2 ? Object(words[2]) : null); break;
			case "leave": input = () => Engine.Contact(Object(words[1]), false, words.Length > 2 ? Object(words[2]) : null); break;
			case "set": input = () => Set(words); break;
			case "seed": input = () => UnityEngine.Random.InitState(int.Parse(words[1])); break;
			case "show": Try(() => { foreach (string what in words.Skip(1)) Output(what + " = " + Show(what)); }); break;
			case "wait":
				Try(() =>
				{
					int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60f);
					for (int i = 1; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
				});
				break;
			default: Output("error: unknown command " + words[0]); break;
		}
		if (!Engine.QuitRequested) Engine.Frame(input == null ? null : () => Try(input));
	}

	static void Try(Action command)
	{
		try { command(); }
		catch (Exception e)
		{
			// Reflection's Invoke wraps what the called method throws; unwrapping reports the
			// game's own exception.
			if (e is TargetInvocationException) e = e.InnerException;
			// Argument and index errors, such as a missing command word, print just their message;
			// others also print their type name.
			Output("error: " + (e is ArgumentException || e is IndexOutOfRangeException ? e.Message : e.GetType().Name + ": " + e.Message));
		}
	}

	static Type Class(string name)
	{
		if (types.Count == 0)
			foreach (Assembly a in new[] { typeof(MENU_MANAGER).Assembly, typeof(Engine).Assembly })
				foreach (Type t in a.GetTypes())
					if (!types.ContainsKey(t.Name)) types[t.Name] = t;
		return types.TryGetValue(name, out Type type) ? type : null;
	}

	static GameObject Object(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.AllLive())
			if (go.name == name && (found == null || go.activeInHierarchy && !found.activeInHierarchy)) found = go;
		return found ?? throw new ArgumentException("no object " + name);
	}

	// TARGET: a game class with one live, active instance, or a live GameObject's name.
	static object Instance(string target, string member)
	{
		Type type = Class(target);
		// Only Component classes are searched by instance; any other class name falls through to
		// the name lookup.
		if (type != null && typeof(Component).IsAssignableFrom(type))
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.AllLive())
				if (go.activeInHierarchy)
					foreach (Component c in Engine.Components(go))
						if (type.IsInstanceOfType(c)) found.Add(c);
			// Exactly one active instance is used, and more than one is an error; with none,
			// TARGET is tried as a GameObject name.
			if (found.Count == 1) return found[0];
			if (found.Count > 1) throw new ArgumentException(target + " has " + found.Count + " live instances: name the object");
		}
		// The sort is stable and puts false first, so components on active objects are checked
		// before inactive ones.
		List<GameObject> named = Engine.AllLive().Where(go => go.name == target).OrderBy(go => !go.activeInHierarchy).ToList();
		if (named.Count == 0) throw new ArgumentException("no live " + target);
		foreach (GameObject obj in named)
			foreach (Component c in Engine.Components(obj))
				if (c.GetType().GetMember(member).Length > 0) return c;
		if (typeof(GameObject).GetMember(member).Length > 0) return named[0]; // a button may call GameObject.SetActive
		throw new ArgumentException(target + " has no " + member);
	}

	static void Tap(string[] words)
	{
		string[] tm = Split(words[1]);
		object target = Instance(tm[0], tm[1]);
		// Chosen by name and arity only: one parameter when words follow the target, none
		// otherwise.
		MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == tm[1] && x.GetParameters().Length == (words.Length > 2 ? 1 : 0));
		if (m == null) throw new ArgumentException(tm[0] + " has no method " + tm[1]);
		// The remaining words join into one argument, so "tap X.Say hello world" passes "hello
		// world".
		object[] args = words.Length > 2 ? new[] { Parse(string.Join(" ", words.Skip(2)), m.GetParameters()[0].ParameterType) } : null;
		m.Invoke(target, args);
	}

	static void Set(string[] words)
	{
		string[] tf = Split(words[1]);
		string text = string.Join(" ", words.Skip(2));
		Type type = Class(tf[0]);
		// A static member of that class, of any visibility, is assigned directly from the text.
		MemberInfo member = type?.GetMember(tf[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault();
		if (member != null) { SetValue(member, null, text); return; }
		object owner = Instance(tf[0], tf[1]);
		object control = Get(owner, tf[1]);
		switch (control)
		{
			// Instance members can be set only through the control they hold, by its value or
			// text.
			case Slider s: s.value = float.Parse(text, CultureInfo.InvariantCulture); break;
			case Scrollbar s: s.value = float.Parse(text, CultureInfo.InvariantCulture); break;
			case InputField f: f.text = text; break;
			default: throw new ArgumentException(words[1] + " is not a Slider, Scrollbar or InputField");
		}
	}

	static string Show(string what)
	{
		// A word without a dot is read as an ES2 save key.
		if (!what.Contains('.')) return ES2.Exists(what) ? Format(ES2.Load<object>(what)) : "(no key)";
		string[] tf = Split(what);
		Type type = Class(tf[0]);
		MemberInfo member = type?.GetMember(tf[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault();
		if (member != null) return Format(GetValue(member, null));
		return Format(Get(Instance(tf[0], tf[1]), tf[1]));
	}

	static string Format(object v)
	{
		switch (v)
		{
			case null: return "null";
			// Unity's == reports destroyed objects as null, so they are caught before the typed
			// cases.
			case UnityEngine.Object o when o == null: return "null (destroyed)";
			case Text t: return t.text;
			case TMPro.TMP_Text t: return t.text;
			case Slider s: return Format(s.value);
			case Scrollbar s: return Format(s.value);
			case Image i: return Format(i.fillAmount);
			case InputField f: return f.text;
			case Button button: return Format(button.gameObject);
			case GameObject go:
				Button b = Engine.Components(go).OfType<Button>().FirstOrDefault();
				// For example "active, not interactable" for a shown but locked button.
				return (go.activeInHierarchy ? "active" : "inactive") + (b == null ? "" : b.interactable ? ", interactable" : ", not interactable");
			// Up to four decimals, for example 1/3 prints "0.3333" and 0.5 prints "0.5".
			case float f: return f.ToString("0.####", CultureInfo.InvariantCulture);
			// Lists and arrays are formatted element by element through this same method.
			case System.Collections.IList a: return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
			default: return Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}

	static string[] Split(string targetMember)
	{
		// The last dot splits, so "A.B.C" gives target "A.B" and name "C"; a missing or leading
		// dot is an error.
		int dot = targetMember.LastIndexOf('.');
		if (dot <= 0) throw new ArgumentException("expected TARGET.NAME, got " + targetMember);
		return new[] { targetMember.Substring(0, dot), targetMember.Substring(dot + 1) };
	}

	static object Get(object owner, string name)
	{
		// Unlike Instance's member check, this also finds non-public members.
		MemberInfo m = owner.GetType().GetMember(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault();
		if (m == null) throw new ArgumentException(owner.GetType().Name + " has no " + name);
		return GetValue(m, owner);
	}

	static object GetValue(MemberInfo m, object owner)
	{
		return m is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
	}

	static void SetValue(MemberInfo m, object owner, string text)
	{
		if (m is FieldInfo f) f.SetValue(owner, Parse(text, f.FieldType));
		else ((PropertyInfo)m).SetValue(owner, Parse(text, ((PropertyInfo)m).PropertyType));
	}

	static object Parse(string text, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, text);
		// Invariant culture makes "1.5" parse the same whatever the machine's locale.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
