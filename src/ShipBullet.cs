using UnityEngine;

using PicaVoxel;

/// <summary>
/// Script attached to every bullet prefab object.
/// </summary>
public class ShipBullet : MonoBehaviour
{
	public Object Owner; // Who shot it
	public Vector3 Velocity; // How fast are they moving
	public float Lifetime; // How long to display before destroying them
	private Exploder exploder; // For destroying terrain pieces

	/// <summary>
	/// Inits the bullet with specific properties
	/// </summary>
	/// <param name="owner">Owner.</param>
	/// <param name="position">Position.</param>
	/// <param name="velocity">Velocity.</param>
	/// <param name="life">Life.</param>
	public void Init (Object owner, Vector3 position, Vector3 velocity, float life) {
		// Bullets are pooled; Init is the only place that reactivates one, and every field is
		// overwritten each time.
		this.exploder = GetComponent<Exploder> ();
		this.Owner = owner;
		transform.position = position;
		this.Velocity = velocity;
		this.Lifetime = life;
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Handle positionning and lifetime.
	/// </summary>
	void Update ()
	{
		// Lifetime counts down in seconds; once it reaches zero the bullet is deactivated for
		// reuse.
		Lifetime -= Time.deltaTime;

		if (Lifetime <= 0) {
			// Hide due to the fact that we reuse them later
			gameObject.SetActive (false);
		}

		// Velocity is applied per frame, not per second, so bullet speed depends on frame rate.
		transform.Translate (Velocity, Space.World);
		transform.rotation = Quaternion.LookRotation (Velocity);
	}

	/// <summary>
	/// Handle collision with enemies.
	/// </summary>
	/// <param name="col">Collider.</param>
	private void OnTriggerEnter (Collider col) {
		// Only layer 11 objects react; a bullet passing anything else keeps flying.
		if (col.gameObject.layer == 11) { // Destructibles
			DestructibleObject destructible = col.gameObject.GetComponentInParent<DestructibleObject>();
			Volume vol = col.gameObject.GetComponentInParent<Volume>();
			if (destructible != null)
				destructible.HitTaken (); // Give 100 points
			if (vol != null)
				vol.Destruct (3f, true); // Destroy the voxel object
			// The bullet goes back to the pool on its first hit, so it never hits twice.
			gameObject.SetActive(false);
		}
	}
}
