// Stands in for the Unity engine: the player's platform, screen, clock and random numbers.
using System;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;
		public static int targetFrameRate;
		public static string loadedLevelName;
		public static bool quit; // the game asked to quit: the host acts on it
		internal static string levelToLoad;

		public static void Quit () {
			quit = true;
		}

		// takes effect after the current frame
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static Resolution currentResolution;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Ceil (float f) {
			return (float)Math.Ceiling(f);
		}

		public static float Pow (float f, float p) {
			return (float)Math.Pow(f, p);
		}
	}

	public static class Random {
		static System.Random source = new System.Random();

		/// <summary>
		/// This value is never 1 here; Unity's Random.value can return 1.
		/// </summary>
		public static float value { get { return (float)source.NextDouble(); } }
	}
}
