/*
 * Stores the current winner and each player's win count in static fields that any script can read.
 */
using UnityEngine;

public class WinsSingleton : MonoBehaviour {

	/// <summary>
	/// WinnerScreen shows "Player 1" only when this is 1, and "Player 2" for any other value.
	/// </summary>
	static public int currentWinner = 0;
	static public int p1Wins = 0;
	static public int p2Wins = 0;

	// Use this for initialization
	public virtual void Awake () {
		// Keeps this object alive when a new scene loads.
		DontDestroyOnLoad(this);
	}
}
