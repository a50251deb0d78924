using UnityEngine;

/// <summary>
/// Enemy that bullets and the ship destroy, for 100 points.
/// </summary>
public class DestructibleObject : MonoBehaviour {
	private FxManager soundManager; // For the explosion
	private GameManager gameManager; // For the score

	private void Awake () {
		this.soundManager = GameObject.Find ("LevelManager").GetComponent<FxManager> ();
		this.gameManager = GameObject.Find ("LevelManager").GetComponent<GameManager> ();
	}

	/// <summary>
	/// Explodes and gives 100 points.
	/// </summary>
	public void HitTaken () {
		this.soundManager.ExplosionSound (transform.position);
		this.gameManager.Score (100);
	}
}
