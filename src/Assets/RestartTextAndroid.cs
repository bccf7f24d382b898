/*
 * On Android only, changes the attached GUIText prompt to tap wording.
 */
using UnityEngine;

public class RestartTextAndroid : MonoBehaviour {

	void Start () {
	    if (Application.platform == RuntimePlatform.Android)
	    {
	        GetComponent<GUIText>().text = "Tap to restart";
	    }
	}

	void Update () {
	}
}
