using UnityEngine;

public class UpdateScoreBorder : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Copied every frame so the border mirrors the parent's text; the parent needs a GUIText.
		guiText.text = transform.parent.guiText.text;
	}
}
