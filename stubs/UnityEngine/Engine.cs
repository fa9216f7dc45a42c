// Stand-in for the Unity engine's player loop: script messages, coroutines, the simulated clock, scene
// loads, key presses and the log. Engine is the host's side of it: it registers scene builders, runs
// frames, presses keys and keeps prefabs as assets outside the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool inFixedStep;
		static string pendingScene;
		static double fixedTime;
		internal static double time, realTime;

		public const float FrameStep = 0.02f;
		public static int frameCount { get; private set; }
		public static string sceneName { get; private set; }

		public static void Register(string scene, Action build) { builders[scene] = build; }

		public static IEnumerable<GameObject> Roots
		{
			get { return objects.Where(o => o.transform.parent is null && !o.asset).ToArray(); }
		}

		// Keeps an object as an asset: it is never woken, updated or destroyed by a scene load.
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		public static void Press(KeyCode key) { pressed.Add(key); }

		// Destroys every object, persistent ones too, and starts the clock again.
		public static void Reset()
		{
			foreach (var o in objects.ToArray())
				Remove(o);
			kept.Clear();
			routines.Clear();
			doomed.Clear();
			pressed.Clear();
			pendingScene = null;
			time = realTime = fixedTime = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			Application.hasQuit = false;
		}

		public static void LoadScene(string name)
		{
			foreach (var root in Roots.Where(r => !kept.Contains(r)))
				Remove(root);
			sceneName = name;
			Debug.Log("Scene loaded: " + name);
			if (builders.TryGetValue(name, out var build))
				build();
			else
				Debug.Log("No scene is built for " + name + ": it is empty");
		}

		internal static void RequestLoad(string name) { pendingScene = name; }

		public static void Run(float seconds)
		{
			double end = realTime + seconds - 1e-6;
			while (realTime < end && !Application.hasQuit)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			keysDown = pressed;
			pressed = new HashSet<KeyCode>();
			realTime += FrameStep;
			time += Time.deltaTime;
			foreach (var b in Live(false))
			{
				b.started = true;
				Send(b, "Start");
			}
			while (fixedTime + 0.02 <= time + 1e-6)
			{
				fixedTime += 0.02;
				inFixedStep = true;
				Tick("FixedUpdate");
				inFixedStep = false;
			}
			Tick("Update");
			StepRoutines(false);
			Tick("LateUpdate");
			StepRoutines(true);
			foreach (var o in doomed.ToArray())
				Remove(o);
			doomed.Clear();
			keysDown.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static void Tick(string message)
		{
			foreach (var b in Live(true))
				if (b.enabled && b.gameObject.activeInHierarchy)
					Send(b, message);
		}

		static MonoBehaviour[] Live(bool started)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
				.Where(b => b.enabled && b.started == started).ToArray();
		}

		internal static void Wake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || !b.go.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && b.go.activeInHierarchy)
				Send(b, "OnEnable");
		}

		static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
		{
			var children = go.transform.children.Select(t => t.gameObject).Where(g => g.activeSelf || !activeOnly);
			return new[] { go }.Concat(children.ToArray().SelectMany(g => Tree(g, activeOnly)));
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (wasActive == go.activeInHierarchy)
				return;
			foreach (var g in Tree(go, true).ToArray())
			{
				foreach (var c in g.components.ToArray())
				{
					if (wasActive && c is MonoBehaviour b && b.enabled)
						Send(b, "OnDisable");
					else if (!wasActive)
						Wake(c);
				}
				if (wasActive)
					routines.RemoveAll(r => r.owner.go == g);
			}
		}

		internal static void Keep(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			kept.Add(go);
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null))
				doomed.Add(obj);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed)
				return;
			var go = obj as GameObject;
			if (go == null)
			{
				obj.destroyed = true;
				return;
			}
			// A destroyed object gets OnDisable from going inactive but no OnDestroy message,
			// unlike Unity, which sends OnDestroy to each of its scripts.
			if (go.activeInHierarchy)
				go.SetActive(false);
			foreach (var g in Tree(go, false).ToArray())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
				kept.Remove(g);
			}
			go.transform.parent?.children.Remove(go.transform);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			var copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToArray())
				RemapFields(c, map);
			if (position.HasValue)
			{
				copy.transform.localPosition = position.Value;
				copy.transform.localRotation = rotation.Value;
			}
			copy.asset = false;
			ActiveChanged(copy, false);
			return (Object)map[original];
		}

		// Copies the hierarchy asleep: the root as an asset, until Clone has pointed its references at the copies.
		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, asset = parent is null };
			go.transform.SetParent(parent);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)MemberwiseCopy(c);
				clone.go = go;
				if (clone is MonoBehaviour b)
					b.awoken = b.started = false;
				go.components.Add(clone);
				map[c] = clone;
			}
			go.SetActive(source.activeSelf);
			foreach (var child in source.transform.children)
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		static object MemberwiseCopy(object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}

		// Points references into the copied hierarchy at the copies, through arrays and serializable classes.
		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Object)
				return map.TryGetValue(value, out var copy) ? copy : value;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value == null || value.GetType().IsValueType || !value.GetType().IsSerializable || value is string)
				return value;
			return RemapFields(MemberwiseCopy(value), map);
		}

		static object RemapFields(object target, Dictionary<object, object> map)
		{
			for (var t = target.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(target, Remap(f.GetValue(target), map));
			return target;
		}

		// Script messages are found by name, private ones too; one that returns IEnumerator runs as a coroutine.
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = null;
			for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null)
				return NoReceiver;
			var args = m.GetParameters().Length == 0 ? null : new[] { value };
			// DoNotWrapExceptions lets an exception from a script message leave Frame at once,
			// unlike Unity, which logs it and goes on with the next script.
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static readonly object NoReceiver = new object();

		internal static bool Send(MonoBehaviour b, string name, object value = null)
		{
			var result = Call(b, name, value);
			if (result is IEnumerator routine)
				b.StartCoroutine(routine);
			return result != NoReceiver;
		}

		internal static void Send(Behaviour b, string name)
		{
			if (b is MonoBehaviour mono)
				Send(mono, name);
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				received |= Send(b, name, value);
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.done = true;
				routines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			if (c.wait is WaitForSeconds w)
				c.resumeAt = time + w.seconds;
		}

		static void StepRoutines(bool endOfFrame)
		{
			foreach (var c in routines.ToArray())
			{
				if (!routines.Contains(c))
					continue;
				bool ready = c.wait is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && (c.wait is Coroutine inner ? inner.done
					: c.frame < frameCount && (!(c.wait is WaitForSeconds) || time >= c.resumeAt - 1e-6));
				if (ready)
					Step(c);
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts a fixed FrameStep of 0.02 s times timeScale, whereas Unity measures
		/// each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return Engine.inFixedStep ? 0.02f : Engine.FrameStep * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
	}

	/// <summary>
	/// Only Escape is defined here, whereas Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static bool hasQuit;

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		/// <summary>
		/// Only sets hasQuit, which Engine.Run and the host's input loop check, whereas a Unity
		/// player closes.
		/// </summary>
		public static void Quit()
		{
			hasQuit = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output, whereas Unity writes to its console and player log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
	}
}
