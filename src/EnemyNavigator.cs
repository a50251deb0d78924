using UnityEngine;

/// <summary>
/// This entity moves the enemy ship trought the rings in game.
/// </summary>
public class EnemyNavigator : MonoBehaviour {
	public GameObject center; // The center of the level
	public float angle; // Where it currently is
	private float rolling; // For roll animations 
	private float radiusChange; // Zoom animations
	
	public float radiusA = 1.08f; // A bit bigger than triggers
	public float radiusB = 0.08f;
	public float radiusRailSize = 1f; // Size in units of a rail
	private Vector3 prevPos; // For making them look where they go

	public bool rightWay = true; // Change with SwitchWay()
	public float speed = 5f;

	private FxManager soundManager;
	private float initialZ = 100f;

	private void Start () {
		if (this.center == null)
			this.center = GameObject.Find ("Center");
		this.soundManager = GameObject.Find ("LevelManager").GetComponent<FxManager> ();
	}

	/// <summary>
	/// Call it right after create the enemy.
	/// </summary>
	/// <param name="initial">Initial angle in degrees.</param>
	/// <param name="extraR">Distance to the center from start line.</param>
	public void Allocate(float initial, float extraR) {
		this.angle = initial;
		this.radiusA += extraR;
		this.radiusB += extraR;
	}

	public void SpeedUp() {
		// Caps how far out a speed-up can push the orbit; further requests still roll and play
		// sound but do not widen it.
		if (this.radiusA < 13 && this.radiusB < 11)
			this.radiusChange += this.radiusRailSize;
		this.rolling = 360f;
		EnsureMinSpeed (true);
		this.soundManager.RollingSound (); // Play sound
	}

	public void SpeedDown() {
		// Keeps the orbit from shrinking below these radii on a speed-down.
		if (this.radiusA > 6 && this.radiusB > 4)
			this.radiusChange -= this.radiusRailSize;
		this.rolling = 360f;
		EnsureMinSpeed (false);
		this.soundManager.RollingSound (); // Play sound
	}

	public void SwitchWay() {
		this.rightWay = !this.rightWay;
		this.soundManager.RollingSound (); // Play sound
	}

	private void EnsureMinSpeed(bool positive) {
		// Only a near-zero speed is nudged; speeding up sets it to 0.01, slowing down subtracts
		// 0.01 so it may go just below zero.
		if (this.speed > -0.01f && this.speed < 0.01f)
			// Too slow to compute, reset with a minumum speed
			if (positive)
				this.speed = 0.01f;
			else
				this.speed -= 0.01f;
	}
	
	private void FixedUpdate () {
		// Move the controlled object
		if (this.rightWay) 
			this.angle += this.speed * Time.deltaTime;
		else
			this.angle -= this.speed * Time.deltaTime;
		// Elliptical orbit: radiusA stretches x and radiusB stretches y. Angle is treated as
		// radians by Cos and Sin.
		float x = Mathf.Cos(this.angle) * this.radiusA;
		float y = Mathf.Sin(this.angle) * this.radiusB;
		// initialZ starts at 100 and drops 0.5 per physics step, so the enemy flies in from depth
		// over 200 steps and then stays at z = 0.
		this.transform.position = center.transform.position + new Vector3 (x, y, this.initialZ);
		// Turning steering wheel
		Turning ();
		// Rolling (visual effect)
		Rolling ();
		// Save last position for computing differences
		this.prevPos = this.transform.position;
		// Entering the center
		this.radiusA -= 0.001f;
		this.radiusB -= 0.001f;
		if (this.initialZ > 0)
			this.initialZ -= 0.5f;
	}

	private void Turning () {
		// Rotating the ship to the proper side
		Vector3 distance = this.transform.position - this.prevPos;
		distance.z = 0;
		Quaternion rotation = Quaternion.LookRotation (distance);
		this.transform.rotation = rotation;
		// The enemy model faces sideways, so it is turned a quarter turn about z after facing its
		// travel direction.
		this.transform.Rotate (0, 0, 90);
	}

	private void Rolling () {
		// Rolling animation (temporal)
		if (this.rolling > 0) {
			// Roll starts at 360 and falls by 360 per second, each frame adding the remaining
			// amount as extra z rotation.
			this.rolling -= 360 * Time.deltaTime;
			this.transform.Rotate (0, 0, this.rolling);
		}
		// Only perform when there is some zoom animation
		if (this.radiusChange == 0)
			return;
		// Radius moves one rail per second until the pending change is used up.
		float speedZoom = this.radiusRailSize * Time.deltaTime;
		if (this.radiusChange >= 0) {
			if (this.radiusChange > speedZoom) {
				this.radiusChange -= speedZoom;
				this.radiusA += speedZoom;
				this.radiusB += speedZoom;
			}
			else
				this.radiusChange = 0;

		} else { // Less than zero, zooming out
			if (this.radiusChange < -speedZoom) {
				this.radiusChange += speedZoom;
				this.radiusA -= speedZoom;
				this.radiusB -= speedZoom;
			} else
				this.radiusChange = 0;
		}
	}
}
