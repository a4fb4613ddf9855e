// Stand-in for the Unity engine: only the members that src/ and example/ call. Nothing is rendered,
// simulated or loaded; example/ plays the engine's part (the scene, the frames, the keys).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal static List<Object> live = new List<Object> ();
		public string name;
		bool destroyed;

		public Object () {
			live.Add (this);
		}

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		// No scene is ever unloaded here, so every object already outlives a load.
		public static void DontDestroyOnLoad (Object o) {
		}

		public static void DestroyImmediate (Object o) {
			o.destroyed = true;
			live.Remove (o);
			GameObject go = o as GameObject;
			if(go is null) {
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				DestroyImmediate (child.gameObject);
			}
			foreach (Component c in go.components) {
				DestroyImmediate (c);
			}
		}
	}

	public static class Resources {
		public static T[] FindObjectsOfTypeAll<T> () where T : Object {
			// Objects come back in creation order here; Unity promises no order.
			return Object.live.OfType<T> ().ToArray ();
		}

		// No assets here: a blank placeholder named by its path.
		public static T Load<T> (string path) where T : Object, new () {
			return new T { name = path };
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool on = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return on; } }
		public bool active { get { return on; } }
		public bool activeInHierarchy { get { return on && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only this object's own components hear OnEnable or OnDisable, disabled behaviours
		/// included; Unity also tells the children whose activeInHierarchy changes and skips
		/// disabled behaviours.
		/// </summary>
		public void SetActive (bool value) {
			if(on == value) {
				return;
			}
			on = value;
			SendMessage (value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent (typeof (T));
		}

		/// <summary>
		/// Awake runs at once, and OnEnable whenever activeSelf is on, even under an inactive
		/// parent; Unity waits until the object is active in the hierarchy.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.name = name;
			c.gameObject = this;
			components.Add (c);
			c.Call ("Awake");
			if(on) {
				c.Call ("OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A method that no component has is skipped silently; Unity's SendMessage logs an error by
		/// default.
		/// </summary>
		public void SendMessage (string method) {
			foreach (Component c in components.ToArray ()) {
				c.Call (method);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		// Calls the script's own message method, private ones too, as the engine does.
		public void Call (string method) {
			for (Type t = GetType (); t != typeof (Component); t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if(m != null) {
					m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Collider : Component {
	}

	public class Transform : Component {
		Transform p;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get { return p; }
			set {
				// Setting a parent keeps localPosition; Unity's parent setter keeps the world
				// position.
				if(p) {
					p.children.Remove (this);
				}
				p = value;
				if(p) {
					p.children.Add (this);
				}
			}
		}

		public Vector3 position {
			get { return p ? p.position + localPosition : localPosition; }
			set { localPosition = p ? value - p.position : value; }
		}

		public Transform Find (string path) {
			return path.Split ('/').Aggregate (this, (t, n) => t == null ? null : t.children.Find (c => c.name == n));
		}

		public Transform FindChild (string path) {
			return Find (path);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 ();

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play () {
			Debug.Log ("audio: play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop () {
			Debug.Log ("audio: stop " + clip.name);
		}

		public void PlayOneShot (AudioClip once) {
			Debug.Log ("audio: play " + once.name + " once");
		}
	}

	public class AsyncOperation {
		public float progress;
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}

	public enum KeyCode { Escape, Menu }

	public static class Input {
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Time {
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew ();
		public static float realtimeSinceStartup { get { return (float) clock.Elapsed.TotalSeconds; } }
	}

	public static class Screen {
		public static int width = 768;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int targetFrameRate;
		public static bool runInBackground;
		// UNITY_DATA_PATH, else the working folder; made when missing, as the engine's always exists.
		public static string persistentDataPath { get { return System.IO.Directory.CreateDirectory (Environment.GetEnvironmentVariable ("UNITY_DATA_PATH") ?? ".").FullName; } }

		public static void OpenURL (string url) {
			Debug.Log ("application: open " + url);
		}

		public static void Quit () {
			Debug.Log ("application: quit");
		}

		public static AsyncOperation LoadLevelAsync (string level) {
			Debug.Log ("application: load " + level);
			return new AsyncOperation ();
		}
	}
}
