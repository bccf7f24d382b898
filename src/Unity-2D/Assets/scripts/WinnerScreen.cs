using UnityEngine;

public class WinnerScreen : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// Any value other than 1, including the initial 0, shows Player 2.
		if(WinsSingleton.currentWinner == 1)
			guiText.text = "Player 1";
		else
			guiText.text = "Player 2";
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
