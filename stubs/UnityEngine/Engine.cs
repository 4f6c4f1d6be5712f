// Stand-in for the Unity engine: the host-facing Engine class (not Unity's API) and the player loop behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<string> Output = new List<string>();
		public static string InstallReferrer;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>(), pending = new List<Component>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frame, depth, prefabDepth;
		internal static bool inFrame;
		internal static string level;

		/// <summary>
		/// Game time is exactly 0.02 s per frame here, so 50 frames make one second, whereas
		/// Unity's frame time follows real elapsed time and varies.
		/// </summary>
		internal static double now { get { return frame * 0.02; } }

		internal class Invocation { public MonoBehaviour owner; public MethodInfo method; public double at; public float rate; }

		public static void Print(string line) { Output.Add(line); Console.Out.WriteLine(line); }
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			prefabDepth++;
			try { var go = new GameObject(name); build(go); return go; }
			finally { prefabDepth--; }
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			foreach (var go in objects.ToArray()) if (!go.transform.root.gameObject.keep) Kill(go);
			Defer(build);
		}

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void RunSeconds(float seconds) { RunFrames((int)Math.Round(seconds / FrameTime)); }
		public static void SetMouse(Vector3 screenPosition) { Input.mousePosition = screenPosition; }
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static IEnumerable<GameObject> SceneObjects { get { return objects.ToArray(); } }

		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Kill(go);
			routines.Clear(); invokes.Clear(); doomed.Clear(); pending.Clear(); keys.Clear(); nextKeys.Clear();
			PlayerPrefs.prefs.Clear();
			Social.user = new Social.LocalUser();
			Input.mousePosition = Vector3.zero;
			frame = depth = prefabDepth = 0;
			inFrame = false; level = null; InstallReferrer = null;
			Output.Clear();
		}

		static void Frame()
		{
			frame++; inFrame = true;
			keys = nextKeys; nextKeys = new HashSet<KeyCode>();
			foreach (var c in Running()) if (!c.started) { c.started = true; Send(c, "Start"); }
			// No FixedUpdate is ever sent here, while Unity calls it on a fixed step from its
			// physics loop.
			Phase("Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed) r.done = true;
				if (!r.done && r.frame != frame && now + 1e-4 >= r.wake && (r.waitFor == null || r.waitFor.done)) r.Step();
			}
			routines.RemoveAll(r => r.done);
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (now + 1e-4 < i.at) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
			Phase("LateUpdate");
			// OnGUI is sent once per frame here, whereas Unity calls it once per GUI event, at
			// least for layout and repaint.
			Phase("OnGUI");
			inFrame = false;
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear(); keys.Clear();
			if (level != null) { var l = level; level = null; LoadScene(l); }
		}

		static IEnumerable<Component> Running()
		{
			return components.ToArray().Where(c => c is MonoBehaviour && c.awoken && ((Behaviour)c).on && !c.destroyed && c.gameObject.activeInHierarchy);
		}

		static void Phase(string name) { foreach (var c in Running()) if (c.started) Send(c, name); }

		// Runs `build` with Awake/OnEnable held back, then wakes what it made, in creation order.
		internal static void Defer(Action build)
		{
			depth++;
			try { build(); } finally { depth--; }
			if (depth > 0) return;
			var list = pending.ToArray();
			pending.Clear();
			foreach (var c in list) if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void Awaken(Component c)
		{
			if (depth > 0) pending.Add(c);
			else if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			c.awoken = true;
			Send(c, "Awake");
			if (c.gameObject.activeInHierarchy) Enable(c, true);
		}

		internal static void Enable(Component c, bool on)
		{
			if (c is Behaviour && ((Behaviour)c).on && !c.destroyed) Send(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void Kill(Object o)
		{
			if (o.destroyed) return;
			var g = o as GameObject;
			var c = o as Component;
			// Destroying a Transform is silently ignored here; Unity refuses it too, but logs an
			// error.
			if (c is Transform) return;
			if (c != null) { Bury(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
			else if (g != null)
			{
				foreach (var x in g.Tree())
				{
					bool active = x.activeInHierarchy;
					foreach (var k in x.components.ToArray()) Bury(k, active);
					x.destroyed = true;
				}
				if (g.transform.p != null) g.transform.p.kids.Remove(g.transform);
				objects.RemoveAll(x => x.destroyed);
			}
			o.destroyed = true;
			components.RemoveAll(x => x.destroyed);
		}

		static void Bury(Component c, bool active)
		{
			if (c.awoken) { if (active) Enable(c, false); Send(c, "OnDestroy"); }
			c.destroyed = true;
		}

		internal static void Stop(Component c) { foreach (var r in routines) if ((object)r.owner == c) r.done = true; }

		internal static void Send(Component c, string name)
		{
			var m = c is MonoBehaviour ? Method(c.GetType(), name, 0) : null;
			var e = m == null ? null : Call(c, m, null) as IEnumerator;
			if (e != null) ((MonoBehaviour)c).StartCoroutine(e);
		}

		// A method of a MonoBehaviour by name (any access, base classes too) with argc parameters, else with the other count (0 or 1).
		internal static MethodInfo Method(Type t, string name, int argc)
		{
			MethodInfo m;
			if (methods.TryGetValue((t, name, argc), out m)) return m;
			var all = new List<MethodInfo>();
			for (var s = t; s != null && s != typeof(MonoBehaviour); s = s.BaseType)
				all.AddRange(s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1));
			return methods[(t, name, argc)] = all.OrderBy(x => x.GetParameters().Length != argc).FirstOrDefault();
		}

		// Calls into game code; an exception is logged and the engine goes on, as Unity does.
		internal static object Call(Component c, MethodInfo m, object arg)
		{
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		internal static void Fail(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}
}
