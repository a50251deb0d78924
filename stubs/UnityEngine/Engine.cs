// Stand-in for the Unity engine: its player loop, scene loading, time and keys, written from the calls in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The engine's player loop (own, not Unity's): the example drives it a frame at a time.
	/// </summary>
	public static class Engine {
		public static List<Action> scenes = new List<Action> (); // Builders, one a build index
		public static bool quit; // Set by Application.Quit
		internal static List<GameObject> objects = new List<GameObject> (); // Live objects, older first
		internal static HashSet<GameObject> doomed = new HashSet<GameObject> (); // Destroyed at the end of the frame
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> (); // Held this frame
		internal static double time; // Game time in seconds
		internal static int sceneIndex = -1;
		private static int nextScene = -1; // Requested load, -1 for none
		private static bool loading; // A builder is running: Awake waits for it
		private static List<(MonoBehaviour owner, double due, Action run)> timers = new List<(MonoBehaviour, double, Action)> ();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>
		/// Destroys every object, kept ones too, resets time, keys and quit, and loads that scene.
		/// </summary>
		public static void Boot (int index) {
			foreach (GameObject obj in objects.ToArray ())
				Kill (obj);
			doomed.Clear ();
			keys.Clear ();
			timers.Clear ();
			touching.Clear ();
			time = 0;
			quit = false;
			Load (index);
		}

		public static void Press (KeyCode key) {
			keys.Add (key);
		}

		/// <summary>
		/// Runs frames for that long, stopping when quit is set.
		/// </summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame () {
			if (nextScene >= 0)
				Load (nextScene);
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Live ())
				if (!script.started && Running (script)) {
					script.started = true;
					Send (script, "Start");
				}
			Broadcast ("FixedUpdate");
			Triggers ();
			Broadcast ("Update");
			var due = timers.FindAll (t => t.due <= time + 1e-9);
			timers.RemoveAll (t => t.due <= time + 1e-9);
			foreach (var timer in due)
				if (timer.owner)
					timer.run ();
			GUI.labels.Clear ();
			Broadcast ("OnGUI");
			foreach (GameObject obj in doomed)
				Kill (obj);
			doomed.Clear ();
			keys.Clear ();
		}

		internal static void RequestScene (int index) {
			if (index < 0 || index >= scenes.Count)
				Console.WriteLine ("Error: scene " + index + " is not in the build list");
			else
				nextScene = index;
		}

		/// <summary>
		/// Destroys what DontDestroyOnLoad does not keep, runs the builder, then Awake on the active objects.
		/// </summary>
		private static void Load (int index) {
			nextScene = -1;
			foreach (GameObject obj in objects.ToArray ()) {
				Transform root = obj.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.kept)
					Kill (obj);
			}
			sceneIndex = index;
			loading = true;
			scenes[index] ();
			loading = false;
			foreach (GameObject obj in objects.ToArray ())
				Wake (obj);
		}

		/// <summary>
		/// Runs Awake once on the components of an object that is active with its parents, and its children.
		/// </summary>
		internal static void Wake (GameObject obj) {
			if (loading || !obj.activeInHierarchy || obj.destroyed)
				return;
			foreach (Component component in obj.components.ToArray ())
				if (!component.awake) {
					component.awake = true;
					Send (component, "Awake");
				}
			foreach (Transform child in obj.transform)
				Wake (child.gameObject);
		}

		internal static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name);
			copy.layer = original.layer;
			copy.active = parent == null || original.active;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in original.components)
				copy.components.Add (component.CopyTo (copy));
			foreach (Transform child in original.transform)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		internal static void Mark (GameObject obj) {
			doomed.Add (obj);
			foreach (Transform child in obj.transform)
				Mark (child.gameObject);
		}

		private static void Kill (GameObject obj) {
			obj.destroyed = true;
			obj.transform.parent = null;
			objects.Remove (obj);
		}

		internal static void Later (MonoBehaviour owner, float delay, Action run) {
			timers.Add ((owner, time + delay, run));
		}

		/// <summary>
		/// Runs a coroutine to its next yield: WaitForSeconds resumes it after that much game time, any other
		/// yield the next frame.
		/// </summary>
		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Later (owner, wait != null ? wait.seconds : 0, () => Step (owner, routine));
			}
		}

		/// <summary>
		/// Calls the script's own method of that name, private or public, when it has one.
		/// </summary>
		internal static void Send (Component target, string message, params object[] args) {
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}

		private static List<MonoBehaviour> Live () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy)
					scripts.AddRange (obj.GetComponents<MonoBehaviour> ());
			return scripts;
		}

		private static bool Running (MonoBehaviour script) {
			return script && script.awake && script.enabled && script.gameObject.activeInHierarchy;
		}

		private static void Broadcast (string message) {
			foreach (MonoBehaviour script in Live ())
				if (script.started && Running (script))
					Send (script, message);
		}

		/// <summary>
		/// Each pair of active colliders whose centres are closer than their radii added, and were not the frame
		/// before, sends OnTriggerEnter to the scripts on both objects.
		/// </summary>
		private static void Triggers () {
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy)
					colliders.AddRange (obj.GetComponents<Collider> ());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					Enter (a, b);
					Enter (b, a);
				}
			touching = now;
		}

		private static void Enter (Collider self, Collider other) {
			foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour> ())
				if (Running (script) && other.gameObject.activeInHierarchy)
					Send (script, "OnTriggerEnter", other);
		}
	}

	public static class Time {
		public static readonly float deltaTime = 1f / 60f; // The one step each frame takes
	}

	public enum KeyCode {
		Home,
		Escape,
		Menu,
		Joystick1Button10
	}

	/// <summary>
	/// A key pressed through Engine.Press is held, and down, for one frame.
	/// </summary>
	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode {
		Single
	}

	public struct Scene {
		public int buildIndex;
	}

	/// <summary>
	/// A scene loads at the start of the next frame, the last call winning.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) {
			Engine.RequestScene (sceneBuildIndex);
		}

		public static void LoadScene (int sceneBuildIndex, LoadSceneMode mode) {
			Engine.RequestScene (sceneBuildIndex);
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = Engine.sceneIndex };
		}
	}
}
