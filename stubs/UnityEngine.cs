// Stand-in for the Unity engine (UnityEngine): not Unity. A plain host that runs the game's own
// scripts with Unity's meaning for the members that they call: objects and components, Awake,
// Start, Update, Invoke and coroutines on scaled time, SendMessage, scenes, PlayerPrefs.
// No physics, rendering or sound is simulated; Engine is the host's side (frames, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool la = a, lb = b; return la && lb ? ReferenceEquals(a, b) : la == lb; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b && this == b; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).kept = true; }
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; if (value) Engine.AwakePending(); }
		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			Engine.AwakePending();
			return c;
		}

		/// <summary>Calls the method on every component that has it; an inactive object gets nothing.</summary>
		public void SendMessage(string method, object arg = null)
		{
			int received = 0;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToArray())
					if (b.Call(method, arg, out _)) received++;
			if (received == 0) Console.WriteLine("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			// World position is the parent's position plus the local one. Unlike Unity, the
			// parent's rotation and scale are not applied.
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p)
		{
			Vector3 keep = position;
			if (parentTransform) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p) p.children.Add(this);
			position = keep;
		}
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
		public void Rotate(Vector3 euler) { rotation = Quaternion.Euler(rotation.eulerAngles + euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float deg = 180f / MathF.PI;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a method of the script by name, private ones too; false where it has none.</summary>
		internal bool Call(string method, object arg, out object result)
		{
			result = null;
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
			if (m == null) return false;
			var p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { arg is IConvertible && p[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, p[0].ParameterType) : arg };
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		public void Invoke(string method, float time) { Engine.Schedule(this, method, time, -1); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.Schedule(this, method, time, repeatRate); }
		public void CancelInvoke(string method) { Engine.Cancel(this, method); }
		public void StartCoroutine(string method) { Call(method, null, out object e); StartCoroutine((IEnumerator)e); }
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone;
		internal int scene;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		/// <summary>
		/// Two vectors count as equal within 0.0001 of each other; Unity's tolerance is 0.00001.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-4f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return 0; }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>Kept as Euler angles, applied z, then x, then y, as Unity does.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 e) { return new Quaternion { eulerAngles = e }; }
		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 e = q.eulerAngles * (MathF.PI / 180f);
			v = new Vector3(v.x * MathF.Cos(e.z) - v.y * MathF.Sin(e.z), v.x * MathF.Sin(e.z) + v.y * MathF.Cos(e.z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(e.x) - v.z * MathF.Sin(e.x), v.y * MathF.Sin(e.x) + v.z * MathF.Cos(e.x));
			return new Vector3(v.x * MathF.Cos(e.y) + v.z * MathF.Sin(e.y), v.y, v.z * MathF.Cos(e.y) - v.x * MathF.Sin(e.y));
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return Engine.Step * timeScale; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, kept in memory for this run. Unity's PlayerPrefs persist between runs and
		/// also hold floats and strings.
		/// </summary>
		internal static SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static string identifier = "com.example.game";
		public static int loadedLevel { get { return Engine.activeScene; } }
		public static void LoadLevel(string name) { Engine.pendingScene = Engine.SceneIndex(name); }
		public static void LoadLevel(int index) { Engine.pendingScene = index; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.loading = new AsyncOperation { scene = Engine.SceneIndex(name) }; }
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// Prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class Material : Object { public Material(string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class Renderer : Component { public Material material; }
	public class AudioListener : Component { }
	public class Collider : Component { public bool isTrigger; }
	public class Collision { public GameObject gameObject; }
	public class WheelCollider : Collider
	{
		public float rpm, suspensionDistance;
		/// <summary>With no ground here, the wheel hangs at full suspension extension.</summary>
		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position - transform.up * suspensionDistance;
			quat = transform.rotation;
		}
	}

	/// <summary>Keeps what was played, so a run can show it.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public List<string> played = new List<string>();
		public void Play() { played.Add(clip ? clip.name : name); }
		public void PlayOneShot(AudioClip c) { played.Add(c.name); }
	}

	public class TextAreaAttribute : Attribute { }
	public class HideInInspector : Attribute { }
}
