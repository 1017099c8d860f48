// A plain stand-in for the Unity engine, not Unity itself: only the members the game's scripts
// call, with no drawing and no physics (the host sends OnTriggerEnter), plus the host's hands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeInHierarchy { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Only sets this object's flag, since there are no parents here, unlike Unity, where
		/// activeInHierarchy also needs every parent active.
		/// </summary>
		public void SetActive (bool value) {
			activeInHierarchy = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A message no component handles is dropped silently in this stub; Unity's default
		/// SendMessage logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ())
				Engine.Call (component, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
		internal bool started;
		public string tag { get { return gameObject.tag; } }
	}

	public class Collider : Component {}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return prefs.GetValueOrDefault (key) as int? ?? 0;
		}

		public static string GetString (string key) {
			return prefs.GetValueOrDefault (key) as string ?? "";
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static void SetString (string key, string value) {
			Set (key, value);
		}

		/// <summary>
		/// Also prints each write, which Unity's PlayerPrefs does not.
		/// </summary>
		static void Set (string key, object value) {
			prefs[key] = value;
			Console.WriteLine ("PlayerPrefs " + key + " = " + value);
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		/// <summary>
		/// Always 0 in this stub; Unity gives the build index of the loaded scene.
		/// </summary>
		public static int loadedLevel { get { return 0; } }
		// The host builds the scene named loadedLevelName while this is set, then clears it.
		public static bool isLoadingLevel;

		public static void LoadLevel (string name) {
			Engine.objects.Clear ();
			Engine.invokes.Clear ();
			loadedLevelName = name;
			isLoadingLevel = true;
		}

		/// <summary>
		/// Ignores the index and reloads the current scene, unlike Unity, which loads the scene at
		/// that build index.
		/// </summary>
		public static void LoadLevel (int index) {
			LoadLevel (loadedLevelName);
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Input {
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}

		// The host's hand, not Unity: holds a key down for the next frame.
		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		internal static void Release () {
			pressed.Clear ();
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int)Math.Floor (f);
		}
	}

	// The host's hands, not Unity: the loaded scene, the game clock and the frame step.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		public static double time;

		internal static void Call (Component component, string methodName, object value) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}

		static Component[] Active () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToArray ();
		}

		// Runs one frame: Awake and Start once, Update, due Invokes, LateUpdate, then keys are released.
		public static void Step (float seconds) {
			time += seconds * Time.timeScale;
			foreach (Component component in Active ()) {
				if (!component.started) {
					component.started = true;
					Call (component, "Awake", null);
					Call (component, "Start", null);
				}
				Call (component, "Update", null);
			}
			foreach (var invoke in invokes.ToArray ()) {
				if (Time.time >= invoke.due) {
					invokes.Remove (invoke);
					Call (invoke.target, invoke.method, null);
				}
			}
			foreach (Component component in Active ())
				Call (component, "LateUpdate", null);
			Input.Release ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable;
	}
}
