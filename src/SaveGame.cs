/*
 * Serializable record of scores and the chosen ship, wave and track, with a one-line text form for
 * logging.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveGame {

	public int topScore;
	public int lastScore;
	public int currentShip;
	public int currentWave;
	public int currentTrack;

	/// <summary>
	/// Every field is followed by a comma and space, so the string ends with a separator.
	/// </summary>
	public override string ToString () {
		string s = "TopScore :"+topScore+", ";
		s+="LastScore :"+lastScore+", ";
		s+="currentShip :"+currentShip+", ";
		s+="currentWave :"+currentWave+", ";
		s+="currentTrack :"+currentTrack+", ";
		return s;
	}
}
