// Stand-in for the part of Unity's engine that the game calls: input, screen, time, randomness and levels.
// The host (the console player in example/) sets what the device would give: keys held, touches, screen size.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		public static List<string> keys = new List<string>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString().ToLowerInvariant());
		}

		public static bool GetKey(string name)
		{
			return keys.Contains(name);
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			PlayerLoop.levelToLoad = name;
		}

		public static void Quit()
		{
			PlayerLoop.quit = true;
		}
	}
}
