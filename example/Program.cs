using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Plays the engine's part: boots scene 0 and reads typed commands as the player's keys and button clicks.
/// </summary>
public static class Program {
	public static void Main () {
		Scenes.Register ();
		Engine.Boot (0);
		PrintScreen ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (Run (words))
				PrintScreen ();
			else
				Console.WriteLine ("Unknown command or object: " + line);
		}
	}

	/// <summary>
	/// wait S, key NAME or click OBJECT METHOD [ARG]; false when the command can't be done.
	/// </summary>
	private static bool Run (string[] words) {
		if (words[0] == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			Engine.Run (seconds);
			return true;
		}
		if (words[0] == "key" && words.Length == 2 && Enum.TryParse (words[1], out KeyCode key)) {
			Engine.Press (key);
			Engine.Frame ();
			return true;
		}
		if (words[0] != "click" || words.Length < 3 || words.Length > 4)
			return false;
		GameObject target = GameObject.Find (words[1]);
		if (target == null)
			return false;
		// A UI button calls a public method of a script on the object, with at most one argument
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo method = script.GetType ().GetMethod (words[2]);
			if (method == null || method.GetParameters ().Length != words.Length - 3)
				continue;
			object[] args = words.Length == 3 ? null : new object[] { Convert.ChangeType (words[3], method.GetParameters ()[0].ParameterType, CultureInfo.InvariantCulture) };
			method.Invoke (script, args);
			Engine.Frame ();
			return true;
		}
		return false;
	}

	/// <summary>
	/// The scene's build index, each active object's Text that is on, the GUI labels and the selection.
	/// </summary>
	private static void PrintScreen () {
		Console.WriteLine ("--- scene " + SceneManager.GetActiveScene ().buildIndex);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ())
			if (text.enabled)
				Console.WriteLine (text.gameObject.name + ": " + text.text);
		foreach (string label in GUI.labels)
			Console.WriteLine ("GUI: " + label);
		foreach (EventSystem events in UnityEngine.Object.FindObjectsOfType<EventSystem> ())
			if (events.currentSelectedGameObject != null)
				Console.WriteLine ("Selected: " + events.currentSelectedGameObject.name);
	}
}
