// Stand-in for the Unity engine, written from this project's callers (not Unity's code): time, log,
// saved preferences, random numbers, the application and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Debug
	{
		static string last;

		/// <summary>Writes the message as a line; a line equal to the one before is not written again.</summary>
		public static void Log(object message)
		{
			string line = message?.ToString() ?? "Null";
			if (line != last)
				Console.WriteLine(line);
			last = line;
		}

		public static void LogError(object message) => Log("Error: " + message);
	}

	/// <summary>
	/// Kept in a file, by default .playerprefs in the user's home folder; the setting PLAYERPREFS_FILE
	/// names another.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, string> values;

		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedPath != FilePath)
				{
					loadedPath = FilePath;
					values = File.Exists(loadedPath)
						? File.ReadAllLines(loadedPath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) =>
			Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A whole number from min up to max, max excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static string identifier = "com.example.citydriver";
		public static int targetFrameRate = -1;

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>Ends the host's loop.</summary>
		public static void Quit() => Engine.quitting = true;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) => Engine.labels.Add(text);
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
