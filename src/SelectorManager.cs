/*
 * Connects selection screens to the DataManager singleton. Button callbacks store a chosen ship,
 * wave or track and log the stored value. On Start the screen reflects the saved choice: ship
 * screens show one of three marker objects, and track screens move EventSystem focus to the
 * matching button. DataManager.instance must exist before Start or any callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectorManager : MonoBehaviour {

	public bool shipSelection = false;
	public bool trackSelection = false;
	public GameObject selection0;
	public GameObject selection1;
	public GameObject selection2;

	// Use this for initialization
	void Start () {
		if (shipSelection){
			ForceShipSelection();
		}
		if (trackSelection){
			ForceTrackSelection();
		}
	}

	public void NewShip(int newShip){
		DataManager.instance.NewShip(newShip);
		Debug.Log("SET SHIP :"+DataManager.instance.CurrentShip());
	}

	public void NewWave (int newWave){
		DataManager.instance.NewWave(newWave);
		Debug.Log("New Wave :"+DataManager.instance.CurrentWave());
	}

	public void NewTrack (int newTrack){
		DataManager.instance.NewTrack(newTrack);
		Debug.Log("New Track :"+DataManager.instance.CurrentTrack());
	}

	void ForceShipSelection(){
		// Only values 0 to 2 are handled; any other saved ship leaves all three markers as the
		// scene set them.
		switch (DataManager.instance.CurrentShip()){
			case 0:
				selection0.SetActive(true);
				selection1.SetActive(false);
				selection2.SetActive(false);
				break;
			case 1:
				selection0.SetActive(false);
				selection1.SetActive(true);
				selection2.SetActive(false);
				break;
			case 2:
				selection0.SetActive(false);
				selection1.SetActive(false);
				selection2.SetActive(true);
				break;
		}
	}

	void ForceTrackSelection(){
		// Needs a GameObject named EventSystem in the scene; if there is none, Find returns null
		// and GetComponent throws.
		EventSystem eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
		switch (DataManager.instance.CurrentTrack()){
			case 0:
				eventSystem.SetSelectedGameObject(selection0);
				break;
			case 1:
				eventSystem.SetSelectedGameObject(selection1);
				break;
			case 2:
				eventSystem.SetSelectedGameObject(selection2);
				break;
		}
	}
}
