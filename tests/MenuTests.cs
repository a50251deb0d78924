using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void OpeningShowsTheLogoThenTheMainMenu () {
		// Engine.Boot is used instead of Start so that no frame runs before the timing checks.
		Engine.Boot (0);
		// At 3.9 seconds the logo is still hidden. One second later it shows, at least 0.45 wide,
		// and after two more seconds scene 1 is loaded.
		Engine.Run (3.9f);
		SpriteRenderer logo = Find<SpriteRenderer> ("ValrivelGames");
		Assert.False (logo.enabled);
		Engine.Run (1);
		Assert.True (logo.enabled);
		Assert.True (logo.transform.localScale.x >= 0.45f);
		Assert.Equal (0, Scene);
		Engine.Run (2);
		Assert.Equal (1, Scene);
		// After a fresh boot, Escape reaches scene 1 within two frames, well before the timed
		// switch.
		Engine.Boot (0);
		Engine.Press (KeyCode.Escape);
		Engine.Run (2 / 60f);
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void LevelManagerJumpsBetweenScenes () {
		Start (1);
		// The coin sound plays at once, but the scene change waits: the scene is still 1 at 0.95
		// seconds and is 4 by 1.05.
		Find<LevelManager> ("LevelManager").JumpEndlessGame ();
		Assert.Contains ("Sound: Coin", Printed ());
		Engine.Run (0.95f);
		Assert.Equal (1, Scene);
		Engine.Run (0.1f);
		Assert.Equal (4, Scene);
		Find<LevelManager> ("LevelManager").JumpNextScene ();
		Engine.Frame ();
		Assert.Equal (5, Scene);
		Find<LevelManager> ("LevelManager").JumpPreviousScene ();
		Engine.Frame ();
		Assert.Equal (4, Scene);
		// The coin held from before the reload tests false afterwards while a new Coin exists, so
		// the scene was built again.
		GameObject coin = GameObject.Find ("Coin");
		Find<LevelManager> ("LevelManager").ReloadScene ();
		Engine.Frame ();
		Assert.False (coin);
		Assert.True (GameObject.Find ("Coin"));
		Find<LevelManager> ("LevelManager").JumpMainMenu ();
		Engine.Frame ();
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void KeysClosePanelsPauseAndLeave () {
		Start (4);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Null (GameObject.Find ("Help"));
		Assert.Equal ("PAUSED", Text ("Modal"));
		Start (2);
		// In scene 2, Home goes back to the menu within two frames, and Escape in the menu sets
		// the engine's quit flag.
		Engine.Press (KeyCode.Home);
		Engine.Run (2 / 60f);
		Assert.Equal (1, Scene);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LinksOpenTheirAddresses () {
		Start (1);
		LevelManager level = Find<LevelManager> ("LevelManager");
		// Clears the boot output so the check sees only the four link calls, one line each, in
		// call order.
		Printed ();
		level.ValrivelWebsite ();
		level.TwitterAccount ();
		level.FacebookAccount ();
		level.CynoNiaSite ();
		Assert.Equal ("Open URL: http://www.studio.example/\nOpen URL: https://twitter.com/StudioAccount\n"
			+ "Open URL: https://www.facebook.com/studiopage\nOpen URL: https://soundcloud.com/musicartist\n", Printed ());
	}

	[Fact]
	public void ChoicesReachDataManagerAndShowAgain () {
		Start (2);
		Assert.True (GameObject.Find ("Marker0"));
		Assert.Null (GameObject.Find ("Marker1"));
		// The choice outlives the reload through DataManager, so afterwards only Marker2 shows.
		Find<SelectorManager> ("Ships").NewShip (2);
		Assert.Equal (2, DataManager.instance.CurrentShip ());
		Find<LevelManager> ("LevelManager").ReloadScene ();
		Engine.Run (2 / 60f);
		Assert.Null (GameObject.Find ("Marker0"));
		Assert.True (GameObject.Find ("Marker2"));
		Find<LevelManager> ("LevelManager").JumpNextScene ();
		Engine.Run (2 / 60f);
		// The track scene selects the button of the current track: Track2 on a new save, and
		// Track1 after NewTrack (1) and a reload.
		Assert.Equal ("Track2", Find<EventSystem> ("EventSystem").currentSelectedGameObject.name);
		Find<SelectorManager> ("Tracks").NewTrack (1);
		Find<SelectorManager> ("Tracks").NewWave (5);
		Assert.Equal (1, DataManager.instance.CurrentTrack ());
		Assert.Equal (5, DataManager.instance.CurrentWave ());
		Find<LevelManager> ("LevelManager").ReloadScene ();
		Engine.Run (2 / 60f);
		Assert.Equal ("Track1", Find<EventSystem> ("EventSystem").currentSelectedGameObject.name);
	}

	[Fact]
	public void TrackInfoShowsTheSavedTrack () {
		Start (3);
		Assert.Equal ("Drift", Text ("TrackName"));
	}

	[Fact]
	public void OneMusicPlayerPlaysAcrossScenes () {
		Start (1);
		Assert.Contains ("Music: Menu", Printed ());
		DataManager.instance.NewTrack (3);
		Find<LevelManager> ("LevelManager").JumpGameScene ();
		Engine.Run (2 / 60f);
		// The menu's player carries into the game scene with no second copy and switches to track
		// 3's music. After Stop, the next scene starts menu music again.
		Assert.Single (Object.FindObjectsOfType<MusicPlayer> ());
		Assert.Contains ("Music: Nova", Printed ());
		Find<MusicPlayer> ("MusicPlayer").Stop ();
		Assert.Contains ("Music stopped", Printed ());
		Find<LevelManager> ("LevelManager").JumpNextScene ();
		Engine.Frame ();
		Assert.Contains ("Music: Menu", Printed ());
	}

	[Fact]
	public void SaveDataPersistsAndKeepsTheBest () {
		Start (1);
		// The lower score 500 does not replace 1234. Save writes the score and the wave that the
		// next Start reads back.
		DataManager.instance.NewScore (1234);
		DataManager.instance.NewScore (500);
		DataManager.instance.NewWave (4);
		DataManager.Save ();
		Start (1);
		Assert.Equal (1234, DataManager.instance.TopScoreRaw ());
		Assert.Equal (4, DataManager.instance.CurrentWave ());
		// A file that cannot be read as a save falls back to the defaults: top score 0 and wave 3.
		File.WriteAllText (Application.persistentDataPath + "/starLoopData.gd", "not a save");
		Start (1);
		Assert.Equal (0, DataManager.instance.TopScoreRaw ());
		Assert.Equal (3, DataManager.instance.CurrentWave ());
	}

	[Fact]
	public void RankingPlacesTheTopScore () {
		Start (4);
		// 19999 does not place, so the ranking has no YOU row. 35000 ties the ninth entry and is
		// placed above it as eighth, with arrows around the row.
		GameManager.score = 19999;
		Find<GameManager> ("LevelManager").FinishGame ();
		Engine.Frame ();
		Assert.Equal (5, Scene);
		Assert.DoesNotContain ("YOU", Text ("Ranking"));
		DataManager.instance.NewScore (35000);
		string ranking = Find<RankingScript> ("Ranking").GenerateRanking ();
		Assert.Contains ("\t7TH\t\t50,000\t\t\tRIA\n-->\t8TH\t35,000\t\t\tYOU <--\n\t9TH\t\t35,000\t\t\tLUC\n", ranking);
	}
}
