using UnityEngine;

/// <summary>
/// Collectable that the ship picks up for its points.
/// </summary>
public class CollectiveObject : MonoBehaviour {
	public int points = 500; // Given when collected
	private FxManager soundManager; // For the coin sound
	private GameManager gameManager; // For the score

	private void Awake () {
		this.soundManager = GameObject.Find ("LevelManager").GetComponent<FxManager> ();
		this.gameManager = GameObject.Find ("LevelManager").GetComponent<GameManager> ();
	}

	/// <summary>
	/// Plays the coin sound and gives its points.
	/// </summary>
	public void HitTaken () {
		this.soundManager.CoinSound ();
		this.gameManager.Score (this.points);
	}
}
