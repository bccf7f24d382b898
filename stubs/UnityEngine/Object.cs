// Stands in for the Unity engine, which no package registry serves: objects, their components and the level that holds them.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// keeps the target's GameObject in the level through level loads
		public static void DontDestroyOnLoad (Object target) {
			var component = target as Component;
			(component != null ? component.gameObject : (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> level = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			level.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.call(component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find(component => component is T);
		}

		/// <summary>
		/// This searches every object in the level, whereas Unity matches only active objects and
		/// also accepts paths with slashes.
		/// </summary>
		public static GameObject Find (string name) {
			return level.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}
}
