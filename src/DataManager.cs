using UnityEngine;
using System.IO;	

/// <summary>
/// This class manages persistent data in and out the game.
/// </summary>
public class DataManager : MonoBehaviour
{
	/// <summary>
	/// Class with variables that will be recorede in file.
	/// </summary>
	[System.Serializable]
	class SaveGame 
	{
		public int lastScore = 0; // The last score obtained in game
		public int topScore = 0; // Keep the best
		public int currentWave = 3; // Next wave to play, 1-5
		public int currentShip = 0; // Next ship in beginning, 0-3
		public int currentTrack = 2; // Next track in game
	}
	private static SaveGame savedGame; // Data object
	// Singleton variable
	public static DataManager instance = null;

	// Keep data on this object
	void Awake () {
		if (instance == null) {
			print("First data manager, instance activated ");
			// Keeps the only manager alive across scene loads so the save data is held in memory.
			DontDestroyOnLoad(this.gameObject); // Persists trought scenes
			savedGame = new SaveGame(); // Set object for savings
			instance = this; // Ensure only one instance
			// Loading after creating defaults means a missing or unreadable file leaves the
			// defaults.
			Load (); // Load previous saves
		} else if (instance != this) {
			Destroy (this.gameObject); // Remove potential duplicates
			print("Duplicate data manager self-destructing!");
		}
	}

	/// <summary>
	/// Save the state of the game to external file.
	/// </summary>
	public static void Save () {
		Debug.Log ("Saving data : " + Application.persistentDataPath + "/starLoopData.gd");
		// Overwrites the whole file with the current data as JSON.
		File.WriteAllText (Application.persistentDataPath + "/starLoopData.gd", JsonUtility.ToJson (savedGame)); // Path for permissions
		Debug.Log ("Data saved :" + savedGame);
	}

	/// <summary>
	/// Load the file and populate the static object.
	/// </summary>
	public static void Load () {
		// Check file exists
		if (File.Exists (Application.persistentDataPath + "/starLoopData.gd")) {
			Debug.Log ("Loading previous data : " + Application.persistentDataPath + "/starLoopData.gd");
			try {
				SaveGame loaded = JsonUtility.FromJson<SaveGame> (File.ReadAllText (Application.persistentDataPath + "/starLoopData.gd"));
				// Only replaces the defaults when the file parsed into an object.
				if (loaded != null)
					savedGame = loaded;
			} catch (System.ArgumentException) {
				// Unreadable save, keep the defaults
			}
			Debug.Log ("Data loaded :" + savedGame);
		}
	}

	/// <summary>
	/// Sets the last score and if it is a top one.
	/// </summary>
	/// <param name="newScore">New score.</param>
	public void NewScore(int newScore) {
		savedGame.lastScore = newScore;
		// The top score only grows; an equal score leaves it alone.
		if (savedGame.lastScore > savedGame.topScore)
			savedGame.topScore = savedGame.lastScore;
	}

	/// <summary>
	/// Gets the top score as int.
	/// </summary>
	/// <returns>The top score in int value.</returns>
	public int TopScoreRaw() {
		return savedGame.topScore;
	}

	/// <summary>
	/// Gets the top score in string with ## cents.
	/// </summary>
	/// <returns>The top score in string with ## cents</returns>
	public string TopScore() {
		// A top score of 0 formats as an empty string.
		return savedGame.topScore.ToString("##,#");
	}
	
	/// <summary>
	/// Sets the new ship value.
	/// </summary>
	/// <param name="newShip">New ship number.</param>
	public void NewShip(int newShip) {
		savedGame.currentShip = newShip;
		Debug.Log ("SET SHIP :" + savedGame.currentShip);
	}

	/// <summary>
	/// Sets the new wave number.
	/// </summary>
	/// <param name="newWave">New wave number.</param>
	public void NewWave(int newWave) {
		savedGame.currentWave = newWave;
		Debug.Log ("New Wave :" + savedGame.currentWave);
	}

	/// <summary>
	/// Sets the new track number.
	/// </summary>
	/// <param name="newTrack">New track number.</param>
	public void NewTrack(int newTrack) {
		savedGame.currentTrack = newTrack;
		Debug.Log ("New Track :" + savedGame.currentTrack);
	}

	/// <summary>
	/// Gets the current ship.
	/// </summary>
	/// <returns>The current ship number.</returns>
	public int CurrentShip() {
		Debug.Log ("GET SHIP :" + savedGame.currentShip);
		return savedGame.currentShip;
	}
	
	/// <summary>
	/// Gets the current wave.
	/// </summary>
	/// <returns>The current wave number.</returns>
	public int CurrentWave() {
		return savedGame.currentWave;
	}
	
	/// <summary>
	/// Gets the current track.
	/// </summary>
	/// <returns>The current track number.</returns>
	public int CurrentTrack() {
		return savedGame.currentTrack;
	}
}
