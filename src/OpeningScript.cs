using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Animates the opening title and switch to main scene.
/// </summary>
public class OpeningScript : MonoBehaviour
{
	private int state;
	private bool escape;
	public GameObject mainCamera;

	// Use this for initialization
	void Start ()
	{
		this.state = 0;
		this.escape = false;
		StartCoroutine(GoToMainMenu());
	}

	IEnumerator GoToMainMenu ()
	{
		// The logo stays hidden for the first four seconds.
		yield return new WaitForSeconds(4);
		this.state = 1;
		GameObject logo = GameObject.Find ("ValrivelGames");
		logo.transform.localScale = new Vector3 (0, 0, 0);
		SpriteRenderer renderer = logo.GetComponent<SpriteRenderer> ();
		renderer.enabled = true;
		// Scalate image
		while (logo.transform.localScale.x < 0.45f) {
			logo.transform.localScale += new Vector3 (0.01f, 0.01f, 0);
			yield return new WaitForSeconds(0.01f);
		}
		this.state = 3;
		yield return new WaitForSeconds(2);
		this.state = 4;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Need multiple check for all devices
		if (this.escape == false) {
			this.escape = Input.GetKeyDown(KeyCode.Escape); // Desktop Escape key
			// Once escape is set it stays set, so the key need only be pressed once.
			this.escape |= Input.GetKeyDown(KeyCode.Joystick1Button10); // Joystick back button
		}
		if (this.escape) {
			// Change to menu after finishing the animation
			this.state = 4;
		}
		if (this.state == 4) {
			// State 4 loads the next scene in build order every frame it is set; the next scene
			// must exist in the build list.
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
		}
	}
}
