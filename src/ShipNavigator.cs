using UnityEngine;

/// <summary>
/// This class controls how the player moves.
/// </summary>
public class ShipNavigator : MonoBehaviour {
	public GameObject center; // Center of the game
	public float angle; // Current angle in level
	private float rolling; // For roll animation
	private float radiusChange; // For zoom animation
	
	public float radiusA = 5.5f; // Slightly greater than of the triggers
	public float radiusB = 3.5f; // Sinusoidal diameters
	public float radiusRailSize = 1f; // Size of trigger ring
	private Vector3 prevPos; // Turning attribute

	public bool rightWay = true; // Can be change with SwitchWay()
	public float speed = 5f; // Initial speed, can be change

	/// <summary>
	/// Reset restores these values; they match the field defaults so Reset works even if Allocate
	/// was never called.
	/// </summary>
	private float initialRA = 5.5f; // Remember initial r
	private float initialRB = 3.5f;
	private bool initialRW = true; // Remeber initial right way
	private float initialAng; // Rember initial angle
	private FxManager soundManager; // Sound manager for fx

	private void Start () {
		// This object should be in the center, but this paramter is safer
		if (this.center == null)
			this.center = GameObject.Find ("Center");
		this.soundManager = GameObject.Find ("LevelManager").GetComponent<FxManager> ();
	}

	/// <summary>
	/// Initialize an entity before moving.
	/// </summary>
	/// <param name="initial">Initial angle in degrees.</param>
	/// <param name="extraR">Distance to the center from start line.</param>
	public void Allocate(float initial, float extraR) {
		this.angle = initial;
		this.radiusA += extraR;
		this.radiusB += extraR;
		// Saved after adding extraR, so Reset returns to the allocated orbit, not the defaults.
		this.initialAng = this.angle;
		this.initialRA = this.radiusA;
		this.initialRB = this.radiusB;
		this.initialRW = this.rightWay;
	}

	/// <summary>
	/// Resets the status of navigation and position.
	/// </summary>
	public void Reset () {
		this.angle = this.initialAng;
		this.radiusA = this.initialRA;
		this.radiusB = this.initialRB;
		this.rightWay = this.initialRW;
		this.radiusChange = 0; // Drop a pending zoom
	}

	public void SpeedUp() {
		if (this.radiusA < 13 && this.radiusB < 11)
			this.radiusChange += this.radiusRailSize;
		this.rolling = 360f;
		// Only moves speed when it is within 0.01 of zero.
		EnsureMinSpeed (true);
		this.soundManager.RollingSound (); // Play sound
	}
	
	public void SpeedDown() {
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
		if (this.speed > -0.01f && this.speed < 0.01f)
			// Too slow for computing, set a minimum speed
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
		float x = Mathf.Cos(this.angle) * this.radiusA;
		float y = Mathf.Sin(this.angle) * this.radiusB;
		// The player stays on the z = 0 plane, where enemies arrive.
		this.transform.position = center.transform.position + new Vector3 (x, y, 0);
		// Turning steering wheel
		Turning ();
		// Rolling (animation only)
		Rolling ();
		// Update previous position for difference computing
		this.prevPos = this.transform.position;
	}

	private void Turning () {
		// Rotating the ship to the proper side
		Vector3 distance = this.transform.position - this.prevPos;
		// Heading ignores depth so the ship faces only along the ring plane.
		distance.z = 0;
		Quaternion rotation = Quaternion.LookRotation (distance);
		this.transform.rotation = rotation;
	}

	private void Rolling () {
		// Rolling animation
		if (this.rolling > 0) {
			this.rolling -= 360 * Time.deltaTime;
			// Roll is applied after the facing is set, so it spins the ship about its travel axis.
			this.transform.Rotate (0, 0, this.rolling);
		}
		// If there is some zoom animation, change the radius
		if (this.radiusChange == 0)
			return;
		// Radius changes at one rail per second, e.g. 0.02 units on a 0.02-second step.
		float speedZoom = this.radiusRailSize * Time.deltaTime;
		if (this.radiusChange >= 0) {
			if (this.radiusChange > speedZoom) {
				this.radiusChange -= speedZoom;
				this.radiusA += speedZoom;
				this.radiusB += speedZoom;
			} else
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
