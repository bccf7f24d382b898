// Stands in for the Unity engine's input devices: each answers what the host set for the current frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		/// <summary>
		/// An axis that was never set gives 0 here, whereas Unity throws for an axis missing from
		/// its input settings.
		/// </summary>
		public static float GetAxis (string name) {
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}

		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}

		public static void PressKey (KeyCode key) {
			keysDown.Add(key);
		}

		internal static void clear () {
			axes.Clear();
			keysDown.Clear();
			touches = new Touch[0];
		}
	}
}
