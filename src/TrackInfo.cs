/*
 * Shows the saved track's name in the Text on this object, falling back to track 0 when no
 * DataManager exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrackInfo : MonoBehaviour {

	public string[] trackNames;

	Text label;

	// Use this for initialization
	void Start () {
		label = transform.GetComponent<Text>();
		int currentTrack = 0;
		if(DataManager.instance!=null){
			currentTrack = DataManager.instance.CurrentTrack();
		}
		// trackNames needs an entry for every possible track index, or this lookup throws.
		label.text = trackNames[currentTrack];
	}
}
