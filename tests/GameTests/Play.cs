using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the player, as the README's start does, in a new save folder.
// The engine's state is shared, so tests run one at a time. No exception may reach the log.
public abstract class Play : IDisposable
{
	protected readonly string Folder = Path.Combine(Path.GetTempPath(), "puppy-" + Guid.NewGuid().ToString("N"));
	protected static readonly Color Beige = new Color32(227, 200, 167, 255);
	protected static readonly Color White = new Color32(255, 255, 255, 255);
	readonly StringWriter log = new StringWriter();
	protected Game game;

	protected string Run(params string[] commands)
	{
		if (game == null) game = new Game(Folder, log);
		int from = log.GetStringBuilder().Length;
		foreach (string command in commands) game.Run(command);
		return log.ToString().Substring(from);
	}

	protected void Restart()
	{
		Run("quit");
		game = new Game(Folder, log);
	}

	// From the start menu through the level map to the end of the run, just after the results load.
	protected string FinishLevel(int level)
	{
		return Run("tap play", "tap " + level, "tap Pref_PIBLauncher", "wait 11.5");
	}

	protected static GC_LevelManager Manager { get { return GC_LevelManager.lvlManager; } }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static SpriteRenderer Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>(); }
	protected static string Text(string name) { return Find(name).guiText.text; }
	protected static int Count(string name) { return Engine.Live().Count(g => g.name == name); }
	protected static Vector3 Camera1 { get { return Find("Main Camera1").transform.position; } }

	// Calls into the game from within a frame's Update, as the game's own scripts do.
	protected void InFrame(Action call)
	{
		new GameObject("test hook").AddComponent<Hook>().call = call;
		Run("wait 0.02");
	}

	class Hook : MonoBehaviour
	{
		public Action call;
		void Update() { if (call != null) call(); call = null; }
	}

	// A touch that begins on the object and stays down until Release.
	protected static void Press(string name)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(Find(name).GetComponent<Collider2D>().Middle);
		Input.current = new[] { new Touch { position = at, phase = TouchPhase.Began } };
		Engine.Step();
		Input.current = new[] { new Touch { position = at, phase = TouchPhase.Stationary } };
	}

	protected static void Release(TouchPhase phase = TouchPhase.Ended)
	{
		Input.current = new[] { new Touch { position = Input.current[0].position, phase = phase } };
		Engine.Step();
		Input.current = new Touch[0];
	}

	public void Dispose()
	{
		string text = log.ToString();
		if (game != null && !game.Ended) game.Run("quit");
		Directory.Delete(Folder, true);
		Match exception = Regex.Match(text, @"^\w*Exception:.*\n.*", RegexOptions.Multiline);
		Assert.False(exception.Success, exception.Value);
	}
}
