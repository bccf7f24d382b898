/*
 * Quits the application as soon as Escape is pressed.
 */
using UnityEngine;

public class QuitScript : MonoBehaviour {

	void Start () {
	}

	void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape)) {
	        Application.Quit();
	    }
	}
}
