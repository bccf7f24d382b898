/*
 * On Android only, replaces the attached GUIText prompt with touch wording.
 */
using UnityEngine;

public class BeginTextAndroid : MonoBehaviour {

	void Start () {
	    if (Application.platform == RuntimePlatform.Android)
	    {
	        GetComponent<GUIText>().text = "Tap to begin";
	    }
	}

	void Update () {
	}
}
