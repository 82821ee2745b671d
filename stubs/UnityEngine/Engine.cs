// Stand-in for the Unity engine: time, coroutines, the log, saved settings, the screen and sprites.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Coroutine wait_for;
		internal double wait_until;
		internal int stepped_frame;
		internal bool done;
	}

	public static class Debug
	{
		/// <summary>
		/// Logs go to standard error here rather than to a Unity console, keeping standard output
		/// for the view lines.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
	}

	/// <summary>
	/// Kept for the life of the process, across scenes.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Settings live only in memory and vanish when the process ends, unlike Unity, which saves
		/// PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static float GetFloat(string key, float default_value) { return prefs.TryGetValue(key, out object v) && v is float f ? f : default_value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key, string default_value) { return prefs.TryGetValue(key, out object v) && v is string s ? s : default_value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
