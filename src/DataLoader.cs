using System.Globalization; // Wave files use a decimal point
using UnityEngine;

/// <summary>
/// This class provides the infrastructure for generating levels from simple text.
/// </summary>
public class DataLoader : MonoBehaviour {
	public string filename; // File WaveX.dat within Resources
	public int number; // Number of the wave
	/// <summary>
	/// Static, so every loader shares one set of arrays and the last file parsed wins.
	/// </summary>
	private static Vector4[] blocks; // Gate's Specifications: time, vert segments, radius segments, direction
	private static Vector4[] enemies; // Enemies specifications: time, sinus segments, position segments, direction
	private bool ready; // Read only once like a real singleton

	private void Awake () {
		Init ();
	}
	
	// The initializer opens the text file and parse the values
	public void Init () {
		// ready is per instance, so another loader may still parse its file again and overwrite
		// the shared arrays.
		if (ready) // Initialized by someone else
			return;
		if (DataManager.instance != null) // Wave chosen in the menu
			this.number = DataManager.instance.CurrentWave ();
		// Open file from Resources
		TextAsset file = (TextAsset)Resources.Load (filename + number);
		if (file == null) {
			Debug.Log ("ERROR : File " + filename + " not found");
			// On a missing file the arrays stay as before, possibly null.
			return;
		}
		// Separate each line in a row
		string[] lines = file.text.Split("\n"[0]);
		bool dataReady = false;
		int i = 0; // Counter for blocks row
		int j = 0; // Counter for enemies row
		foreach (string line in lines) {
			// Fields are split on single spaces; a trailing carriage return stays on the last
			// field.
			string[] values = line.Split(" "[0]); // Split elements
			if (dataReady == false) {
				// First row ignored, but have useful information
				int bs = int.Parse(values[0]); // Number of blocks
				blocks = new Vector4[bs]; // Side effect gates
				int es = int.Parse(values[1]); // Number of enemies
				enemies = new Vector4[es]; // Side effect enemies
				dataReady = true;
			}
			else if (values.Length == 5) {
				// Add blocks and enemies to their respective rows
				if (values[0] == "B"){ // Blocks - B time vertSegs radSegs dir
					blocks[i] = new Vector4 (float.Parse(values[1], CultureInfo.InvariantCulture), float.Parse(values[2], CultureInfo.InvariantCulture), float.Parse(values[3], CultureInfo.InvariantCulture), float.Parse(values[4], CultureInfo.InvariantCulture));
					i++;
				}
				else if (values[0] == "E") { // Enemies - E time vertPos radPos dir
					enemies[j] = new Vector4 (float.Parse(values[1], CultureInfo.InvariantCulture), float.Parse(values[2], CultureInfo.InvariantCulture), float.Parse(values[3], CultureInfo.InvariantCulture), float.Parse(values[4], CultureInfo.InvariantCulture));
					j++;
				}
			}
		}
		this.ready = true;
	}

	/// <summary>
	/// Gets the enemies.
	/// </summary>
	/// <returns>The enemies Vector4[] with Vector4 the row generated in Init()</returns>
	public Vector4[] getEnemies () {
		if (ready == false)
			Init ();
		return enemies;
	}
	
	/// <summary>
	/// Gets the blocks.
	/// </summary>
	/// <returns>The blocks Vector4[] with Vector4 the row generated in Init()</returns>
	public Vector4[] getBlocks () {
		if (ready == false)
			Init ();
		return blocks;
	}
}
