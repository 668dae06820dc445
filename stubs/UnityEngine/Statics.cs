// Stand-in for the Unity engine, not the engine: time, input, saved values, screen and application.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;

		// Game time: each frame adds a fixed step times timeScale.
		public static float time { get { return (float)now; } }
	}

	public enum KeyCode
	{
		Q, W, E, LeftArrow, RightArrow, UpArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		// True in the one frame after the key is pressed.
		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Application
	{
		// The scene loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.loading = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}
}
