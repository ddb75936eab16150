// Stand-in for the Unity player loop: the host's one entry that runs a frame (Start, Update,
// coroutines, Invoke, tweens, HTTP callbacks, Destroy and scene loads at the end of the frame),
// and the registry of the scene builders and prefabs that the host gives in place of scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Stubs
{
	public static class Engine
	{
		private sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
			public int frame;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<Object> toDestroy = new List<Object>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static string pendingScene;
		private static bool building;
		internal static int frameCount;

		public static string SceneName { get; private set; } = string.Empty;
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		/// <summary>Takes an object out of the scene and serves it from Resources.Load(path).</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			foreach (GameObject go in Tree(prefab)) { objects.Remove(go); go.isPrefab = true; }
			Resources.prefabs[path] = prefab;
		}

		/// <summary>Clears every object, coroutine, tween and pref (a new app start).</summary>
		public static void Reset()
		{
			DestroyAll();
			toDestroy.Clear();
			pendingScene = null;
			QuitRequested = false;
			PlayerPrefs.prefs.Clear();
			DG.Tweening.DOTween.tweens.Clear();
		}

		public static void LoadScene(string name)
		{
			DestroyAll();
			SceneName = name;
			building = true;
			try
			{
				if (builders.TryGetValue(name, out Action builder)) { builder(); }
				else { Debug.Log("Scene " + name + " has no builder: it loads empty."); }
			}
			finally { building = false; }
			foreach (GameObject go in objects.ToList()) { AwakeTree(go); }
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Frame(float dt)
		{
			frameCount++;
			Time.deltaTime = dt;
			Time.time += dt;
			BestHTTP.HTTPManager.Dispatch();
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour mb in live.Where(b => !b.started && Runs(b)))
			{
				mb.started = true;
				Call(mb, "Start");
			}
			foreach (MonoBehaviour mb in live.Where(Runs)) { Call(mb, "Update"); }
			Resume(false);
			DG.Tweening.DOTween.Step(dt);
			Resume(true);
			foreach (Object o in toDestroy.ToList()) { DestroyNow(o); }
			toDestroy.Clear();
			Input.pressed.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		private static void DestroyAll()
		{
			foreach (GameObject go in objects) { go.destroyed = true; }
			objects.Clear();
			routines.Clear();
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> Objects() { return objects.ToList(); }

		/// <summary>An object of the scene by name or path, active or not.</summary>
		public static GameObject FindAny(string path) { return objects.FirstOrDefault(go => go.PathMatches(path)); }

		internal static void DestroyAtEndOfFrame(Object obj) { toDestroy.Add(obj); }

		internal static void AwakeTree(GameObject root)
		{
			if (building || root.isPrefab) { return; }
			foreach (GameObject go in Tree(root).Where(g => g.activeInHierarchy))
			{
				foreach (Component c in go.components.ToList()) { AwakeComponent(c); }
			}
		}

		internal static void AwakeComponent(Component c)
		{
			if (building || c.awoken || c.gameObject.isPrefab) { return; }
			c.awoken = true;
			if (c is MonoBehaviour mb) { Call(mb, "Awake"); }
		}

		/// <summary>
		/// Unity refuses to start a coroutine on an inactive object. This stub starts it and runs
		/// it to its first yield, and the next Resume drops it. The Coroutine returned is a new
		/// object unrelated to the routine.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		/// <summary>Runs the call; an exception is logged and ends only this call.</summary>
		internal static object Guard(Func<object> call, string where)
		{
			try { return call(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
				Debug.LogError("Exception in " + where + ": " + inner);
				return null;
			}
		}

		private static bool Runs(MonoBehaviour mb) { return mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy; }

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		private static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m == null) { return; }
			object result = Guard(() => m.Invoke(mb, null), mb.GetType().Name + "." + method);
			if (result is IEnumerator routine) { StartCoroutine(mb, routine); }
		}

		private static void Step(Routine r)
		{
			bool more = (bool)(Guard(() => r.body.MoveNext(), r.owner.GetType().Name + " coroutine") ?? false);
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frameCount;
			if (r.wait is WaitForSeconds w) { r.until = Time.time + w.seconds; }
		}

		private static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r)) { continue; }
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				bool ready;
				// Any yielded value other than these three waits, including a Coroutine from
				// StartCoroutine, resumes on the next frame. Unity instead waits for a yielded
				// coroutine to finish.
				if (r.wait is WaitForEndOfFrame) { ready = endOfFrame; }
				else if (endOfFrame) { ready = false; }
				else if (r.wait is WaitForSeconds) { ready = Time.time >= r.until - 1e-5f; }
				else if (r.wait is WWW www) { ready = www.isDone; }
				else { ready = r.frame < frameCount; }
				if (ready) { Step(r); }
			}
		}

		/// <summary>The scripts destroy only GameObjects: the object, its children and their components.</summary>
		private static void DestroyNow(Object o)
		{
			// Only GameObjects can be destroyed here, and a component makes this cast throw. Unity
			// would remove just that component.
			GameObject go = (GameObject)o;
			foreach (GameObject g in Tree(go))
			{
				g.destroyed = true;
				foreach (Component c in g.components) { c.destroyed = true; }
				objects.Remove(g);
			}
			go.transform.parent = null;
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
			{
				foreach (GameObject g in Tree(child.gameObject)) { yield return g; }
			}
		}
	}
}
