// Stand-in for the Unity engine: audio, time, screen, pointer, levels and saved settings, with only
// the members that src/ calls. No sound is made; the host reads what is played.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		AudioClip c;
		bool playing;
		/// <summary>
		/// Seconds played of the clip; Pause keeps it, so Play resumes there.
		/// </summary>
		public float time;

		public AudioClip clip {
			get { return c; }
			set {
				c = value;
				playing = false;
				time = 0;
			}
		}

		public bool isPlaying { get { return playing; } }

		public void Play ()
		{
			playing = true;
		}

		public void Pause ()
		{
			playing = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Host.sounds.Add(clip.name);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's seconds times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }

		public static ScreenOrientation orientation {
			get { return height > width ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft; }
		}
	}

	/// <summary>
	/// One pointer, mouse button 0 and "Fire1" alike, set by the host each frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool held, down, up;

		public static bool GetMouseButton (int button)
		{
			return held;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return up;
		}

		public static bool GetButton (string buttonName)
		{
			return held;
		}

		public static bool GetButtonUp (string buttonName)
		{
			return up;
		}
	}

	public static class Application
	{
		/// <summary>
		/// At the end of the frame every object of the scene goes and the named scene is built.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Host.nextLevel = name;
		}
	}

	/// <summary>
	/// Kept in a plain file of key=value lines, so that values outlast a run as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> read ()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return prefs;
		}

		static void write (string key, string value)
		{
			Dictionary<string, string> prefs = read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in prefs)
				lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey (string key)
		{
			return read().ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			int value;
			string text;
			read().TryGetValue(key, out text);
			int.TryParse(text, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			write(key, "" + value);
		}

		public static void SetString (string key, string value)
		{
			write(key, value);
		}
	}
}
