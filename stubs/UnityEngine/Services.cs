// Stand-in for the Unity engine: files, save data, screen, sound and the plain components, written from the
// calls in src/. Sounds and clips are named placeholders that write a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>
		/// The file named path, any extension, in the Resources folder beside the program; null when there is none.
		/// </summary>
		public static Object Load (string path) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			string[] files = Directory.Exists (folder) ? Directory.GetFiles (folder, path + ".*") : new string[0];
			return files.Length == 0 ? null : new TextAsset { name = path, text = File.ReadAllText (files[0]) };
		}
	}

	public static class Application {
		private static string dataPath;
		public static int targetFrameRate;

		/// <summary>
		/// A folder under the user's local data folder, created if missing; settable (own), so tests use another.
		/// </summary>
		public static string persistentDataPath {
			get {
				if (dataPath == null)
					dataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "arcade-shooter");
				Directory.CreateDirectory (dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Open URL: " + url);
		}
	}

	/// <summary>
	/// Public fields to and from JSON; text that does not parse throws ArgumentException.
	/// </summary>
	public static class JsonUtility {
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson (object obj) {
			return JsonSerializer.Serialize (obj, obj.GetType (), options);
		}

		public static T FromJson<T> (string json) {
			try {
				return JsonSerializer.Deserialize<T> (json, options);
			} catch (JsonException e) {
				throw new ArgumentException (e.Message, e);
			}
		}
	}

	public static class Screen {
		public const int width = 1280;
		public const int height = 720;
	}

	public static class GUI {
		public static List<string> labels = new List<string> (); // This frame's labels (own), for the example

		public static void Label (Rect position, string text, GUIStyle style) {
			labels.Add (text);
		}
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	/// <summary>
	/// A placeholder clip: a name and no sound.
	/// </summary>
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	/// <summary>
	/// Each sound writes a line with the clip's name.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play () {
			this.isPlaying = true;
			Console.WriteLine ("Music: " + this.clip.name);
		}

		public void Stop () {
			this.isPlaying = false;
			Console.WriteLine ("Music stopped");
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			Console.WriteLine ("Sound: " + clip.name + " " + volumeScale.ToString ("0.##"));
		}
	}

	public class ParticleSystem : Component {
		public int particleCount;

		public void Emit (int count) {
			this.particleCount += count;
		}
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// A sphere at the object's position (own: radius).
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
