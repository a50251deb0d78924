using UnityEngine;
using UnityEngine.UI; // Game Over text
using PicaVoxel;

/// <summary>
/// This script controls the player entity, uses ShipBulletManager for the projectiles
/// </summary>
public class ShipController : MonoBehaviour {
	// Attributes
	public float bulletCooldown = 0.5f; // Time between projectiles
	public float shootMultSpeed = 0.75f; // Speed relative to ship
	/// <summary>
	/// Fractional count: the whole part is the number of bullets per volley; kills add 0.1, shots
	/// remove 0.01.
	/// </summary>
	public float numShoots = 1; // Number of shots

	// Change with the ship selection
	private float shootsMax = 3; // Maximum of shots - hack in design
	private float shootsMin = 1; // Minimum in design
	public int numLifes = 3; // Number of lifes
	private float cooldownTime; // Current time since last projectile, not inherit

	// Private pointers
	private Vector3 prevPos; // Attribute owned by navigator
	private bool dead; // Special state
	private bool shoot; // Flag for shoting
	private float shootAngle; // Direction to shoot
	private ParticleSystem explodeParticleSystem; // Animation of the player's dead
	private Text gameOver; // Game Over text in Canvas
	private MusicPlayer musicPlayer; // For stoping the music in game over
	private FxManager soundManager; // For sound effects
	private GameManager gameManager; // For canvas elements updating

	private void Awake () {
		// Pointers should be reseted to avoid old references
		this.explodeParticleSystem = GameObject.Find ("ExplodePlayer").GetComponent<ParticleSystem> ();
		this.soundManager = GameObject.Find ("LevelManager").GetComponent<FxManager> ();
		this.musicPlayer = GameObject.Find ("MusicPlayer").GetComponent<MusicPlayer> ();
		this.gameManager = GameObject.Find ("LevelManager").GetComponent<GameManager> ();
		this.gameOver = GameObject.Find ("GameOver").GetComponent<Text> ();
	}

	private void FixedUpdate () {
		if (this.dead) // Not possible to shoot
			return; // when ship is destroyed
		TryToShoot (); // Use the cooldownTime to control fire rate
		// Lower cooldown
		if (this.cooldownTime >= 0)
			this.cooldownTime -= Time.deltaTime;
		// Reset positions
		this.prevPos = this.gameObject.transform.position;
	}

	/// <summary>
	/// Activates the selected ship and applies its attributes.
	/// </summary>
	/// <param name="shipNum">Number of the ship</param>
	public void SelectShip (int shipNum) {
		// Expects a child named "Ship" plus the number; a missing child throws here.
		Transform ship = transform.FindChild ("Ship" + shipNum);
		ship.gameObject.SetActive (true);
		// Ship 1 trades a life for faster movement and a two-to-four shot range; ship 2 trades two
		// lives for half the cooldown.
		if (shipNum == 1) {
			transform.GetComponent<ShipNavigator>().speed = 1.2f; // Speed up moving
			this.numShoots = 2; // More shots maximum
			this.shootsMax = 4;
			this.shootsMin = 2;
			this.numLifes = 2;
		}
		if (shipNum == 2) {
			this.bulletCooldown = 0.25f; // Faster shooting
			this.numShoots = 2;
			this.shootsMax = 4;
			this.shootsMin = 2;
			this.numLifes = 1;
		}
		// Lives are shown only after the ship choice has set them.
		this.gameManager.InitLifes (this.numLifes);
	}
	
	/// <summary>
	/// Set the shooting conditions.
	/// </summary>
	/// <param name="angle">Angle in radians</param>
	public void Shoot (float angle) { // Call if you want to shoot
		this.shoot = true;
		this.shootAngle = angle;
	}

	/// <summary>
	/// Increate de multipier. The multiplier affects increases the number of shots.
	/// </summary>
	public void IncreaseMultiplier () {
		// Ten kills raise the whole part by one, e.g. 1.0 to 2.0, which is when sound and display
		// update.
		int lastShots = (int)this.numShoots;
		// Stops once it reaches shootsMax, so at most shootsMax bullets per volley.
		if (this.numShoots < this.shootsMax)
			this.numShoots += 0.1f;
		// Effects on canvas and sound if multiplier changed
		if (lastShots != (int)this.numShoots) {
			this.soundManager.PowerUpSound();
			this.gameManager.UpdateMultiplier ((int)this.numShoots);
		}
	}

	/// <summary>
	/// Decrease the multipier. The multiplier affects increases the number of shots.
	/// </summary>
	public void DecreaseMultiplier () {
		int lastShots = (int)this.numShoots;
		// At a whole part of 1 the count never decreases.
		if (lastShots == 1)
			return;
		// Each volley removes 0.01, so a hundred volleys drop the shot count by one, never below
		// shootsMin.
		if (this.numShoots > this.shootsMin + 0.01f)
			this.numShoots -= 0.01f;
		if (lastShots != (int)this.numShoots) {
			this.soundManager.PowerDownSound();
			this.gameManager.UpdateMultiplier ((int)this.numShoots);
		}
	}

	// Private ///////////////////////////////////////////////////
	private void TryToShoot() {
		if (this.shoot && cooldownTime <= 0) {
			// Truncation picks the volley size; sizes above four fall to a single shot.
			int ammount = (int)this.numShoots;
			Vector3[] directions = new Vector3[ammount];
			switch (ammount) {
				case 4:
					// Spread is in degrees about shootAngle.
					directions[0] = Quaternion.Euler (0, 0, this.shootAngle - 12) * Vector3.one;
					directions[1] = Quaternion.Euler (0, 0, this.shootAngle - 6) * Vector3.one;
					directions[2] = Quaternion.Euler (0, 0, this.shootAngle + 6) * Vector3.one;
					directions[3] = Quaternion.Euler (0, 0, this.shootAngle + 12) * Vector3.one;
					break;
				case 3:
					directions[0] = Quaternion.Euler (0, 0, this.shootAngle - 12) * Vector3.one;
					directions[1] = Quaternion.Euler (0, 0, this.shootAngle) * Vector3.one;
					directions[2] = Quaternion.Euler (0, 0, this.shootAngle + 12) * Vector3.one;
					break;
				case 2:
					directions[0] = Quaternion.Euler (0, 0, this.shootAngle - 6) * Vector3.one;
					directions[1] = Quaternion.Euler (0, 0, this.shootAngle + 6) * Vector3.one;
					break;
				default:
					directions[0] = Quaternion.Euler (0, 0, this.shootAngle) * Vector3.one;
					break;
			}
			this.cooldownTime = this.bulletCooldown;
			// Real shooting with the adecquate number of shoots
			foreach (Vector3 dir in directions) {
				// Rotating Vector3.one keeps its z of 1, so directions are normalised before use
				// and z is forced to 0.
				Vector3 position = new Vector3 (
					transform.position.x + dir.normalized.x,
					transform.position.y + dir.normalized.y,
					0
				); // Slightly forward
				Vector3 velocity = new Vector3 (
					dir.normalized.x * this.shootMultSpeed,
					dir.normalized.y * this.shootMultSpeed,
					0
				); // Speed up to normal
				// Bullets live ten seconds unless they hit something first.
				ShipBulletManager.Instance.Spawn (this, position, velocity, 10); // Ten seconds maximum in scene
			}
			this.soundManager.LaserSound ();
			this.DecreaseMultiplier();
			// One volley per Shoot call; the input must call Shoot again for the next.
			this.shoot = false; // I leave the decition to the updates
		}
	}

	/// <summary>
	/// Colision handling, with  various effects on scene
	/// </summary>
	public void Die () { // I leave this bit of code outside for an example for another entities
		this.dead = true; // To stop movement
		this.soundManager.DeadSound (); // Explosion sound
		this.explodeParticleSystem.transform.position = transform.position; // Move particle to ship
		this.explodeParticleSystem.Emit (100); // Make exploding effect
		// Lives go down before the check, so reaching zero ends the game.
		this.numLifes--; // Subtract lifes
		this.gameManager.Clean (this.numLifes); // Clean game canvas
		if (numLifes == 0)
			this.Invoke ("GameOver", 2.5f); // End the game if necessary
		else
			this.Invoke ("Continue", 1f); // Continue on scene after 1s
	}

	private void Continue () {
		this.numShoots = this.shootsMin; // Reset shoot multiplier
		// Returns the ship to the angle, radii and direction saved by ShipNavigator.Allocate.
		transform.GetComponent<ShipNavigator> ().Reset(); // Move player back to previous position
		this.dead = false; // Enable navigation
		gameObject.SetActive (true); // Show player
	}

	private void GameOver() {
		this.gameOver.enabled = true; // Show the text in the screen
		this.musicPlayer.Stop (); // Stop the music
		this.Invoke ("Finish", 2.5f); // Wait and finish       
	}

	private void Finish () {
		this.gameManager.FinishGame (); // Tell game manager to save stuff and switch scene
	}
	///////////////////////////////////////////////////////////

	/// <summary>
	/// Handle the entrance to triggers and destructibles.
	/// </summary>
	/// <param name="col">Col.</param>
	private void OnTriggerEnter (Collider col) {
		if (col.gameObject.layer == 10) { // CollectableObject
			CollectiveObject collective = col.gameObject.GetComponentInParent<CollectiveObject>();
			Volume vol = col.gameObject.GetComponentInParent<Volume>();
			if (collective != null)
				collective.HitTaken (); // Give more points
			// Assumes a Volume in the parent chain; without one this throws.
			vol.Destruct (3f, true); // Destroy the voxel object
		}
		else if (col.gameObject.layer == 11) { // Destructibles
			DestructibleObject destructible = col.gameObject.GetComponentInParent<DestructibleObject>();
			Volume vol = col.gameObject.GetComponentInParent<Volume>();
			if (destructible != null)
				destructible.HitTaken (); // Give 100 points
			vol.Destruct (3f, true); // Destroy the voxel 
			// The ship is hidden first, but Die still schedules Continue or GameOver with Invoke.
			gameObject.SetActive(false); // Hide ship
			this.Die(); // Call explosion, gamme over and all the rest
		}
	}
}
