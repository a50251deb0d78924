using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)] // The scripts keep static state

/// <summary>
/// Runs the example's scenes on the stand-in engine, with the save data in a temporary folder and what the
/// game prints kept for the test.
/// </summary>
public abstract class GameTest : IDisposable {
	private readonly StringWriter output = new StringWriter ();
	private readonly TextWriter console = Console.Out;

	protected GameTest () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Console.SetOut (this.output);
		Scenes.Register ();
	}

	public void Dispose () {
		Console.SetOut (this.console);
		Directory.Delete (Application.persistentDataPath, true);
	}

	/// <summary>
	/// Boots the scene and runs its first frame, with that ship chosen first when one is given.
	/// </summary>
	protected static void Start (int scene, int ship = -1) {
		Engine.Boot (scene);
		if (ship >= 0)
			DataManager.instance.NewShip (ship);
		Engine.Frame ();
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name) {
		return Find<Text> (name).text;
	}

	protected static int Scene {
		get { return SceneManager.GetActiveScene ().buildIndex; }
	}

	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	protected string Printed () {
		string printed = this.output.ToString ();
		this.output.GetStringBuilder ().Clear ();
		return printed;
	}
}
