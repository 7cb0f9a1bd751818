// The start: does the host's part for the game's scripts. It starts on Splash, reads commands from
// standard input, one a line, runs frames at 30 a second and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Game
{
	const float frameSeconds = 1 / 30f;

	public static void Main (string[] args)
	{
		Game game = args.Length == 2 ? new Game(int.Parse(args[0]), int.Parse(args[1])) : new Game(480, 800);
		Console.Write(game.screen());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(game.command(line));
	}

	public Game (int width, int height)
	{
		AdmobAdManager.isBannerShown = false;
		Host.buildScene = Scenes.build;
		Host.start("Splash", width, height);
	}

	/// <summary>
	/// Positions are screen pixels from the bottom left, as Unity's pointer is.
	/// </summary>
	public string command (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[words.Length];
		bool numeric = true;
		for (int i = 1; i < words.Length; i++)
			numeric &= float.TryParse(words[i], out numbers[i]);
		string verb = words.Length > 0 && numeric ? words[0] : "";
		if (verb == "wait" && words.Length == 2) {
			for (int i = 0; i < Math.Round(numbers[1] / frameSeconds); i++)
				frame();
		} else if (verb == "background" && words.Length == 1) {
			Host.applicationPause(true);
			Host.applicationPause(false);
		} else if ((verb == "down" || verb == "move" || verb == "up") && words.Length == 3) {
			Host.pointer(numbers[1], numbers[2], verb == "down" || verb == "move" && Input.held);
			frame();
		} else {
			return "commands: wait SECONDS, down X Y, move X Y, up X Y, background\n";
		}
		return screen();
	}

	/// <summary>
	/// A frame that opens a scene is followed by that scene's first frame, which Unity draws first.
	/// </summary>
	static void frame ()
	{
		string level = Host.level;
		Host.frame(frameSeconds);
		if (Host.level != level)
			Host.frame(frameSeconds);
	}

	/// <summary>
	/// The scene; its labels (place from the top left, as GUI draws); each shown object with a
	/// renderer; lines and particles; the banner; the music; the sounds since the last command.
	/// </summary>
	public string screen ()
	{
		StringBuilder s = new StringBuilder("== " + Host.level + "\n");
		foreach (Host.Label l in Host.labels)
			s.AppendLine("label \"" + l.text + "\" at " + l.rect.x + "," + l.rect.y + " font " + l.fontSize + " " + colour(l.color));
		foreach (GameObject o in Host.objects) {
			Renderer r = o.renderer;
			ParticleSystem particles = o.GetComponent<ParticleSystem>();
			AudioSource music = o.GetComponent<AudioSource>();
			if (!o.activeInHierarchy)
				continue;
			if (r is LineRenderer && ((LineRenderer)r).positions != null) {
				s.Append("line");
				foreach (Vector3 p in ((LineRenderer)r).positions.Values)
					s.Append(" " + place(p));
				s.AppendLine();
			} else if (r != null && r.enabled) {
				s.Append(o.name + " at " + place(o.transform.position));
				if (r is SpriteRenderer)
					s.Append(" sprite " + ((SpriteRenderer)r).sprite.name);
				if (r.material != null)
					s.Append(" " + colour(r.material.color).Replace("lightened", "picked"));
				Vector3 scale = o.transform.localScale;
				if (scale.x != 1 || scale.y != 1)
					s.Append(" scale " + scale.x.ToString("0.##") + "x" + scale.y.ToString("0.##"));
				s.AppendLine();
			}
			if (particles)
				s.AppendLine("particles " + colour(particles.startColor) + " at " + place(o.transform.position));
			if (music && music.clip)
				s.AppendLine("music " + music.clip.name + (music.isPlaying ? " playing" : " paused") + " at " + music.time.ToString("0.0") + "s");
		}
		s.AppendLine("banner " + (AdmobAdManager.isBannerShown ? "shown" : "hidden"));
		if (Host.sounds.Count > 0)
			s.AppendLine("sounds: " + string.Join(", ", Host.sounds));
		Host.sounds.Clear();
		return s.ToString();
	}

	static string place (Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		return Math.Round(p.x) + "," + Math.Round(p.y);
	}

	static string colour (Color c)
	{
		string[] names = { "red", "green", "blue", "yellow", "white", "gray" };
		Color[] colours = { Color.red, Color.green, Color.blue, Color.yellow, Color.white, Color.gray };
		string name = "r" + c.r + " g" + c.g + " b" + c.b;
		for (int i = names.Length - 1; i >= 0; i--) {
			Color k = colours[i];
			if (near(c.r, k.r + 0.5f) && near(c.g, k.g + 0.5f) && near(c.b, k.b + 0.5f))
				name = names[i] + " lightened";
			if (near(c.r, k.r) && near(c.g, k.g) && near(c.b, k.b))
				name = names[i];
		}
		return c.a < 1 ? name + " alpha " + c.a.ToString("0.00") : name;
	}

	static bool near (float a, float b)
	{
		return Math.Abs(a - b) < 0.001f;
	}
}
