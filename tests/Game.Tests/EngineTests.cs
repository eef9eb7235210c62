/*
 * Checks the engine's own rules with a Probe component that logs its lifecycle calls into a static
 * list: the order of Awake, OnEnable, Start, Update and OnDisable, coroutine waits under a time
 * scale, deferred Destroy, Instantiate's remapping of references, blanks for null scene fields,
 * and scene reloads. Load resets the engine, clears the log and builds a throwaway scene 90 from
 * the given builder, so each test starts from an empty world.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Probe : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives scene loads; Load clears it before each test.
	/// </summary>
	public static List<string> Log = new List<string>();
	/// <summary>
	/// Set to 7 by the reload test to show that statics survive LoadLevel.
	/// </summary>
	public static int Kept;
	public string id;
	public GameObject target;
	public Text label;
	public AudioClip clip;
	public GameObject[] many;
	public Probe other;
	public bool done;

	void Awake() { Log.Add(id + " Awake"); }
	void OnEnable() { Log.Add(id + " OnEnable"); }
	void Start() { Log.Add(id + " Start"); }
	/// <summary>
	/// Logs only the first Update, so the number of frames run does not grow the log.
	/// </summary>
	void Update() { if (!Log.Contains(id + " Update")) Log.Add(id + " Update"); }
	void OnDisable() { Log.Add(id + " OnDisable"); }

	public IEnumerator Wait(object wait)
	{
		// Logged before the first yield, so it appears as soon as StartCoroutine is called; done
		// is set only once the wait resumes.
		Log.Add(id + " waiting");
		yield return wait;
		done = true;
	}
}

[Collection("engine")]
public class EngineTests
{
	static void Load(Action builder)
	{
		Engine.Reset();
		Probe.Log.Clear();
		Engine.RegisterScene(90, builder);
		Engine.LoadLevelNow(90);
	}

	static Probe Make(string id, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(id);
		if (parent != null) go.transform.SetParent(parent.transform);
		// Deactivated before AddComponent, so an inactive probe does not Awake until its object is
		// activated.
		go.SetActive(active);
		Probe p = go.AddComponent<Probe>();
		p.id = id;
		return p;
	}

	[Fact]
	public void AwakeOnEnableStartRunInOrderAndInactiveObjectsWakeWhenActivated()
	{
		Probe a = null, b = null;
		Load(() => { a = Make("a"); b = Make("b", active: false); });
		// Awake and OnEnable run while the scene is built; Start and the first Update wait for the
		// first frame.
		Assert.Equal(new[] { "a Awake", "a OnEnable" }, Probe.Log);
		Engine.Frame();
		Assert.Equal(new[] { "a Awake", "a OnEnable", "a Start", "a Update" }, Probe.Log);
		Probe.Log.Clear();
		b.gameObject.SetActive(true);
		Assert.Equal(new[] { "b Awake", "b OnEnable" }, Probe.Log);
		a.enabled = false;
		a.enabled = true;
		Engine.Frame();
		// Activation wakes b at once, toggling enabled on a gives OnDisable then OnEnable at once,
		// and on the next frame the newcomer's Start comes before any Update.
		Assert.Equal(new[] { "b Awake", "b OnEnable", "a OnDisable", "a OnEnable", "b Start", "a Update", "b Update" }, Probe.Log);
		b.gameObject.SetActive(false);
		Assert.Equal("b OnDisable", Probe.Log[^1]);
	}

	[Fact]
	public void ScaledWaitsStopWithTimeScaleRealtimeWaitsDoNotAndDeactivationStopsCoroutines()
	{
		Probe a = null, b = null;
		Load(() => { a = Make("a"); b = Make("b"); });
		Time.timeScale = 0;
		a.StartCoroutine(a.Wait(new WaitForSeconds(1)));
		b.StartCoroutine(b.Wait(new WaitForSecondsRealtime(1)));
		Assert.Equal("b waiting", Probe.Log[^1]);
		// With time scale 0 the scaled wait stalls, while the realtime second ends on frame 60, so
		// each frame counts for 1/60 s of real time.
		for (int i = 0; i < 59; i++) Engine.Frame();
		Assert.False(b.done);
		Engine.Frame();
		Assert.True(b.done);
		Assert.False(a.done);
		Time.timeScale = 1;
		// Back at scale 1, 61 frames pass the scaled second.
		for (int i = 0; i < 61; i++) Engine.Frame();
		Assert.True(a.done);

		a.done = false;
		a.StartCoroutine(a.Wait(null));
		a.gameObject.SetActive(false);
		a.gameObject.SetActive(true);
		Engine.Frame();
		// Turning the object off and on again drops the running coroutine, so even a null yield
		// never resumes.
		Assert.False(a.done);
	}

	[Fact]
	public void DestroyTakesEffectAtTheEndOfTheFrameChildrenToo()
	{
		Probe parent = null, child = null;
		Load(() => { parent = Make("parent"); child = Make("child", parent.gameObject); });
		UnityEngine.Object.Destroy(parent.gameObject);
		// Destroy leaves the object alive until the frame ends; the child then goes with it, gets
		// OnDisable and is no longer found by name.
		Assert.True(parent.gameObject != null);
		Engine.Frame();
		Assert.True(parent.gameObject == null);
		Assert.True(child == null);
		// Once destroyed, child compares equal to null and converts to false.
		Assert.False(child);
		Assert.Contains("child OnDisable", Probe.Log);
		Assert.Null(GameObject.Find("child"));
	}

	[Fact]
	public void InstantiateCopiesTheHierarchyAndPointsInnerReferencesAtTheCopies()
	{
		Probe outside = null, inner = null;
		GameObject prefab = null;
		Load(() =>
		{
			outside = Make("outside");
			prefab = Engine.Prefab("P");
			inner = Make("inner", prefab);
			inner.target = prefab;
			inner.other = outside;
			inner.many = new[] { inner.gameObject, outside.gameObject };
		});
		// Objects under a prefab are not found by name.
		Assert.Null(GameObject.Find("inner"));
		Probe.Log.Clear();
		GameObject copy = UnityEngine.Object.Instantiate(prefab, new Vector3(1, 2, 3), Quaternion.Euler(0, 0, 0));
		Assert.Equal("P(Clone)", copy.name);
		// The copy's components wake during Instantiate itself, with Start on the next frame.
		Assert.Equal(new[] { "inner Awake", "inner OnEnable" }, Probe.Log);
		Probe copied = copy.transform.GetChild(0).GetComponent<Probe>();
		Assert.NotSame(inner, copied);
		// References into the prefab's own hierarchy point at the copy, references outside it are
		// kept, and array elements are remapped the same way while the prefab's own array stays as
		// it was.
		Assert.Same(copy, copied.target);
		Assert.Same(outside, copied.other);
		Assert.Same(copied.gameObject, copied.many[0]);
		Assert.Same(inner.gameObject, inner.many[0]);
		Assert.Equal(new Vector3(1, 2, 3), copied.transform.position);
		Assert.Same(copied.gameObject, GameObject.Find("inner"));
		Engine.Frame();
		Assert.Contains("inner Start", Probe.Log);
	}

	[Fact]
	public void NullSceneReferencesGetBlanksButNeverGameClasses()
	{
		Probe a = null;
		GameObject prefab = null;
		Load(() => { a = Make("a"); prefab = Engine.Prefab("P"); Make("p", prefab); });
		// Placeholders.Fill gives the null public fields blanks: a GameObject named after its
		// field, a Text, an AudioClip and a 16-element array, while other, a game class, stays
		// null.
		Assert.Equal("target", a.target.name);
		Assert.True(a.target.activeInHierarchy);
		Assert.NotNull(a.label);
		Assert.NotNull(a.clip);
		Assert.Equal(16, a.many.Length);
		Assert.Null(a.other);
		// The blank target carries an AudioSource yet no Probe, and the probe's own object gains
		// no AudioSource.
		Assert.NotNull(a.target.GetComponent<AudioSource>());
		Assert.Null(a.target.GetComponent<Probe>());
		Assert.Null(a.gameObject.GetComponent<AudioSource>());
		Probe p = prefab.transform.GetChild(0).GetComponent<Probe>();
		GameObject c1 = UnityEngine.Object.Instantiate(prefab), c2 = UnityEngine.Object.Instantiate(prefab);
		// Blanks made for a script inside a prefab are parented inside it, so each instance copies
		// its own target.
		Assert.NotSame(c1.transform.GetChild(0).GetComponent<Probe>().target, c2.transform.GetChild(0).GetComponent<Probe>().target);
	}

	[Fact]
	public void LoadingASceneDestroysItsObjectsAndKeepsStatics()
	{
		Probe a = null;
		Load(() => { a = Make("a"); });
		Probe first = a;
		Probe.Kept = 7;
		Application.LoadLevel(90);
		// loadedLevel reads 90 as soon as LoadLevel returns; the old probe is checked only after
		// the next frame.
		Assert.Equal(-1 + 91, Application.loadedLevel);
		Engine.Frame();
		Assert.True(first == null);
		Assert.NotSame(first, a);
		Assert.Equal(7, Probe.Kept);
		// Exactly one untagged object is named a, so the old one does not linger beside the
		// rebuilt one.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "a");
	}
}
