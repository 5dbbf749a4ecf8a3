// Stand-in for the Unity engine's player loop (with UnityEngine.cs): not Unity. The host's side:
// it registers scenes in build order, loads them, steps frames on a fixed step times
// Time.timeScale, and delivers contacts as physics would report them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.05f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static IDictionary<string, int> Prefs { get { return PlayerPrefs.ints; } }
		public static bool quit;
		internal static int activeScene, pendingScene = -1;
		internal static AsyncOperation loading;
		static readonly List<(Action build, string[] names)> scenes = new List<(Action, string[])>();
		static readonly List<(MonoBehaviour b, string method, float repeat, float[] at)> invokes = new List<(MonoBehaviour, string, float, float[])>();
		static readonly List<(MonoBehaviour b, IEnumerator e, Func<bool> ready)> routines = new List<(MonoBehaviour, IEnumerator, Func<bool>)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static float time;
		static int frame;
		static bool building;

		/// <summary>Scenes are registered in build order; the first name is the scene's own, the others load it too.</summary>
		public static void AddScene(Action build, params string[] names) { scenes.Add((build, names)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.names.Contains(name)); }
		public static string SceneName { get { return scenes[activeScene].names[0]; } }

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void Load(int index)
		{
			foreach (var o in objects.ToArray())
			{
				var root = o.transform;
				while (root.parent) root = root.parent;
				if (!root.gameObject.kept) Kill(o);
			}
			activeScene = index;
			pendingScene = -1;
			if (loading != null) { loading.progress = 1f; loading.isDone = true; loading = null; }
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			AwakePending();
		}

		/// <summary>Everything gone, time back to normal and the prefs cleared: for tests.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToArray()) Kill(o);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			loading = null;
			pendingScene = -1;
			quit = false;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
		}

		static List<MonoBehaviour> Behaviours() { return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		internal static void AwakePending()
		{
			if (building) return;
			foreach (var b in Behaviours())
				if (!b.awoken && b && b.gameObject.activeInHierarchy) { b.awoken = true; b.Call("Awake", null, out _); }
		}

		public static void Frame()
		{
			frame++;
			AwakePending();
			var all = Behaviours();
			foreach (var b in all)
				if (b && b.awoken && !b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Call("Start", null, out object r);
					if (r is IEnumerator e) Run(b, e);
				}
			foreach (var b in all)
				if (b && b.started && b.gameObject.activeInHierarchy) b.Call("Update", null, out _);
			time += Time.deltaTime;
			foreach (var i in invokes.ToArray())
			{
				if (!i.b) invokes.Remove(i);
				else if (time >= i.at[0])
				{
					if (i.repeat < 0) invokes.Remove(i); else i.at[0] += i.repeat;
					i.b.Call(i.method, null, out _);
				}
			}
			foreach (var r in routines.ToArray())
				if (!r.b) routines.Remove(r);
				else if (r.ready()) { routines.Remove(r); Run(r.b, r.e); }
			if (loading != null)
			{
				// Load progress here rises by a fixed 0.1 each frame, whatever is being built, and
				// stops at 0.9 until activation is allowed; in Unity the figure follows the real
				// loading work.
				loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
				if (loading.progress >= 0.9f && loading.allowSceneActivation) pendingScene = loading.scene;
			}
			foreach (var d in destroys.ToArray())
				if (d.at <= time) { destroys.Remove(d); Kill(d.obj); }
			if (pendingScene >= 0) Load(pendingScene);
		}

		internal static void Schedule(MonoBehaviour b, string method, float delay, float repeat) { invokes.Add((b, method, repeat, new[] { time + delay })); }
		internal static void Cancel(MonoBehaviour b, string method) { invokes.RemoveAll(i => i.b == b && i.method == method); }

		/// <summary>Runs a coroutine to its next yield; it goes on when what it yielded is over.</summary>
		internal static void Run(MonoBehaviour b, IEnumerator e)
		{
			try { if (!e.MoveNext()) return; }
			catch (Exception x) { Debug.LogError(x); return; }
			int started = frame;
			object y = e.Current;
			float at = time + (y is WaitForSeconds w ? w.seconds : 0f);
			Func<bool> ready = y is AsyncOperation op ? () => op.isDone : y is WaitForSeconds ? () => time >= at : () => frame > started;
			routines.Add((b, e, ready));
		}

		internal static void Destroy(Object obj, float delay) { destroys.Add((obj, time + delay)); }

		static void Kill(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			var g = (GameObject)obj;
			foreach (var comp in g.components) comp.destroyed = true;
			foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
			if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		/// <summary>OTHER meets OBJ: a trigger gets OnTriggerEnter(OTHER's collider), else OnCollisionEnter.</summary>
		public static void Contact(GameObject obj, GameObject other)
		{
			var collider = obj.GetComponent<Collider>();
			// Only OBJ's scripts hear of the contact here: in Unity both objects get the trigger
			// or collision message, so here the other side needs its own call with the arguments
			// swapped.
			foreach (var b in obj.GetComponents<MonoBehaviour>())
				if (collider && collider.isTrigger) b.Call("OnTriggerEnter", other.GetComponent<Collider>(), out _);
				else b.Call("OnCollisionEnter", new Collision { gameObject = other }, out _);
		}
	}
}
