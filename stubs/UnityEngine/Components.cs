// Stand-in for the Unity engine: built-in components (Camera, Collider, Renderer, AudioSource) and assets.
using System.Linq;

namespace UnityEngine
{
	// Orthographic only: orthographicSize is half the height of rect in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled); } }

		float Scale { get { return rect.height * Screen.height / 2 / orthographicSize; } }
		Vector3 Center { get { return new Vector3((rect.x + rect.width / 2) * Screen.width, (rect.y + rect.height / 2) * Screen.height); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			return Center + new Vector3(d.x * Scale, d.y * Scale, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var d = position - Center;
			return transform.position + new Vector3(d.x / Scale, d.y / Scale, position.z);
		}
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, even after a non-looping clip would end; in Unity it
		/// turns false then.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { Engine.Print("sound: " + (clip is null ? null : clip.name)); }
	}

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the size of a PNG; other data is refused.
		public bool LoadImage(byte[] data)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	/// <summary>
	/// Find never gives null here; Unity returns null for a name it can't find.
	/// </summary>
	public class Shader : Object
	{
		// Every shader the game names is in the build.
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
}
