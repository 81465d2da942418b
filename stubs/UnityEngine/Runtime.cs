// Stand-in for Unity 4's Time, Input, Application, PlayerPrefs and Debug. Time runs a fixed 60
// frames a second, scaled by timeScale; input is what the host (stubs/Player) sets for each frame;
// PlayerPrefs live in prefs.json in persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, sinceLoad;
		public static float timeScale { get; set; }
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }

		internal static void Reset() { now = sinceLoad = 0; timeScale = 1; deltaTime = 0; }

		internal static void Advance(float frameTime)
		{
			deltaTime = frameTime * timeScale;
			now += deltaTime;
			sinceLoad += deltaTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static bool escapeDown, mouseDown, mouseHeld, mouseUp, mousePresent;
		internal static Vector3 mousePosition;

		internal static void Clear()
		{
			current = new Touch[0];
			escapeDown = mouseDown = mouseHeld = mouseUp = mousePresent = false;
		}

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= current.Length) throw new ArgumentException("Index out of bounds.");
			return current[index];
		}

		/// <summary>
		/// Only button 0 ever reports a press, whereas Unity also answers for the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// Escape is the only key that can read as pressed.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		/// <summary>
		/// Only logs the address, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
		public static void Quit() { Engine.Quit(); }
	}

	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		static string file;

		internal static void Load(string folder)
		{
			file = Path.Combine(folder, "prefs.json");
			values = new SortedDictionary<string, object>();
			if (!File.Exists(file)) return;
			foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
				values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString();
		}

		internal static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
	}
}
