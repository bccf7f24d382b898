/*
 * Loads GameScene on a positive Start axis value or when the first touch begins.
 */
using UnityEngine;

public class TitleTransition : MonoBehaviour {

	void Start () {
	}

	void Update () {
	    if (Input.GetAxis("Start") > 0 || (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)) {
	        Application.LoadLevel("GameScene");
	    }
	}
}
