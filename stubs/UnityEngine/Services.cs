// Stand-in for the Unity engine: static services (Time, Debug, PlayerPrefs, Resources, Input, Application, Screen, Physics, GUI, Social, Android).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Text(message)); }
		public static void LogWarning(object message) { Engine.Print("warning: " + Text(message)); }
		public static void LogError(object message) { Engine.Print("error: " + Text(message)); }
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteKey(string key) { prefs.Remove(key); }
	}

	// The assets the host registered (Engine.RegisterResource).
	public static class Resources
	{
		public static Object Load(string path) { Object a; return Engine.resources.TryGetValue(path, out a) ? a : null; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			var a = Load(path);
			if (a is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance)) return ((GameObject)a).GetComponent(systemTypeInstance);
			return systemTypeInstance.IsInstanceOfType(a) ? a : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Application
	{
		// At the end of the current frame; at once outside a frame.
		public static void LoadLevel(string name) { if (Engine.inFrame) Engine.level = name; else Engine.LoadScene(name); }
		public static void OpenURL(string url) { Engine.Print("open url: " + url); }
		public static void Quit() { Engine.Print("quit"); }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class Physics
	{
		// Colliders of active objects on a masked layer whose position is within radius.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
		{
			return Engine.components.OfType<Collider>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy
				&& (layerMask & 1 << c.gameObject.layer) != 0 && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		// Any name gets a user layer (8..31) that depends on the name alone.
		public static int NameToLayer(string layerName)
		{
			uint h = 0;
			foreach (char c in layerName) h = h * 31 + c;
			return 8 + (int)(h % 24);
		}
	}

	public static class GUI
	{
		// No pointer reaches immediate-mode GUI here.
		public static bool Button(Rect position, string text) { return false; }
	}

	// The game service: signing in always succeeds; reports are printed and succeed.
	public static class Social
	{
		internal static LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Print("social: report progress " + achievementID + " " + progress);
			if (callback != null) callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Print("social: report score " + board + " " + score);
			if (callback != null) callback(true);
		}

		public static void ShowAchievementsUI() { Engine.Print("social: show achievements"); }

		internal class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Engine.Print("social: sign in");
				if (callback != null) callback(true);
			}
		}
	}

	// Holds no Java reference here, so Dispose has nothing to release.
	public class AndroidJavaObject : IDisposable { public void Dispose() { } }

	// The device: its activity, and its install referrer (Engine.InstallReferrer) as the analytics plug-in reads it.
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return methodName == "getCampainData" ? (T)(object)(Engine.InstallReferrer ?? "NoCampaignFound") : default(T);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
