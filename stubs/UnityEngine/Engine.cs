// Stand-in for the Unity engine, not Unity itself: the build's scene list, the frame loop with the
// lifecycle calls, Invoke, coroutines, asynchronous loads and input, which the example host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The player loop: the host registers scenes, reports input and runs frames.</summary>
	public static class Engine
	{
		public const float FrameLength = 0.05f;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int loadedLevel, pending = -1;
		internal static bool escape;
		static bool building, touchNext, escapeNext;

		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>Adds a scene to the build; its index is the order of registration.</summary>
		public static void Register(string name, Action build) => scenes.Add((name, build));

		/// <summary>A fresh run: no objects, scenes, timers or stored prefs.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToList())
				go.Kill();
			scenes.Clear();
			invokes.Clear();
			routines.Clear();
			loads.Clear();
			PlayerPrefs.DeleteAll();
			pending = -1;
			Time.time = 0;
			Time.timeScale = 1;
		}

		internal static int IndexOf(string name)
		{
			int index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Debug.LogError("Scene '" + name + "' is not in the build");
			return index;
		}

		internal static void LoadScene(int index)
		{
			if (index >= 0)
				pending = index;
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			var op = new AsyncOperation { scene = IndexOf(name) };
			loads.Add(op);
			return op;
		}

		static void Load(int index)
		{
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				go.Kill();
			loadedLevel = index;
			building = true;
			scenes[index].build();
			building = false;
			foreach (var go in objects.Where(o => o.transform.parent == null).ToList())
				if (go.activeInHierarchy)
					Awaken(go);
		}

		/// <summary>Awake, once, for the components of an object that has become active, and its children.</summary>
		internal static void Awaken(GameObject go)
		{
			if (building || !go)
				return;
			foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				Call(b, "Awake");
			}
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild(i).gameObject.activeInHierarchy)
					Awaken(go.transform.GetChild(i).gameObject);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine));
		}

		/// <summary>One frame: a pending load, Start where due, Update, then Invoke, coroutines and loads.</summary>
		public static void Frame()
		{
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Load(index);
			}
			Input.touchCount = touchNext ? 1 : 0;
			escape = escapeNext;
			touchNext = escapeNext = false;
			Time.unscaledDeltaTime = FrameLength;
			Time.deltaTime = FrameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToList();
			foreach (var b in live)
				if (!b.started && b && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in live)
				if (b.started && b && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(due);
				if (due.owner)
					Call(due.owner, due.method);
			}
			foreach (var r in routines.ToList()) {
				if (r.owner && r.routine.Current is AsyncOperation op && !op.isDone)
					continue;
				if (!r.owner || !r.routine.MoveNext())
					routines.Remove(r);
			}
			foreach (var op in loads.ToList()) {
				if (op.progress >= 0.9f && op.allowSceneActivation) {
					loads.Remove(op);
					op.progress = 1;
					op.isDone = true;
					LoadScene(op.scene);
				}
				else
					op.progress = Math.Min(0.9f, op.progress + 0.1f);
			}
		}

		/// <summary>Runs frames for this many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameLength); n > 0; n--)
				Frame();
		}

		/// <summary>A touch on the screen, seen in the next frame.</summary>
		public static void Touch() => touchNext = true;

		/// <summary>The Escape key, down in the next frame.</summary>
		public static void Escape() => escapeNext = true;

		/// <summary>Clicks a button; a hidden or non-interactable one ignores it. A click is a touch too.</summary>
		public static void Press(UI.Button button)
		{
			if (button.gameObject.activeInHierarchy && button.interactable) {
				touchNext = true;
				button.onClick?.Invoke();
			}
		}

		/// <summary>The other object enters the target's trigger.</summary>
		public static void Trigger(GameObject target, GameObject other) => Send(target, "OnTriggerEnter", other.GetComponent<Collider>());

		/// <summary>The other object hits the target.</summary>
		public static void Collide(GameObject target, GameObject other) => Send(target, "OnCollisionEnter", new Collision { gameObject = other });

		static void Send(GameObject target, string method, object arg)
		{
			if (target.activeInHierarchy)
				foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
					Call(b, method, arg);
		}

		/// <summary>The live object of that name, whatever its case; an active one first.</summary>
		public static GameObject Find(string name) =>
			objects.Where(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase)).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

		/// <summary>Calls a script's method by name, private ones too; an exception is logged, as Unity does.</summary>
		internal static void Call(Component target, string method, object arg = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}
	}
}
