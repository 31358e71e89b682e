// Stand-in for the Unity engine, not a rebuild of it: only the members the game's scripts call, and
// Engine, the few calls a host (the example, the tests) needs to build scenes and run frames. What a
// player would see or hear prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>A GameObject goes with its scripts and children, out of the scene.</summary>
		public static void Destroy (Object obj) {
			// Destruction takes effect at once here, unlike Unity, which delays it until after the
			// current Update loop.
			obj.destroyed = true;
			if (!(obj is GameObject go)) return;
			Engine.objects.Remove (go);
			foreach (var c in go.components) c.destroyed = true;
			foreach (var child in Engine.objects.Where (o => ReferenceEquals (o.transform.parent, go.transform)).ToList ())
				Destroy (child);
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Renderer renderer => GetComponent<Renderer> ();
		/// <summary>
		/// Only activeSelf changes here. Children of an inactive object stay findable, and no
		/// OnEnable or OnDisable runs, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		/// <summary>An active object of the scene, else null.</summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);

		/// <summary>Runs that method, public or private, on each script of the object.</summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (var m in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (m, methodName, value);
			if (!received) Console.WriteLine ("error: SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		/// <summary>A direct child of that name, else null.</summary>
		public Transform FindChild (string name) =>
			Engine.objects.FirstOrDefault (o => ReferenceEquals (o.transform.parent, this) && o.name == name)?.transform;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Exact comparison here, unlike Unity's Vector3 ==, which treats very close vectors as
		/// equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => (x, y, z).GetHashCode ();
	}

	public class Renderer : Behaviour { }
	public class Collider : Component { }
	public class Canvas : Behaviour { }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play () => PlayClipAtPoint (clip, transform.position);
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			if (AudioListener.volume > 0 && clip != null) Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public static class Resources {
		/// <summary>A file of that name in the Resources folder beside the running program, else null.</summary>
		public static T Load<T> (string path) where T : Object, new () {
			var dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			return Directory.Exists (dir) && Directory.GetFiles (dir, path + ".*").Length > 0 ? new T { name = path } : null;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		/// <summary>
		/// Values live only in memory here, unlike Unity's PlayerPrefs, which persist between runs.
		/// </summary>
		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) => Engine.keys.Contains (key);
		public static bool GetKeyDown (KeyCode key) => GetKey (key) && !Engine.lastKeys.Contains (key);
	}

	public static class Application {
		public static void LoadLevel (string name) => Engine.Load (name);
		public static void OpenURL (string url) => Console.WriteLine ("open URL: " + url);
		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine ("log: " + message);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's side, for a host: the scene's objects, a builder a scene name, the frame step.</summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public const float frameSeconds = 0.1f;
		public static float time;
		public static bool quit;
		internal static KeyCode [] keys = { }, lastKeys = { };
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new List<(MonoBehaviour, IEnumerator, float)> ();

		/// <summary>Destroys the current scene's objects and builds the named one.</summary>
		public static void Load (string name) {
			if (!scenes.TryGetValue (name, out var build)) {
				Console.WriteLine ("error: no scene " + name);
				return;
			}
			foreach (var go in objects.ToList ()) Object.Destroy (go);
			Console.WriteLine ("scene: " + name);
			build ();
		}

		/// <summary>One frame, with those keys held.</summary>
		public static void Step (float seconds = frameSeconds, params KeyCode [] held) {
			keys = held;
			// Awake and Start both wait for the next Step here, unlike Unity, which calls Awake as
			// soon as an active object's script is added or its scene is loaded.
			var scripts = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			var fresh = scripts.Where (m => !m.started).ToList ();
			foreach (var m in fresh) m.started = true;
			foreach (var m in fresh) Call (m, "Awake");
			foreach (var m in fresh) Call (m, "Start");
			foreach (var m in scripts) Call (m, "Update");
			foreach (var c in coroutines.Where (c => c.wake <= time).ToList ()) {
				coroutines.Remove (c);
				Resume (c.owner, c.routine);
			}
			time += seconds * Time.timeScale;
			lastKeys = keys;
			keys = new KeyCode [0];
		}

		/// <summary>A clean engine, for tests: no objects, saved data or ads state.</summary>
		public static void Reset () {
			foreach (var go in objects.ToList ()) Object.Destroy (go);
			coroutines.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.timeScale = AudioListener.volume = 1;
			time = 0;
			lastKeys = new KeyCode [0];
			quit = false;
			Advertisement.Reset ();
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (owner.destroyed || !routine.MoveNext ()) return;
			coroutines.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static bool Call (MonoBehaviour m, string method, object value = null) {
			var info = m.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m.destroyed || info == null) return false;
			// A script's exception propagates to the caller here, unlike Unity, which logs it and
			// keeps running the frame.
			info.Invoke (m, BindingFlags.DoNotWrapExceptions, null, info.GetParameters ().Length == 0 ? null : new [] { value }, null);
			return true;
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Behaviour { }

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
