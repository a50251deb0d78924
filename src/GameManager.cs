using UnityEngine;
using UnityEngine.UI; // For canvas text

/// <summary>
/// Keeps track of basic game information, such as score and lifes.
/// </summary>
public class GameManager : MonoBehaviour {
	public Text scoreText; // Score canvas text
	public Text lifeText; // Life canvas text
	public Text multiText; // Multiplier canvas text
	public Text topScoreText; // Top score canvas
	/// <summary>
	/// Static so the score survives scene objects being rebuilt; Start resets it to zero for each
	/// game.
	/// </summary>
	public static int score; // Current score
	public static int multiplier = 1; // Current mutliplier
	private ShipController player; // Pointer to player entity
	private ResetFactory eraser; // Eraser

	private void Start () {
		this.player = GameObject.Find ("Player").GetComponent<ShipController> (); // Find player
		this.eraser = GameObject.Find ("Elements").GetComponent<ResetFactory> (); // Find level objects manager
		// Get top score
		string topScore = DataManager.instance.TopScore ();
		// The ship choice is read from the persistent data manager, which must already exist from
		// an earlier scene.
		int shipNum = DataManager.instance.CurrentShip ();
		Debug.Log("GameManager.dataGame.currentShip : " + shipNum);
		this.player.SelectShip (shipNum);
		// Add blanks to canvas
		if (this.topScoreText != null)
			this.topScoreText.text = (topScore != null) ? topScore: "---";
		score = 0; // Initial score
		multiplier = 1; // Initial multiplier
	}

	/// <summary>
	/// Increase score by amount of points.
	/// </summary>
	/// <param name="points">Points to add.</param>
	public void Score (int points) {
		// Points scale with the multiplier, e.g. a 100-point hit at multiplier 3 adds 300.
		GameManager.score += points * multiplier; // Compound score
		// With "##,#" a score of 0 formats as an empty string.
		this.scoreText.text = GameManager.score.ToString ("##,#"); // Add to canvas
		// Every scoring hit also raises the player's shot count by a tenth.
		this.player.IncreaseMultiplier (); // Add to multiplier - hack in design
	}

	/// <summary>
	/// Show the initial lifes.
	/// </summary>
	/// <param name="lifes">Number of lifes.</param>
	public void InitLifes (int lifes) {
		this.lifeText.text = "L " + lifes; // Add to life canvas
	}

	/// <summary>
	/// Cleans the elements and reset graphic interface.
	/// </summary>
	/// <param name="lifes">Lifes.</param>
	public void Clean (int lifes) {
		this.lifeText.text = "L " + lifes; // Add to life canvas
		this.UpdateMultiplier (1); // Back to the first multiplier, with its canvas
		this.eraser.DestroyAll (); // Destroy all gameobjects inside the Elements child
	}

	/// <summary>
	/// Updates the multiplier.
	/// </summary>
	/// <param name="newMulti">New multiplier value.</param>
	public void UpdateMultiplier (int newMulti) {
		multiplier = newMulti;
		this.multiText.text = "X " + multiplier;
	}

	/// <summary>
	/// Tell data manager to save new top score and switch scene.
	/// </summary>
	public void FinishGame () {
		// The score must be stored before the scene switch, since the ranking screen reads it
		// next.
		DataManager.instance.NewScore(score);
		transform.GetComponent<LevelManager> ().JumpNextScene ();
	}
}
