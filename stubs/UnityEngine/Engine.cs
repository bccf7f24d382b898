// Stands in for the Unity engine's player loop: level loads, and frames that call Start and Update on every MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action<string> buildLevel; // the host's scenes

		// every object not kept by DontDestroyOnLoad leaves the level, then the host builds the named one
		public static void LoadLevel (string name) {
			// Dropped objects get no OnDisable or OnDestroy call here, unlike in Unity.
			GameObject.level.RemoveAll(o => !o.kept);
			Application.loadedLevelName = name;
			buildLevel(name);
		}

		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (var o in GameObject.level.ToArray()) {
				foreach (var c in o.components) {
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
				}
			}
			foreach (var b in behaviours) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (var b in behaviours) call(b, "Update");
			Input.clear();
			var level = Application.levelToLoad;
			Application.levelToLoad = null;
			if (level != null) LoadLevel(level);
		}

		// Awake, Start and Update may be private or public
		internal static void call (Component component, string method) {
			var m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(component, null);
		}
	}
}
