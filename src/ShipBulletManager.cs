using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This script handles the available bullets to shot.
/// </summary>
public class ShipBulletManager : MonoBehaviour {
	private const int MAX_BULLETS = 100; // Maximum number of bullets
	public static ShipBulletManager Instance; // Instance for a singleton
	public Object BulletPrefab; // Prefab for pooling
	public List<ShipBullet> Bullets; // List of bullets in the pool

	// Use this for initialization
	void Start () {
		// Only the first manager becomes Instance; a later one destroys its own object but still
		// runs the loop below in this call.
		if (Instance == null)
			Instance = this;
		else
			Destroy(gameObject); // Came back to scene, but the singleton object persists

		// Instantiate the bullets
		for (int i = 0; i < MAX_BULLETS; i++) {
			// The pool is filled once with 100 inactive bullets; BulletPrefab must carry a
			// ShipBullet component.
			ShipBullet bullet = ((GameObject)Instantiate (this.BulletPrefab)).GetComponent<ShipBullet>();
			bullet.transform.parent = this.transform;
			bullet.gameObject.SetActive (false);
			Bullets.Add (bullet);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Spawn a bullet with the attributes.
	/// </summary>
	/// <param name="owner">Owner.</param>
	/// <param name="position">Position.</param>
	/// <param name="velocity">Velocity.</param>
	/// <param name="life">Life.</param>
	public void Spawn (Object owner, Vector3 position, Vector3 velocity, float life) {
		// If possible, find an inactive entity
		ShipBullet bull = Bullets.FirstOrDefault (bul => bul.gameObject.activeSelf == false);
		// When all 100 are in flight the shot is silently dropped.
		if (bull) // Set it ready for the player use
			bull.Init (owner, position, velocity, life);
	}
}
