using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest {
	private static Transform Elements {
		get { return GameObject.Find ("Elements").transform; }
	}

	private static ShipBullet[] Flying () {
		// Spent bullets stay in the pool list, so only active ones count as flying.
		return ShipBulletManager.Instance.Bullets.Where (b => b.gameObject.activeSelf).ToArray ();
	}

	private static double Degrees (Vector3 v) {
		// Atan2 returns radians from -π to π, so the result runs from -180 to 180 degrees; for (0,
		// 1) it gives 90.
		return Math.Atan2 (v.y, v.x) * 180 / Math.PI;
	}

	[Fact]
	public void WaveFileIsRead () {
		CultureInfo culture = CultureInfo.CurrentCulture;
		// A culture with a decimal comma checks that 1.2 in the wave file still parses as 1.2. The
		// culture is restored right after.
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE"); // Decimal comma
		Start (4); // A new save plays wave 3
		CultureInfo.CurrentCulture = culture;
		DataLoader loader = Find<DataLoader> ("Elements");
		Assert.Equal (3, loader.getBlocks ().Length);
		Assert.Equal (7, loader.getEnemies ().Length);
		Assert.Equal (new Vector4 (1.2f, 0.5f, 2, 1), loader.getEnemies ()[1]);
		Assert.Equal (new Vector4 (2, 5, 1.5f, 1), loader.getEnemies ()[6]);
		DataManager.instance.NewWave (9);
		// The object stays inactive while filename is set, so the name is in place before the
		// component wakes on SetActive (true). Wave 9 has no such file, and an error is printed.
		GameObject missing = new GameObject ("Loader");
		missing.SetActive (false);
		missing.AddComponent<DataLoader> ().filename = "Wave";
		missing.SetActive (true);
		Assert.Contains ("ERROR : File Wave not found", Printed ());
	}

	[Fact]
	public void ChosenWaveIsPlayed () {
		Start (1);
		DataManager.instance.NewWave (5);
		Find<LevelManager> ("LevelManager").JumpGameScene ();
		Engine.Frame ();
		// Wave 5 gives 10 enemies against wave 3's 7, so the loader reads the wave held by
		// DataManager.
		Assert.Equal (10, Find<DataLoader> ("Elements").getEnemies ().Length);
	}

	[Fact]
	public void EnemiesFlyInAtTheFileDelays () {
		Start (4);
		// With no collisions, counts depend only on spawn timing: none by 1.1 seconds; one by 1.3,
		// on layer 11 and 95 to 100 deep; depth 0 by 4.7; seven by 10.3; and an eighth by 10.5.
		GameObject.Find ("Player").SetActive (false); // Nothing to collide with
		Engine.Run (1.1f);
		Assert.Empty (Elements);
		Engine.Run (0.2f);
		Transform enemy = Elements.Cast<Transform> ().Single ();
		Assert.Equal (11, enemy.gameObject.layer);
		Assert.InRange (enemy.position.z, 95, 100);
		Engine.Run (3.4f);
		Assert.Equal (0, enemy.position.z);
		// Moving Center moves the orbit: x is the centre plus cos(angle)·radiusA, and y is the
		// centre plus sin(angle)·radiusB.
		GameObject.Find ("Center").transform.position = new Vector3 (2, 3, 0); // A ring centred elsewhere
		Engine.Frame ();
		EnemyNavigator navigator = enemy.GetComponent<EnemyNavigator> ();
		Assert.Equal (2 + Math.Cos (navigator.angle) * navigator.radiusA, enemy.position.x, 0.01);
		Assert.Equal (3 + Math.Sin (navigator.angle) * navigator.radiusB, enemy.position.y, 0.01);
		Engine.Run (5.6f);
		Assert.Equal (7, Elements.Cast<Transform> ().Count ());
		Engine.Run (0.2f); // The list starts over
		Assert.Equal (8, Elements.Cast<Transform> ().Count ());
	}

	[Fact]
	public void ShipsDifferInSpeedShotsAndLives () {
		// Start picks the ship before the first frame, so each ship's lives, speed, shots and
		// cooldown are in place on boot.
		Start (4, 1);
		Assert.True (GameObject.Find ("Ship1"));
		Assert.Equal ("L 2", Text ("Lifes"));
		Assert.Equal (1.2f, Find<ShipNavigator> ("Player").speed);
		Assert.Equal (2, Find<ShipController> ("Player").numShoots);
		Start (4, 2);
		Assert.Equal ("L 1", Text ("Lifes"));
		Assert.Equal (0.25f, Find<ShipController> ("Player").bulletCooldown);
		Start (4, 0);
		Assert.Equal ("L 3", Text ("Lifes"));
		Assert.Equal (1, Find<ShipController> ("Player").numShoots);
	}

	[Fact]
	public void ShipChangesRailAndWay () {
		Start (4);
		ShipNavigator ship = Find<ShipNavigator> ("Player");
		// SpeedUp moves the ship out from 5.5, to about 6 at 0.5 seconds and 6.5 by 1.1. SpeedDown
		// brings it back to 5.5 with the rolling sound.
		ship.SpeedUp ();
		Engine.Run (0.5f);
		Assert.Equal (6, ship.radiusA, 1);
		Engine.Run (0.6f);
		Assert.Equal (6.5f, ship.radiusA, 2);
		ship.SpeedDown ();
		Engine.Run (1.1f);
		Assert.Equal (5.5f, ship.radiusA, 2); // Back on its rail
		Assert.Contains ("Sound: Rolling", Printed ());
		float angle = ship.angle;
		// SwitchWay reverses travel, so the angle drops on the next frame.
		ship.SwitchWay ();
		Engine.Frame ();
		Assert.True (ship.angle < angle);
		GameObject.Find ("Center").transform.position = new Vector3 (2, 3, 0);
		Engine.Frame ();
		Assert.Equal (2 + Math.Cos (ship.angle) * ship.radiusA, ship.transform.position.x, 0.01);
		Assert.Equal (3 + Math.Sin (ship.angle) * ship.radiusB, ship.transform.position.y, 0.01);
	}

	[Fact]
	public void VolleysTakePooledBulletsAfterTheCooldown () {
		Start (4, 1);
		ShipController ship = Find<ShipController> ("Player");
		// Ship 1 fires two bullets 12 degrees apart. A second Shoot inside the cooldown waits:
		// still two at 0.4 seconds and four by 0.6. After ten seconds every bullet is back in the
		// pool.
		ship.Shoot (0);
		Engine.Frame ();
		ShipBullet[] volley = Flying ();
		Assert.Equal (2, volley.Length);
		Assert.Equal (12, Degrees (volley[1].Velocity) - Degrees (volley[0].Velocity), 1);
		ship.Shoot (0);
		Engine.Run (0.4f);
		Assert.Equal (2, Flying ().Length);
		Engine.Run (0.2f);
		Assert.Equal (4, Flying ().Length);
		Engine.Run (10);
		Assert.Empty (Flying ());
	}

	[Fact]
	public void HitDestroysTheEnemyForPoints () {
		Start (4);
		GameObject.Find ("Player").SetActive (false);
		Engine.Run (4.6f); // The first enemy is in
		Transform enemy = Elements.Cast<Transform> ().First ();
		Find<GameManager> ("LevelManager").UpdateMultiplier (2);
		// A still bullet placed on the enemy hits it on the next frame, and the bullet returns to
		// the pool. At multiplier 2 the kill scores 200.
		ShipBulletManager.Instance.Spawn (null, enemy.position, new Vector3 (0, 0, 0), 10);
		Engine.Frame ();
		Assert.False (enemy.gameObject);
		Assert.Equal ("200", Text ("Score"));
		Assert.Contains ("Sound: Explosion", Printed ());
		Assert.Empty (Flying ());
	}

	[Fact]
	public void KillsRaiseAndVolleysLowerTheMultiplier () {
		Start (4);
		ShipController ship = Find<ShipController> ("Player");
		// Ten scores of 100 raise the multiplier and shots to 2, with the power-up sound. One
		// volley drops the multiplier back to 1. Ship 1 never goes below two shots.
		for (int i = 0; i < 10; i++)
			Find<GameManager> ("LevelManager").Score (100);
		Assert.Equal (2, (int)ship.numShoots);
		Assert.Equal ("X 2", Text ("Multi"));
		Assert.Contains ("Sound: PowerUp", Printed ());
		ship.Shoot (0);
		Engine.Frame ();
		Assert.Equal ("X 1", Text ("Multi"));
		Assert.Contains ("Sound: PowerDown", Printed ());
		Start (4, 1);
		ship = Find<ShipController> ("Player");
		ship.Shoot (0);
		Engine.Frame ();
		Assert.Equal (2, ship.numShoots); // Ship 1's minimum
	}

	[Fact]
	public void LostShipResetsTheMultiplierAndKeepsItsWay () {
		Start (4, 1);
		// Dying resets the multiplier at once. 1.1 seconds later the ship is back, with rightWay
		// set and ship 1's two shots. A new game also resets a multiplier left at 3.
		Find<GameManager> ("LevelManager").UpdateMultiplier (3);
		Find<ShipController> ("Player").Die ();
		Assert.Equal (1, GameManager.multiplier);
		Engine.Run (1.1f);
		Assert.True (Find<ShipNavigator> ("Player").rightWay);
		Assert.Equal (2, Find<ShipController> ("Player").numShoots); // Ship 1's minimum
		GameManager.multiplier = 3;
		Start (4); // A new game
		Assert.Equal (1, GameManager.multiplier);
	}

	[Fact]
	public void ShipCollectsTheCoin () {
		Start (4);
		// The coin is there at 1.2 seconds and collected by 1.7, adding 500 points.
		Engine.Run (1.2f);
		Assert.NotNull (GameObject.Find ("Coin"));
		Engine.Run (0.5f);
		Assert.Null (GameObject.Find ("Coin"));
		Assert.Equal ("500", Text ("Score"));
		Assert.Contains ("Sound: Coin", Printed ());
	}

	[Fact]
	public void EnemiesTakeTheLivesUntilGameOver () {
		Start (4);
		// Frames are capped at 1800, 30 seconds at 60 fps, so a failing run still ends. A lost
		// life removes the player and clears the enemies, and the player is back between 0.9 and
		// 1.1 seconds.
		for (int i = 0; i < 1800 && Text ("Lifes") == "L 3"; i++)
			Engine.Frame ();
		Assert.Equal ("L 2", Text ("Lifes"));
		Assert.Null (GameObject.Find ("Player"));
		Assert.Empty (Elements);
		Engine.Run (0.9f);
		Assert.Null (GameObject.Find ("Player"));
		Engine.Run (0.2f);
		// With one life left, the next loss shows L 0. Game over appears 2.6 seconds later and
		// stops the music, then scene 5 follows, with the final score as the top score.
		Find<ShipController> ("Player").numLifes = 1;
		for (int i = 0; i < 1800 && Text ("Lifes") == "L 2"; i++)
			Engine.Frame ();
		Assert.Equal ("L 0", Text ("Lifes"));
		Engine.Run (2.6f);
		Assert.True (Find<Text> ("GameOver").enabled);
		Assert.Contains ("Music stopped", Printed ());
		Engine.Run (2.6f);
		Assert.Equal (5, Scene);
		Assert.True (GameManager.score > 0);
		Assert.Equal (GameManager.score, DataManager.instance.TopScoreRaw ());
	}

	[Fact]
	public void FpsLabelShowsTheSmoothedFrameTime () {
		Start (4);
		Engine.Run (2);
		// At 60 frames a second the smoothed time is 16.7 ms, and a single label is drawn.
		Assert.Equal (new[] { "16.7 ms (60 fps)" }, GUI.labels);
	}

	[Fact]
	public void ShieldTurnsRotVelDegreesASecond () {
		Start (4);
		Transform shield = GameObject.Find ("Shield").transform;
		// The shield's turn is read from where it rotates the x axis; one second adds 100 degrees.
		double before = Degrees (shield.rotation * new Vector3 (1, 0, 0));
		Engine.Run (1);
		Assert.Equal (100, Degrees (shield.rotation * new Vector3 (1, 0, 0)) - before, 2);
	}
}
