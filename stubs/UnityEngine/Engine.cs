// Stand-in for the Unity engine: the frame loop (Engine), Application, Time, Debug, Input, KeyCode
// and Screen. The player calls Engine.Frame() once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour m, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(Object o, double due)> destroyQueue = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const double Eps = 1e-5;
		static int frame;

		public static Action<int> SceneLoader;
		public static List<string> Log = new List<string>();
		public static bool QuitRequested;
		public static float FixedStep = 1 / 30f;

		public static IEnumerable<GameObject> AllGameObjects { get { return objects.ToArray(); } }

		internal static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
		}

		public static void Frame()
		{
			frame++;
			// Each frame lasts FixedStep times timeScale, however much real time passes, while
			// Unity measures the real time that elapsed.
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.NextFrame();
			foreach (var m in Scripts())
				if (m.live && !m.started)
				{
					m.started = true;
					if (Call(m, "Start") is IEnumerator e) StartRoutine(m, e, null);
				}
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// a frame, once per fixed time step.
			if (Time.deltaTime > 0) foreach (var m in Scripts()) if (m.live && m.started) Call(m, "FixedUpdate");
			foreach (var m in Scripts()) if (m.live && m.started) Call(m, "Update");
			foreach (var c in routines.ToArray()) Resume(c);
			routines.RemoveAll(c => c.done);
			foreach (var i in invokes.Where(i => i.due <= Time.now + Eps).ToArray())
			{
				invokes.Remove(i);
				if (!i.m.destroyed) Call(i.m, i.name);
			}
			GUI.BeginPass();
			// OnGUI is called once per frame here, while Unity calls it once per GUI event, so
			// often several times a frame.
			foreach (var m in Scripts())
				if (m.live && m.started && Method(m.GetType(), "OnGUI") != null)
				{
					GUI.enabled = true;
					GUI.skin = null;
					Call(m, "OnGUI");
				}
			GUI.EndPass();
			foreach (var d in destroyQueue.Where(d => d.due <= Time.now + Eps).ToArray())
			{
				destroyQueue.Remove(d);
				d.o.DestroyNow();
			}
			foreach (var g in objects.ToArray())
				if (g.activeInHierarchy) g.GetComponent<Rigidbody>()?.Move();
		}

		// Forgets everything (the forgotten objects compare equal to null) for a new start.
		public static void Reset()
		{
			foreach (var g in objects)
			{
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
			}
			objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); Log.Clear();
			Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1f;
			QuitRequested = false;
			Application.loadedLevel = 0;
			frame = 0;
			GUI.Clear();
			Input.NextFrame(); Input.NextFrame();
		}

		// A method found by name, private or public, declared on the script's class or a base.
		internal static MethodInfo Method(Type t, string name)
		{
			if (!methods.TryGetValue((t, name), out var m))
			{
				for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
					m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			return m;
		}

		// Calls a script's method by name; an exception is logged, as Unity does, and the frame goes on.
		internal static object Call(Component target, string name, object arg = null)
		{
			var m = Method(target.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (Exception e) { Debug.LogError(e is TargetInvocationException ? e.InnerException : e); return null; }
		}

		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e, string name)
		{
			if (e == null) return null;
			if (!m.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = m, it = e, name = name };
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopAll(MonoBehaviour m) { foreach (var c in routines) if (c.owner == m) c.done = true; }

		static void Resume(Coroutine c)
		{
			if (c.done || c.frame == frame) return;
			if (c.owner.destroyed) { c.done = true; return; }
			if (c.wait is WaitForSeconds ? Time.now + Eps < c.until : c.wait is Coroutine n && !n.done) return;
			Step(c);
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			try { if (!c.it.MoveNext()) { c.done = true; return; } }
			catch (Exception e) { c.done = true; Debug.LogError(e); return; }
			c.wait = c.it.Current;
			if (c.wait is WaitForSeconds w) c.until = Time.now + w.seconds;
			else if (c.wait is IEnumerator e) c.wait = StartRoutine(c.owner, e, null);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isLoadingLevel { get; private set; }
		/// <summary>
		/// Fixed at true here, while in Unity it is false when the application was altered after it
		/// was built.
		/// </summary>
		public static bool genuine { get { return true; } }
		public static void Quit() { Engine.QuitRequested = true; }

		// Destroys every object not kept by DontDestroyOnLoad at once, builds scene n through the
		// player's loader, then sends OnLevelWasLoaded(n).
		public static void LoadLevel(int index)
		{
			isLoadingLevel = true;
			foreach (var g in Engine.objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) g.DestroyNow();
			loadedLevel = index;
			Engine.SceneLoader?.Invoke(index);
			foreach (var m in Engine.Scripts())
				if (!m.destroyed && m.gameObject.activeInHierarchy) Engine.Call(m, "OnLevelWasLoaded", index);
			isLoadingLevel = false;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void Break() { }
	}

	public enum KeyCode { B, L, S, Escape }

	public static class Input
	{
		static HashSet<string> pending = new HashSet<string>(), down = new HashSet<string>();
		// The key (KeyCode name or letter, any case) is down during the next frame only.
		public static void Press(string key) { pending.Add(key.ToLowerInvariant()); }
		internal static void NextFrame() { down = pending; pending = new HashSet<string>(); }
		public static bool GetKeyDown(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		/// <summary>
		/// Here GetKey is true only in the frame after Press, like GetKeyDown, while Unity's GetKey
		/// stays true every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain writable fields with fixed values, while in Unity they are read-only and
		/// give the real screen size.
		/// </summary>
		public static int width = 720, height = 1280;
	}
}
