// Stand-in for the Unity engine (not the engine itself): the player loop, driven by the host.
// A scene is laid out by the host; Awake runs when an object first becomes active and OnEnable each
// time it does; each frame runs Start, Update, due coroutines and Invoke calls, LateUpdate, OnGUI,
// then a pending LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string name;
			public double at;
			public int frame;
		}

		/// <summary>The scene's objects, in the order they were made.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Scene names in build order, and the host's layout of a scene by name.</summary>
		public static string[] levels;
		public static Action<string> layout;
		public static int loadedLevel;
		internal static string pending;
		static double time;
		static int frame;

		/// <summary>All objects go, the named scene is laid out, and its active objects wake; an unknown name changes nothing.</summary>
		public static void Load(string name) {
			if (!levels.Contains(name)) {
				Console.WriteLine("no scene " + name);
				return;
			}
			objects.Clear();
			routines.Clear();
			loadedLevel = Array.IndexOf(levels, name);
			layout(name);
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					Wake(g);
		}

		/// <summary>Runs one frame of dt seconds; true when it ended by loading a scene.</summary>
		public static bool Frame(float dt) {
			Time.deltaTime = dt;
			time += dt;
			frame++;
			Each("Start");
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && r.at <= time + 1e-6)
					Step(r);
			Each("LateUpdate");
			Each("OnGUI");
			if (pending == null) return false;
			string name = pending;
			pending = null;
			Load(name);
			return true;
		}

		/// <summary>Start goes once to each behaviour not yet started; the other messages only to started ones.</summary>
		static void Each(string method) {
			bool starting = method == "Start";
			foreach (GameObject g in objects.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.activeInHierarchy && b.enabled && b.started != starting) {
						b.started = true;
						Call(b, method);
					}
		}

		/// <summary>An object that has just become active: Awake once, then OnEnable, and the same for its active children.</summary>
		internal static void Wake(GameObject g) {
			if (!g.activeInHierarchy) return;
			if (!g.awake) {
				g.awake = true;
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					Call(b, "Awake");
			}
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b.enabled)
					Call(b, "OnEnable");
			foreach (Transform child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		/// <summary>Calls a script's method by name, private ones too; an exception is printed and the loop goes on.</summary>
		public static object Call(object target, string method, params object[] args) {
			MethodInfo m;
			if (!methods.TryGetValue((target.GetType(), method), out m))
				methods[(target.GetType(), method)] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke(target, args.Length == 0 ? null : args);
			} catch (Exception e) {
				Console.WriteLine("error: " + target.GetType().Name + "." + method + ": " + (e.InnerException ?? e).Message);
				return null;
			}
		}

		/// <summary>A coroutine runs at once up to its first yield; one with an owner stops when the owner's object is hidden.</summary>
		internal static void Start(MonoBehaviour owner, IEnumerator routine, string name) {
			if (routine == null) return;
			Routine r = new Routine { owner = owner, routine = routine, name = name };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			bool more;
			try {
				more = r.routine.MoveNext();
			} catch (Exception e) {
				Console.WriteLine("error: " + (r.owner == null ? "Invoke" : r.owner.GetType().Name + "." + (r.name ?? "coroutine")) + ": " + e.Message);
				more = false;
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.frame = frame;
			r.at = time + (wait == null ? 0 : wait.seconds);
		}

		internal static IEnumerator Later(float seconds, Action action) {
			yield return new WaitForSeconds(seconds);
			action();
		}

		/// <summary>An object kept out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			objects.Remove(g);
			return g;
		}
	}
}
