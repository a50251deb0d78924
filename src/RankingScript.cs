using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script that mantains the ranking screen coherent and updated.
/// </summary>
public class RankingScript : MonoBehaviour {
	private DataManager dataManager; 

	// Mock data
	private string[] rankingPos = new string[] {"1ST\t","2ND","3RD","4TH","5TH","6TH","7TH","8TH","9TH"};
	private int[] rankingScores = new int[] { 900000, 500000, 360000, 250000, 175000, 100000,  50000,  35000,  20000 };
	private string[] rankingNames = new string[] {"AAA","OMG","LOL","GOG","TRI","BAT","RIA","LUC","ZZZ"};
	
	private void Start () {
		// GameObject.Find because it has been destroyed when it came back
		this.dataManager = GameObject.Find ("DataManager").GetComponent<DataManager> (); 
		transform.GetComponent<Text> ().text = GenerateRanking ();
	}

	/// <summary>
	/// Generates the ranking text.
	/// </summary>
	/// <returns>Text to display on ranking screen.</returns>
	public string GenerateRanking() {
		// Writes the save file each time the ranking is built, so the newest top score is stored.
		DataManager.Save (); // Save before showing the ranking
		string entry = string.Empty;
		int j = 0;
		bool found = false;
		// Nine rows: the player's top score takes the first slot whose fixed score it meets or
		// beats, pushing the rest down and dropping the last fixed entry.
		for (int i = 0; i < 9; i++) {
			// Test if it is greater than the next
			if (found == false && this.dataManager.TopScoreRaw () >= this.rankingScores[j]) {
				entry += "-->\t"+ this.rankingPos[i] + "\t" + this.dataManager.TopScore () + "\t\t\tYOU <--\n";
				found = true;
			} else {
				entry += "\t"+ this.rankingPos[i] + "\t\t" + this.rankingScores[j].ToString("##,#") + "\t\t\t" + this.rankingNames[j] + "\n";
				j++;
			}
		}
		return entry;
	}
}
