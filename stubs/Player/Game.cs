// The player (stand-in for the Unity host): starts the engine stand-in on a save folder with the
// scenes of Scenes.cs, turns typed commands into input frame by frame, and prints the log, scene
// loads and what `show`, `gui` and `prefs` ask for. Lines logged again and again are printed
// once, with the count of their repeats.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public sealed class Game
{
	readonly TextWriter output;
	readonly List<string> recent = new List<string>();
	int repeats;

	public Game(string saveFolder, TextWriter output)
	{
		this.output = output;
		Directory.CreateDirectory(saveFolder);
		Engine.Start(Path.GetFullPath(saveFolder), Scenes.Builder, "Start_Menu", Log);
		Engine.Step();
		Flush();
	}

	public bool Ended { get { return Engine.quit; } }

	// A line that stands among the last few printed is counted, not printed again.
	void Log(string line)
	{
		if (recent.Contains(line)) { repeats++; return; }
		if (repeats > 0) Flush();
		output.WriteLine(line);
		recent.Add(line);
		if (recent.Count > 4) recent.RemoveAt(0);
	}

	void Flush()
	{
		if (repeats > 0) output.WriteLine("  (" + repeats + " more lines like the ones above)");
		repeats = 0;
		recent.Clear();
	}

	void Print(string line) { Flush(); output.WriteLine(line); }

	/// <summary>
	/// Seconds become frames at a fixed 60 per second, where a Unity player's frame rate varies.
	/// </summary>
	static int Frames(string seconds) { return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) * 60); }

	void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Step();
	}

	void Touch(Vector2 at, TouchPhase phase, int frames = 1)
	{
		Input.current = new[] { new Touch { position = at, phase = phase } };
		Frames(frames);
		Input.current = new Touch[0];
	}

	static Vector2 ScreenPoint(GameObject go)
	{
		Collider2D c = go.GetComponent<Collider2D>();
		Vector3 world = c != null ? (Vector3)c.Middle : go.transform.position;
		return Camera.main.WorldToScreenPoint(world);
	}

	public void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || Engine.quit) return;
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			Execute(words, rest);
		}
		catch (FormatException) { Print("? " + line); }
		catch (IndexOutOfRangeException) { Print("? " + line); }
		Flush();
	}

	void Execute(string[] words, string rest)
	{
		switch (words[0])
		{
			case "tap":
			case "hold":
			case "click":
				string name = rest;
				string seconds = "0";
				if (words[0] != "tap" && words.Length > 2 && float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
				{
					seconds = words.Last();
					name = rest.Substring(0, rest.Length - seconds.Length).Trim();
				}
				GameObject target = GameObject.Find(name);
				if (target == null || Camera.main == null) { Print("no object " + name + " here"); return; }
				Vector2 at = ScreenPoint(target);
				if (words[0] == "click") { Click(at, Frames(seconds)); return; }
				Touch(at, TouchPhase.Began);
				if (words[0] == "hold") Touch(at, TouchPhase.Stationary, Frames(seconds));
				Touch(at, TouchPhase.Ended);
				break;
			case "swipe":
				Camera cam = Camera.main;
				float from = cam.WorldToScreenPoint(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0)).x;
				float to = cam.WorldToScreenPoint(new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), 0)).x;
				Touch(new Vector2(from, 360), TouchPhase.Began);
				for (int i = 1; i <= 20; i++) Touch(new Vector2(from + (to - from) * i / 20, 360), TouchPhase.Moved);
				Touch(new Vector2(to, 360), TouchPhase.Ended);
				break;
			case "key":
				if (words[1] != "Escape") { Print("only Escape is a key here"); return; }
				Input.escapeDown = true;
				Frames(1);
				Input.escapeDown = false;
				break;
			case "wait":
				Frames(Frames(words[1]));
				break;
			case "show":
				GameObject shown = GameObject.Find(rest);
				if (shown == null) { Print("no object " + rest + " here"); return; }
				Print(shown.name + " [" + shown.tag + "] at " + shown.transform.position + " scale " + shown.transform.localScale);
				foreach (Component c in shown.components.Skip(1)) Print("  " + c.Describe());
				break;
			case "gui":
				foreach (string box in Engine.guiBoxes) Print(box);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All) Print(p.Key + " = " + p.Value);
				break;
			case "quit":
				Application.Quit();
				Frames(1);
				break;
			default:
				Print("? " + string.Join(" ", words));
				break;
		}
	}

	// Mouse over, button down, held, released, then away.
	void Click(Vector2 at, int heldFrames)
	{
		Input.mousePresent = true;
		Input.mousePosition = at;
		Frames(1);
		Input.mouseDown = Input.mouseHeld = true;
		Frames(1);
		Input.mouseDown = false;
		Frames(heldFrames);
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Frames(1);
		Input.mouseUp = Input.mousePresent = false;
		Frames(1);
	}
}
