using UnityEngine;

/// <summary>
/// This entity creates elements in game.
/// </summary>
public class EnemyFactory : MonoBehaviour {
	public GameObject prefab; // What to create
	private Vector4[] spawns; // When and how to create
	private int counter; // Counting
	public float minR = 4f; // Minimum radius around the central point
	public bool infinite = true; // Recycle spawn data

	/// <summary>
	/// Awake runs before any Start, so the wave file must be parsed here; an empty enemy list makes
	/// spawns[0] throw and nothing is ever scheduled.
	/// </summary>
	private void Awake () {
		transform.GetComponent<DataLoader> ().Init ();
		spawns = transform.GetComponent<DataLoader> ().getEnemies ();
		Vector4 data = spawns [counter];
		this.Invoke ("SpawnEnemy", data.x);
	}
	
	private void SpawnEnemy () {
		// data.x is the delay before the next spawn, data.y the start angle, data.z extra radius
		// beyond minR, and data.w its sign picks the direction.
		Vector4 data = spawns [counter];
		GameObject enemy = CreateEnemy ();
		AllocateEnemy (enemy, data.y, minR + data.z, (data.w >= 0));
		// Check if the cycling is needed
		if (this.infinite)
			counter = (++counter) % spawns.Length; 
		else
			counter++;
		// If possible, schedule the nex creation
		if (counter < spawns.Length)
			this.Invoke ("SpawnEnemy", data.x);
	}

	//Create the enemy from prefab.
	private GameObject CreateEnemy () {
		// Spawned at the origin; the navigator sets the real position on its first physics step.
		GameObject enemy = Instantiate (prefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		// Layer 11 is the one bullets and the player test against, so enemies without it cannot be
		// hit.
		enemy.layer = 11; // Destructibles
		enemy.transform.parent = this.transform;
		return enemy;
	}

	// Fill the enemy with the data values
	private void AllocateEnemy (GameObject enemy, float angle, float radius, bool rightWay) {
		EnemyNavigator nav = enemy.GetComponent<EnemyNavigator>();
		nav.Allocate (angle, radius); // angle in degrees, radius in units
		nav.rightWay = rightWay;
	}
}
