// Stand-in for the Unity engine: the host part that runs the scripts. Not Unity API: it keeps the
// scene, runs frames (Start, Update, OnGUI, then the deferred destroys and level load), sets the
// pointer and the screen, and lets the host read the labels and sounds of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal class Label
		{
			public Rect rect;
			public string text;
			public int fontSize;
			public Color color;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Label> labels = new List<Label>();
		/// <summary>
		/// Names of the clips played one shot, for the host to read and clear.
		/// </summary>
		internal static List<string> sounds = new List<string>();
		/// <summary>
		/// Seconds of game time, which stands still while timeScale is zero.
		/// </summary>
		internal static float time;
		internal static string nextLevel;
		static List<Object> toDestroy = new List<Object>();

		/// <summary>
		/// Builds the named scene out of new GameObjects.
		/// </summary>
		public static Action<string> buildScene;
		public static string level { get; private set; }

		/// <summary>
		/// A fresh start of the program on a screen of that size, on the named scene.
		/// </summary>
		public static void start (string scene, int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
			Time.timeScale = 1;
			time = 0;
			Input.held = Input.down = Input.up = false;
			sounds.Clear();
			nextLevel = scene;
			load();
		}

		/// <summary>
		/// Keeps the object out of the scene, as Unity keeps a prefab as an asset.
		/// </summary>
		public static GameObject asset (GameObject prefab)
		{
			objects.Remove(prefab);
			return prefab;
		}

		/// <summary>
		/// Places the pointer for the next frame, held or not.
		/// </summary>
		public static void pointer (float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = held && !Input.held;
			Input.up = !held && Input.held;
			Input.held = held;
		}

		public static void applicationPause (bool paused)
		{
			foreach (MonoBehaviour b in behaviours())
				b.send("OnApplicationPause", paused);
		}

		public static void frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (GameObject o in objects)
				foreach (AudioSource a in o.components.FindAll(c => c is AudioSource))
					if (a.isPlaying)
						a.time += seconds;
			startNew();
			sendStarted("Update");
			labels.Clear();
			sendStarted("OnGUI");
			foreach (Object o in toDestroy) {
				o.destroyed = true;
				if (o is GameObject)
					objects.Remove((GameObject)o);
			}
			toDestroy.Clear();
			Input.down = Input.up = false;
			if (nextLevel != null)
				load();
		}

		internal static void destroyLater (Object obj)
		{
			toDestroy.Add(obj);
		}

		static void load ()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			labels.Clear();
			level = nextLevel;
			nextLevel = null;
			buildScene(level);
		}

		static List<MonoBehaviour> behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							found.Add((MonoBehaviour)c);
			return found;
		}

		/// <summary>
		/// Each started behaviour whose object is still active when its turn comes gets the message.
		/// </summary>
		static void sendStarted (string message)
		{
			foreach (MonoBehaviour b in behaviours())
				if (b.started && b.gameObject.activeInHierarchy)
					b.send(message);
		}

		/// <summary>
		/// Start for each behaviour not yet started, also those that a Start makes.
		/// </summary>
		static void startNew ()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = behaviours().FindAll(b => !b.started)).Count > 0)
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					b.send("Start");
				}
		}
	}
}
