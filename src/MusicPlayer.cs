/*
 * Keeps one persistent background-music object across scene loads. The first instance survives and
 * plays its clip. Any later copy arriving with a new scene hands a track to that first instance
 * when it asks for a change or nothing is playing, then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicPlayer : MonoBehaviour {

	public bool eject = false;
	public bool multitrack = false;

	static MusicPlayer instance = null;
	public AudioClip clip;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;
	AudioSource music;

	void Awake () {
		if (instance != null && instance != this) {
			// The flags come from the incoming copy, so each scene's own MusicPlayer decides
			// whether the track switches.
			bool mustAddTrack = eject || multitrack;
			bool isStopped = instance.music == null || instance.music.isPlaying==false;
			if(mustAddTrack || isStopped){
				// Resolved from the incoming copy's clips and flag: saved track 2 with multitrack
				// set picks this copy's clip3.
				instance.clip = ResolveNextClip();
				instance.Play(instance.clip);
			}
			Destroy(gameObject);
		}else{
			instance = this;
			DontDestroyOnLoad(gameObject);
			Play(clip);	
		}
	}

	public AudioClip ResolveNextClip (){
		int currentTrack = 0;
		if(DataManager.instance!=null){
			currentTrack = DataManager.instance.CurrentTrack();
		}
		AudioClip nextClip = clip;
		if(multitrack){
			// Track values outside 1–3, including 0 when no DataManager exists, keep the first
			// clip.
			switch(currentTrack){
				case 1:
					nextClip = clip2;
					break;
				case 2:
					nextClip = clip3;
					break;
				case 3:
					nextClip = clip4;
					break;
			}
		}
		
		return nextClip;
	}

	public void Play (AudioClip nextClip){
		music = GetComponent<AudioSource>();
		music.clip = nextClip;
		Debug.Log("Playing :"+music.clip.name);
		music.loop = true;
		music.Play();
	}

	public void Stop (){
		music.Stop();
	}
}
