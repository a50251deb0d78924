/*
 * Builds each of the six scenes in code: every builder creates GameObjects, adds components and
 * sets their fields. Engine.Load runs a builder while its loading flag is set, and Engine.Wake
 * does nothing during that time, so no Awake runs until the whole scene exists and every field
 * below is set. Managers builds the objects that scenes 1 to 5 share. It returns the music player
 * and the level object so that Game can change them afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PicaVoxel;

/// <summary>
/// The six scenes of the build list, holding what Unity's inspector would: objects, components, field values.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Registers the builders in build order: 0 opening, 1 main menu, 2 ship choice, 3 track and wave choice,
	/// 4 game, 5 ranking.
	/// </summary>
	public static void Register () {
		// Clearing first means a second call does not add duplicates. A builder's position in this
		// list is the build index that SceneManager.LoadScene takes, and Engine.RequestScene
		// refuses any index outside it.
		Engine.scenes.Clear ();
		Engine.scenes.AddRange (new Action[] { Opening, MainMenu, ShipChoice, TrackChoice, Game, Ranking });
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects. When active is false,
	/// GameObject.Find, Awake and Engine.Triggers all skip the object. Setting a parent only links
	/// the transforms, because positions here stay in world space.
	/// </summary>
	private static GameObject Make (string name, bool active = true, Transform parent = null) {
		GameObject obj = new GameObject (name);
		obj.SetActive (active);
		obj.transform.parent = parent;
		return obj;
	}

	/// <summary>
	/// PrintScreen shows a label only while its Text is enabled and its object is active.
	/// </summary>
	private static Text Label (string name, string text) {
		Text label = Make (name).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The data manager, the music player and the level manager that scenes 1 to 5 each hold.
	/// </summary>
	private static (MusicPlayer, GameObject) Managers () {
		// CollectiveObject and DestructibleObject look up the object named LevelManager and read
		// FxManager and GameManager from it. Both components must therefore sit on that one
		// object, and Game adds GameManager there.
		Make ("DataManager").AddComponent<DataManager> ();
		GameObject music = Make ("MusicPlayer");
		music.AddComponent<AudioSource> ();
		MusicPlayer player = music.AddComponent<MusicPlayer> ();
		player.clip = new AudioClip ("Menu");
		GameObject level = Make ("LevelManager");
		level.AddComponent<AudioSource> ();
		FxManager fx = level.AddComponent<FxManager> ();
		fx.deadSound = new AudioClip ("Dead");
		fx.laserSound = new AudioClip ("Laser");
		fx.rollingSound = new AudioClip ("Rolling");
		fx.explosionSound = new AudioClip ("Explosion");
		fx.coinSound = new AudioClip ("Coin");
		fx.powerUpSound = new AudioClip ("PowerUp");
		fx.powerDownSound = new AudioClip ("PowerDown");
		fx.selectSound = new AudioClip ("Select");
		level.AddComponent<LevelManager> ();
		return (player, level);
	}

	private static void Opening () {
		Make ("Opening").AddComponent<OpeningScript> ();
		Make ("ValrivelGames").AddComponent<SpriteRenderer> ().enabled = false;
	}

	private static void MainMenu () {
		Managers ();
	}

	private static void ShipChoice () {
		Managers ();
		// The markers are Text labels, so whichever ones are active appear in the printed screen.
		SelectorManager ships = Make ("Ships").AddComponent<SelectorManager> ();
		ships.shipSelection = true;
		ships.selection0 = Label ("Marker0", "SELECTED").gameObject;
		ships.selection1 = Label ("Marker1", "SELECTED").gameObject;
		ships.selection2 = Label ("Marker2", "SELECTED").gameObject;
	}

	private static void TrackChoice () {
		Managers ();
		// This is the only scene with an EventSystem, so the selected object is printed only here.
		Make ("EventSystem").AddComponent<EventSystem> ();
		SelectorManager tracks = Make ("Tracks").AddComponent<SelectorManager> ();
		tracks.trackSelection = true;
		tracks.selection0 = Make ("Track0");
		tracks.selection1 = Make ("Track1");
		tracks.selection2 = Make ("Track2");
		// These are the same four names as the clips that Game gives the music player.
		Label ("TrackName", "").gameObject.AddComponent<TrackInfo> ().trackNames = new string[] { "Orbit", "Pulse", "Drift", "Nova" };
	}

	private static void Game () {
		(MusicPlayer music, GameObject level) = Managers ();
		music.multitrack = true;
		music.clip = new AudioClip ("Orbit");
		music.clip2 = new AudioClip ("Pulse");
		music.clip3 = new AudioClip ("Drift");
		music.clip4 = new AudioClip ("Nova");
		LevelManager levelManager = level.GetComponent<LevelManager> ();
		levelManager.playing = true;
		levelManager.modal = Label ("Modal", "PAUSED").gameObject;
		// Label creates the modal active, so it is hidden here, before the end of the load wakes
		// the scene's objects.
		levelManager.modal.SetActive (false);
		levelManager.toDisable = Make ("Panels").AddComponent<PanelManager> ();
		levelManager.toDisable.current = Label ("Help", "Shoot the ships, take the coins").gameObject;
		GameManager game = level.AddComponent<GameManager> ();
		game.scoreText = Label ("Score", "");
		game.lifeText = Label ("Lifes", "");
		game.multiText = Label ("Multi", "X 1");
		game.topScoreText = Label ("TopScore", "");
		Make ("Center");
		GameObject player = Make ("Player");
		player.transform.position = new Vector3 (5.5f, 0, 0);
		player.AddComponent<ShipNavigator> ().speed = 1;
		player.AddComponent<ShipController> ();
		// The default Collider radius is 0.5, so two objects trigger once their centres are closer
		// than 1. The player at (5.5, 0, 0) and the coin at (0, 3.5, 0) are about 6.5 apart, so
		// they do not touch at the start.
		player.AddComponent<Collider> ();
		for (int i = 0; i < 3; i++)
			Make ("Ship" + i, false, player.transform);
		Make ("Shield", true, player.transform).AddComponent<ShieldScript> ();
		// The enemy and bullet stay inactive as templates. Object.Instantiate gives back an active
		// root copy and wakes it.
		GameObject enemy = Make ("Enemy", false);
		enemy.AddComponent<EnemyNavigator> ().speed = 0.5f;
		enemy.AddComponent<DestructibleObject> ();
		enemy.AddComponent<Volume> ();
		enemy.AddComponent<Collider> ();
		GameObject bullet = Make ("Bullet", false);
		bullet.AddComponent<ShipBullet> ();
		bullet.AddComponent<Exploder> ();
		bullet.AddComponent<Collider> ();
		GameObject elements = Make ("Elements");
		DataLoader loader = elements.AddComponent<DataLoader> ();
		loader.filename = "Wave";
		loader.number = 1;
		elements.AddComponent<EnemyFactory> ().prefab = enemy;
		elements.AddComponent<ResetFactory> ();
		ShipBulletManager bullets = Make ("Bullets").AddComponent<ShipBulletManager> ();
		bullets.BulletPrefab = bullet;
		bullets.Bullets = new List<ShipBullet> ();
		Make ("ExplodePlayer").AddComponent<ParticleSystem> ();
		// The label is disabled, not deactivated, so GameObject.Find can still reach its object.
		Label ("GameOver", "GAME OVER").enabled = false;
		Make ("FPS").AddComponent<FPSDisplay> ();
		GameObject coin = Make ("Coin");
		coin.layer = 10;
		coin.transform.position = new Vector3 (0, 3.5f, 0); // A quarter turn along the player's path
		coin.AddComponent<CollectiveObject> ();
		coin.AddComponent<Volume> ();
		coin.AddComponent<Collider> ();
	}

	private static void Ranking () {
		Managers ();
		Label ("Ranking", "").gameObject.AddComponent<RankingScript> ();
	}
}
