/*
 * Handles scene changes, quitting, external links and key-driven menu opening for UI buttons. The
 * playing flag decides whether Home, Escape and Menu open the in-game modal or go to the main menu
 * or quit. toDisable and modal are optional and are null-checked before use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

	public bool playing = false;
	public PanelManager toDisable;
	public GameObject modal;

	// Use this for initialization
	private void Awake () {
		// Caps rendering at 60 frames per second for the whole application once this object wakes.
		Application.targetFrameRate = 60;
	}

	public void JumpMainMenu () {
		// Loads build index 1; Single mode unloads every open scene first.
		SceneManager.LoadScene(1, LoadSceneMode.Single);
	}

	public void JumpEndlessGame () {
		var soundManager = transform.GetComponent<FxManager>();
		soundManager.CoinSound();
		// The one-second delay lets the coin sound play before the scene load replaces this
		// object; FxManager must sit on this same GameObject, or the call above throws.
		Invoke("JumpGameScene",1f);
	}

	public void JumpGameScene () {
		SceneManager.LoadScene(4, LoadSceneMode.Single);
	}

	public void JumpNextScene () {
		// The index is not clamped, so the active scene must have a successor in the build order.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1, LoadSceneMode.Single);
	}

	public void ReloadScene () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
	}

	public void JumpPreviousScene () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1, LoadSceneMode.Single);
	}

	public void QuitRequest(){
		Debug.Log("Quit requested");
		Application.Quit();
	}

	/// <summary>
	/// Home acts once a press; GetKey is true on every frame Escape or Menu is held, so those repeat
	/// each frame until release.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Home)){
			if (playing){
				OpenModalMenu();
			}else{
				JumpMainMenu();
			}
		}

		if(Input.GetKey(KeyCode.Escape)){
			if(toDisable != null){
				// Any open panel is closed before the modal opens or the app quits.
				toDisable.CloseCurrent();
			}
			if (playing){
				OpenModalMenu();
			}else{
				Application.Quit();
			}
		}

		if(Input.GetKey(KeyCode.Menu)){
			if (playing){
				OpenModalMenu();
			}else{
				Application.Quit();
			}
		}

	}

	public void OpenModalMenu () {
		if(modal!=null){
			modal.SetActive(true);
		}
	}

	public void ValrivelWebsite(){
		Application.OpenURL("http://www.studio.example/");
	}

	public void TwitterAccount(){
		Application.OpenURL("https://twitter.com/StudioAccount");
	}

	public void FacebookAccount(){
		Application.OpenURL("https://www.facebook.com/studiopage");
	}

	public void CynoNiaSite(){
		Application.OpenURL("https://soundcloud.com/musicartist");
	}

}
