/*
 * Loads TitleScene whenever Escape is pressed.
 */
using UnityEngine;

public class ReturnToTitle : MonoBehaviour {

	void Start () {
	}

	void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape)) {
	        Application.LoadLevel("TitleScene");
	    }
	}
}
