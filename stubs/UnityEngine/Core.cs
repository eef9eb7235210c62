// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour with Unity's lifetime rules (destroyed objects compare equal to null, Awake/OnEnable/
// Start/OnDisable as activity changes). The frame loop and scenes are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Runs game scripts without a device by mirroring Unity's object model. Most members behave as
	/// in Unity, while pointer input, raycasts and platform queries answer from the Engine's
	/// simulated tap or from fixed values.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public string name
		{
			get { return this is Component c && (object)c.go != null ? c.go.name : objectName; }
			set { if (this is Component c && (object)c.go != null) c.go.name = value; else objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal Object RawCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Engine.Instantiate(original, false, default(Vector3), default(Quaternion));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.LiveObjects())
				foreach (Component c in go.components)
					if (c is T t && !c.destroyed) return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool blank;
		internal Engine.SceneData ownScene;
		Transform tf;
		string tagName = "Untagged";

		public GameObject(string name) : this(name, Engine.NewObjectScene()) { }

		internal GameObject(string name, Engine.SceneData scene)
		{
			this.name = name;
			ownScene = scene;
			tf = new Transform();
			tf.go = this;
			components.Add(tf);
			Engine.Register(this);
		}

		public Transform transform { get { return tf; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return tagName; } set { tagName = value; } }
		public int layer { get; set; }

		internal Engine.SceneData scene { get { return tf.parent == null ? ownScene : tf.parent.go.scene; } }
		internal bool live { get { return !destroyed && scene != null && scene.awake; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (tf.parent == null || tf.parent.go.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			if (!live) { activeSelf = value; return; }
			List<MonoBehaviour> before = Engine.ActiveBehaviours(this);
			activeSelf = value;
			Engine.ActivityChanged(this, before);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			if (blank && Engine.IsStandIn(typeof(T)) && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
				return (T)(object)AddComponent(typeof(T));
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			foreach (Transform child in tf.children)
			{
				T found = child.go.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = tf; t != null; t = t.parent)
				foreach (Component c in t.go.components)
					if (c is T found && !c.destroyed) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb && live && activeInHierarchy) Engine.Wake(mb);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.LiveObjects())
				if (go.name == name) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public bool CompareTag(string tag) { return go.tag == tag; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Transform : Component
	{
		internal Transform parent_;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = new Quaternion(0, 0, 0, 1);
		Vector3 localScl = new Vector3(1, 1, 1);

		public Transform parent { get { return parent_; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position
		{
			get { return parent_ == null ? localPos : parent_.TransformPoint(localPos); }
			set { localPos = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent_ == null ? localRot : parent_.rotation * localRot; }
			set { localRot = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = parent_ == null ? new Vector3(1, 1, 1) : parent_.lossyScale;
				return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
			return parent_ == null ? local : parent_.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parent_ == null ? p : parent_.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (local - localPos);
			return new Vector3(v.x / localScl.x, v.y / localScl.y, v.z / localScl.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public void Translate(Vector3 t) { position = position + TransformDirection(t); }
		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }

		public void Rotate(float x, float y, float z, Space space)
		{
			Quaternion r = Quaternion.Euler(x, y, z);
			if (space == Space.Self) localRot = localRot * r;
			else rotation = r * rotation;
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			List<MonoBehaviour> before = go.live ? Engine.ActiveBehaviours(go) : null;
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = p;
			if (p != null) p.children.Add(this);
			else if (go.ownScene == null) go.ownScene = Engine.NewObjectScene();
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (before != null && go.live) Engine.ActivityChanged(go, before);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour mb && mb.awoken && go.live && go.activeInHierarchy)
					Engine.Signal(mb, value);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator root;
		internal object waitFor;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledSent;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Engine.FindMessage(GetType(), methodName);
			return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines)
				if (c.root == routine) c.done = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal bool done;
		public bool isDone { get { return done; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	// Every frame lasts 1/60 s of real time (1/targetFrameRate when that caps it lower); deltaTime is
	// that times timeScale.
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		internal static float realtime;
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; } = "save";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Always false in this stub, whereas Unity reports true when running on a mobile platform.
		/// </summary>
		public static bool isMobilePlatform { get { return false; } }
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// This stub only prints the address, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open url: " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Input
	{
		/// <summary>
		/// Unity reports the real pointer position; this stub gives the screen centre while a tap
		/// is pending and the origin otherwise.
		/// </summary>
		public static Vector3 mousePosition { get { return Engine.tapped ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : default(Vector3); } }
		/// <summary>
		/// Only button 0 can report a release, and only when a tap is pending, whereas Unity reads
		/// the real buttons.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.tapped; }
		/// <summary>
		/// Always false in this stub, whereas Unity reports whether the key was released this
		/// frame.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
					if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		/// <summary>
		/// The position argument is ignored. Every ray starts at the camera and points along its
		/// forward axis, unlike Unity, which aims the ray through the given screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	// A tap on the world (Engine.Tap) is what a ray through the pointer hits.
	public static class Physics
	{
		/// <summary>
		/// The ray is ignored. The hit is the tapped object's enabled collider, so, unlike Unity,
		/// distance, direction and any objects in between play no part.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			GameObject target = Engine.tapTarget;
			if (!Engine.tapped || target == null || !target.activeInHierarchy) return false;
			Collider c = target.GetComponent<Collider>();
			if (c == null || !c.enabled) return false;
			hit.collider = c;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.LoadAdditive(sceneName); }
		public static AsyncOperation UnloadSceneAsync(string sceneName) { return Engine.Unload(sceneName); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		static EventSystem instance = new EventSystem();
		public static EventSystem current { get { return instance; } }
		// A tap on the world is never over the UI; UI presses come in as button calls.
		public bool IsPointerOverGameObject() { return false; }
	}
}
