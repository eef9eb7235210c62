// Stand-in for the Unity player loop: the one class with calls that only the stand-in has. It
// registers scene builders, runs frames (Start, trigger contacts, Update, coroutines, LateUpdate,
// pending destroys, scene loads), delivers world taps and trigger contacts, and resets for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class SceneData
		{
			internal string name;
			internal bool awake;
		}

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<GameObject> objects = new List<GameObject>();
		static List<Object> toDestroy = new List<Object>();
		static readonly List<(string name, AsyncOperation op, bool load)> additive = new List<(string, AsyncOperation, bool)>();
		static readonly List<SceneData> scenes = new List<SceneData>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<(GameObject trigger, GameObject by), int> contacts = new Dictionary<(GameObject, GameObject), int>();
		static readonly HashSet<(MonoBehaviour, string)> leftEmpty = new HashSet<(MonoBehaviour, string)>();
		static SceneData mainScene, building;
		internal static int loadedLevel = -1;
		internal static int? pendingLevel;
		internal static bool quit, tapped;
		internal static GameObject tapTarget;

		/// <summary>Where the stand-in prints (Application.OpenURL, missing builders).</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>Called after scene N has been built and woken (or found to have no builder).</summary>
		public static Action<int> SceneLoaded;
		/// <summary>Exceptions the game's scripts threw, as Unity logs them and goes on.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested { get { return quit; } }

		public static void RegisterScene(int index, Action builder) { builders[index.ToString()] = builder; }
		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		/// <summary>Forgets every object and all engine state (builders stay); for tests.</summary>
		public static void Reset()
		{
			objects = new List<GameObject>();
			toDestroy = new List<Object>();
			additive.Clear(); scenes.Clear(); contacts.Clear(); Errors.Clear();
			mainScene = building = null;
			loadedLevel = -1; pendingLevel = null;
			quit = tapped = false; tapTarget = null;
			Time.timeScale = 1f; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.realtime = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			ES2.Reopen();
		}

		/// <summary>Loads scene N at once, as the player does at start.</summary>
		public static void LoadLevelNow(int index) { pendingLevel = index; ProcessLoads(); }

		/// <summary>Makes a prefab asset: outside every scene, never updated, never found.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, null); }

		/// <summary>Leaves that reference of a script empty when its scene wakes, as the scene file does.</summary>
		public static void LeaveEmpty(MonoBehaviour mb, string field) { leftEmpty.Add((mb, field)); }
		internal static bool LeftEmpty(MonoBehaviour mb, string field) { return leftEmpty.Contains((mb, field)); }

		/// <summary>The player's car (or the collider on object by) enters (or, with inside false, leaves) the trigger on that object.</summary>
		public static void Contact(GameObject trigger, bool inside, GameObject by = null)
		{
			by = by ?? GameObject.FindGameObjectWithTag("Player");
			if (by == null) { Print("error: no player in the scene"); return; }
			if (inside) { if (!contacts.ContainsKey((trigger, by))) contacts[(trigger, by)] = 0; }
			else if (contacts.Remove((trigger, by)) && trigger.live && trigger.activeInHierarchy && !Disabled(trigger) && !Disabled(by)) SendTrigger(trigger, "OnTriggerExit", by);
		}

		/// <summary>Taps the world for the next frame: the pointer is over that object (or nothing).</summary>
		public static void Tap(GameObject target) { tapped = true; tapTarget = target; }

		/// <summary>Every live scene object, active or not, in creation order.</summary>
		public static IEnumerable<GameObject> AllLive()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.live) yield return go;
		}

		/// <summary>The components on that object, its Transform first.</summary>
		public static Component[] Components(GameObject go) { return go.components.ToArray(); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.live && go.activeInHierarchy) yield return go;
		}

		internal static SceneData NewObjectScene() { return building ?? mainScene; }
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static bool IsStandIn(Type t) { return t.Assembly == typeof(Engine).Assembly; }

		/// <summary>Runs one frame of 1/60 s (longer when Application.targetFrameRate caps it lower); a
		/// player's input, if any, comes after the Start calls, as the UI's events do.</summary>
		public static void Frame(Action input = null)
		{
			// Every frame lasts exactly 1/rate seconds of real time and timeScale/rate seconds of
			// game time. For example, at 60 and timeScale 0.5, deltaTime is 1/120 s. Unity
			// measures each frame's length, which varies from frame to frame.
			float rate = Application.targetFrameRate > 0 && Application.targetFrameRate < 60 ? Application.targetFrameRate : 60f;
			Time.frameCount++;
			Time.realtime += 1f / rate;
			Time.deltaTime = Time.timeScale / rate;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.go.activeInHierarchy && mb.enabledFlag && !mb.destroyed)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			input?.Invoke();
			foreach (var (trigger, by) in new List<(GameObject, GameObject)>(contacts.Keys))
			{
				if (!trigger.live || !trigger.activeInHierarchy || !by.live || !by.activeInHierarchy) { contacts.Remove((trigger, by)); continue; } // a collider gone has left, with no OnTriggerExit, as in Unity
				if (Disabled(trigger) || Disabled(by)) { contacts[(trigger, by)] = 0; continue; } // a disabled collider gets no trigger message; enabled again, it enters anew
				SendTrigger(trigger, contacts[(trigger, by)]++ == 0 ? "OnTriggerEnter" : "OnTriggerStay", by);
			}
			// FixedUpdate is never sent and no physics step runs, unlike in Unity, which calls
			// FixedUpdate on its own fixed timestep. The trigger messages above come only from
			// Contact, not from colliders overlapping.
			foreach (MonoBehaviour mb in Running()) Send(mb, "Update");
			foreach (MonoBehaviour mb in Running()) StepCoroutines(mb);
			foreach (MonoBehaviour mb in Running()) Send(mb, "LateUpdate");
			// OnGUI is sent once per frame here. Unity can send it several times a frame, once for
			// each GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in Running()) Send(mb, "OnGUI");
			tapped = false; tapTarget = null;
			ProcessDestroys();
			ProcessLoads();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.live && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.awoken) list.Add(mb);
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && mb.go.activeInHierarchy && (mb.enabledFlag || mb.coroutines.Count > 0)) yield return mb;
		}

		static bool Disabled(GameObject go)
		{
			Collider collider = go.GetComponent<Collider>();
			return collider != null && !collider.enabled;
		}

		static void SendTrigger(GameObject trigger, string message, GameObject by)
		{
			// If the other object has no Collider, a BoxCollider is added to it so the message has
			// an argument. Unity adds no component and reports contacts only between existing
			// colliders.
			Collider other = by.GetComponent<Collider>() ?? (Collider)by.AddComponent(typeof(BoxCollider));
			foreach (Component c in trigger.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, message, other);
		}

		internal static void Fault(string where, Exception e)
		{
			string line = "exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0]?.Trim();
			Errors.Add(line);
			Print(line);
		}

		internal static MethodInfo FindMessage(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name) { m = candidate; break; }
			messages[(type, name)] = m;
			return m;
		}

		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			if (message == "Update" || message == "LateUpdate" || message == "OnGUI")
				if (!mb.enabledFlag || !mb.started) return;
			MethodInfo m = FindMessage(mb.GetType(), message);
			if (m == null) return;
			object result;
			try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Fault(mb.GetType().Name + "." + message, e.InnerException); return; }
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
		}

		// Awake once, when first active in the hierarchy; then OnEnable when enabled.
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy) Signal(mb, true);
			// Nothing is drawn: an enabled renderer that wakes is taken as seen by the camera.
			foreach (Component c in mb.go.components.ToArray())
				if (c is Renderer r && r.enabled && !mb.destroyed && mb.go.activeInHierarchy) { Send(mb, "OnBecameVisible"); break; }
		}

		// OnEnable and OnDisable alternate, as in Unity, also when an OnEnable or OnDisable
		// changes the activity of objects the outer change is still going through.
		internal static void Signal(MonoBehaviour mb, bool enable)
		{
			if (mb.enabledSent == enable) return;
			mb.enabledSent = enable;
			Send(mb, enable ? "OnEnable" : "OnDisable");
		}

		internal static List<MonoBehaviour> ActiveBehaviours(GameObject root)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Collect(root, list, true);
			return list;
		}

		static void Collect(GameObject go, List<MonoBehaviour> list, bool onlyActive)
		{
			if (onlyActive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.go, list, onlyActive);
		}

		internal static void ActivityChanged(GameObject root, List<MonoBehaviour> before)
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			Collect(root, all, false);
			foreach (MonoBehaviour mb in all)
			{
				bool was = before.Contains(mb), now = mb.go.activeInHierarchy;
				if (!was && now) Wake(mb);
				else if (was && !now)
				{
					if (mb.enabledFlag && mb.awoken) Signal(mb, false);
					foreach (Coroutine c in mb.coroutines) c.done = true;
					mb.coroutines.Clear();
				}
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, root = routine };
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void StepCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in mb.coroutines.ToArray())
			{
				if (co.done || !Ready(co)) continue;
				Advance(co);
			}
			mb.coroutines.RemoveAll(c => c.done);
		}

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount < co.frame) return false;
			switch (co.waitFor)
			{
				case WaitForSeconds _: return Time.time >= co.until;
				case WaitForSecondsRealtime _: return Time.realtime >= co.until - 1e-4f;
				case AsyncOperation op: return op.isDone;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fault(co.owner.GetType().Name + " coroutine", e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				co.waitFor = y;
				co.frame = Time.frameCount + 1;
				if (y is WaitForSeconds ws) co.until = Time.time + ws.seconds - 1e-4f;
				else if (y is WaitForSecondsRealtime wr) co.until = Time.realtime + wr.seconds;
				else if (y is IEnumerator nested) { co.stack.Push(nested); co.waitFor = null; continue; }
				return;
			}
		}

		// ---------------------------------------------------------------- destroy and instantiate

		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		/// <summary>
		/// Destroyed scripts get OnDisable here but never OnDestroy, which Unity sends to each
		/// awoken script as it is destroyed.
		/// </summary>
		static void ProcessDestroys()
		{
			while (toDestroy.Count > 0)
			{
				List<Object> batch = toDestroy;
				toDestroy = new List<Object>();
				foreach (Object obj in batch)
				{
					if (obj.destroyed) continue;
					if (obj is GameObject go) DestroyNow(go);
					else if (obj is Component c)
					{
						if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag && c.go.live && c.go.activeInHierarchy) Signal(mb, false);
						c.destroyed = true;
						c.go.components.Remove(c);
					}
					else obj.destroyed = true;
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			Collect(go, all, false);
			if (go.live)
				foreach (MonoBehaviour mb in all)
					if (mb.awoken && mb.enabledFlag && mb.go.activeInHierarchy && !mb.destroyed) Signal(mb, false);
			if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
			go.transform.parent_ = null;
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) mb.coroutines.Clear();
			}
			foreach (Transform child in go.transform.children) MarkDestroyed(child.go);
			objects.Remove(go);
		}

		internal static T Instantiate<T>(T original, bool place, Vector3 position, Quaternion rotation) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (!(original is GameObject) && !(original is Component))
			{
				Object asset = original.RawCopy();
				return (T)asset;
			}
			GameObject source = original is GameObject g ? g : ((Component)(Object)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component c && !(c is Transform)) Repoint(c, map);
			if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
			else { copy.transform.localPosition = source.transform.localPosition; copy.transform.localRotation = source.transform.localRotation; }
			if (copy.live && copy.activeInHierarchy)
				foreach (MonoBehaviour mb in ActiveBehaviours(copy)) Wake(mb);
			return (T)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, parent == null ? NewObjectScene() : null);
			map[source] = copy;
			copy.tag = source.tag; copy.layer = source.layer; copy.activeSelf = source.activeSelf; copy.blank = source.blank;
			if (parent != null) { copy.transform.parent_ = parent; parent.children.Add(copy.transform); }
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)c.RawCopy();
				cc.go = copy;
				if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.enabledSent = false; mb.coroutines = new List<Coroutine>(); }
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CopyHierarchy(child.go, copy.transform, map);
			return copy;
		}

		// References into the copied hierarchy point at the copies; arrays and lists are copied.
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array arr)
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType)
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
						f.SetValue(c, copy);
					}
				}
		}

		// ---------------------------------------------------------------- scenes

		internal static AsyncOperation LoadAdditive(string name)
		{
			AsyncOperation op = new AsyncOperation();
			additive.Add((name, op, true));
			return op;
		}

		internal static AsyncOperation Unload(string name)
		{
			AsyncOperation op = new AsyncOperation();
			additive.Add((name, op, false));
			return op;
		}

		static void ProcessLoads()
		{
			if (pendingLevel.HasValue)
			{
				int index = pendingLevel.Value;
				pendingLevel = null;
				additive.Clear(); contacts.Clear();
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent_ == null) DestroyNow(go);
				objects = new List<GameObject>();
				scenes.Clear();
				loadedLevel = index;
				mainScene = null;
				Build(index.ToString(), true);
				SceneLoaded?.Invoke(index);
			}
			foreach (var (name, op, load) in additive.ToArray())
			{
				additive.RemoveAt(0);
				if (load) Build(name, false);
				else
					foreach (SceneData s in scenes.ToArray())
						if (s.name == name)
						{
							foreach (GameObject go in objects.ToArray())
								if (go.ownScene == s && go.transform.parent_ == null && !go.destroyed) DestroyNow(go);
							scenes.Remove(s);
						}
				op.done = true;
			}
		}

		static SceneData Build(string name, bool main)
		{
			if (!builders.TryGetValue(name, out Action builder))
			{
				Print("error: scene " + name + " has no builder");
				return null;
			}
			SceneData scene = new SceneData { name = name };
			scenes.Add(scene);
			int first = objects.Count;
			building = scene;
			try
			{
				builder();
				foreach (GameObject go in objects.GetRange(first, objects.Count - first))
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !IsStandIn(mb.GetType())) Placeholders.Fill(mb);
			}
			finally { building = null; leftEmpty.Clear(); }
			List<GameObject> made = objects.GetRange(first, objects.Count - first);
			scene.awake = true;
			if (main) mainScene = scene;
			foreach (GameObject go in made)
				if (go.live && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.awoken && go.activeInHierarchy) Wake(mb);
			return scene;
		}
	}
}
