/*
 * Plays one-shot sound effects through the AudioSource on this object. Each public method picks
 * one assigned clip and a fixed loudness, so callers only need a reference to this component.
 * Awake must run first to cache the source.
 */
using UnityEngine;

public class FxManager : MonoBehaviour {

	public AudioClip deadSound;
	public AudioClip laserSound;
	public AudioClip rollingSound;
	public AudioClip explosionSound;
	public AudioClip coinSound;
	public AudioClip powerUpSound;
	public AudioClip powerDownSound;
	public AudioClip selectSound;

	AudioSource source;
	GameObject player;
	float lowPitchRange = .75f;
	float highPitchRange = 1.5f;
	/// <summary>
	/// Each method multiplies this by a fixed factor to get the PlayOneShot volume scale: for
	/// example 5 × 0.2 gives 1.0 for the explosion, 2 × 0.2 gives 0.4 for rolling and 9 × 0.2 gives
	/// 1.8 for select.
	/// </summary>
	float velToVol = .2f;
	float velocityClipSplit = 10f;

	private void Awake () {
		source = GetComponent<AudioSource>();
		player = GameObject.Find("Player");
	}

	public void ExplosionSound(Vector3 place){
		float hitVol = 5f*velToVol;
		source.PlayOneShot(explosionSound, hitVol);
	}

	public void LaserSound (){
		float hitVol = 3f*velToVol;
		source.PlayOneShot(laserSound, hitVol);
	}

	public void CoinSound (){
		float hitVol = 3f*velToVol;
		source.PlayOneShot(coinSound, hitVol);
	}

	public void DeadSound (){
		float hitVol = 6f*velToVol;
		source.PlayOneShot(deadSound, hitVol);
	}

	public void RollingSound (){
		float hitVol = 2f*velToVol;
		source.PlayOneShot(rollingSound, hitVol);
	}

	public void PowerUpSound (){
		float hitVol = 6f*velToVol;
		source.PlayOneShot(powerUpSound, hitVol);
	}

	public void PowerDownSound (){
		float hitVol = 6f*velToVol;
		source.PlayOneShot(powerDownSound, hitVol);
	}

	public void SelectSound (){
		float hitVol = 9f*velToVol;
		source.PlayOneShot(selectSound, hitVol);
	}
}
