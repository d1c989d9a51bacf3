// Stand-in for the Unity engine and its ad service, which these machines lack: only the members that the
// scripts and the example call. The host (example/Program.cs) builds the objects, sets Time.deltaTime,
// Input's key and Application.persistentDataPath, and sends Awake, Start, Update and the buttons' methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Transform parent;
		public Vector3 eulerAngles;
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
		// Finds a child by name, active or not.
		public Transform Find (string name) { return GameObject.all.LastOrDefault (g => g.name == name && g.transform.parent == this)?.transform; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public string name;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name, GameObject parent = null) {
			this.name = name;
			transform = AddComponent<Transform> ();
			transform.parent = parent?.transform;
			all.Add (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public void SetActive (bool value) { activeSelf = value; }

		// Finds active objects only, as the engine does. A name with '/' walks down through children; where
		// names repeat, the newest object wins.
		public static GameObject Find (string name) {
			GameObject found = null;
			foreach (string step in name.Split ('/')) {
				found = all.LastOrDefault (g => g.name == step && g.activeSelf && g.transform.parent == found?.transform);
				if (found == null) break;
			}
			return found;
		}

		// Calls the method, public or private, on each script of the object, as the engine does.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToList ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null) m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	}

	public static class Time { public static float deltaTime; }

	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }

	public static class Application { public static string persistentDataPath = "."; }

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) { return prefs.TryGetValue (key, out object v) ? (int)v : 0; }
		public static float GetFloat (string key) { return prefs.TryGetValue (key, out object v) ? (float)v : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
	}

	public enum KeyCode { None, Escape }

	// The host holds a key for one frame, the frame that it goes down in.
	public static class Input {
		public static KeyCode held;
		public static bool GetKey (KeyCode key) { return held == key; }
		public static bool GetKeyDown (KeyCode key) { return held == key; }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool b) && b; }
		public void SetBool (string name, bool value) { bools [name] = value; }
	}

	public class AudioSource : Component {}

	public class Collision {}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public class ButtonClickedEvent {
			Action listeners;
			public void AddListener (Action call) { listeners += call; }
			public void Invoke () { listeners?.Invoke (); }
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single }

	public static class SceneManager {
		public static string loaded;
		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { loaded = sceneName; }
	}
}

// The ad service: LoadNext imports it and calls nothing of it.
namespace UnityEngine.Advertisements {}
