/*
 * On Android only, replaces the attached GUIText instructions with touch-based wording, and other
 * platforms keep their existing text.
 */
using UnityEngine;

public class ControlsTextAndroid : MonoBehaviour {

	void Start () {
	    if (Application.platform == RuntimePlatform.Android)
	    {
	        GetComponent<GUIText>().text = "Score points by getting ball past opponent.\nSlide to control Paddles.\nFirst to five wins.";
	    }
	}

	void Update () {
	}
}
