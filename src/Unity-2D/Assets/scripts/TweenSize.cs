using UnityEngine;

public class TweenSize : MonoBehaviour {
	public double targetSizeX;
	public double targetSizeY;
	public double initialSizeX;
	public double initialSizeY;
	public double tweenTimeout;
	public double tweenTimer;
	public bool   isTweening;

	private double originalSizeX;
	private double originalSizeY;

	// Use this for initialization
	public virtual void Start () {
		isTweening = false;
		// Captured once at Start; resetZoom restores this scale, leaving z unchanged.
		originalSizeX = transform.localScale.x;
		originalSizeY = transform.localScale.y;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (isTweening)
			performTween();
	}

	//do the actual shifting of the tween over time
	public virtual void performTween (){
		tweenTimer -= Time.deltaTime;
		// Clamping to 0 makes the last frame hit the target scale exactly.
		if (tweenTimer <= 0) {
			tweenTimer = 0;
			isTweening = false;
		}
		// Timer runs from tweenTimeout down to 0, so scale goes from initial to target; e.g.
		// initial 1, target 3, timeout 1, timer 0.25 gives 2.5.
		transform.localScale = new Vector3((float)(targetSizeX+(initialSizeX-targetSizeX)*tweenTimer/tweenTimeout), transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, (float)(targetSizeY+(initialSizeY-targetSizeY)*tweenTimer/tweenTimeout), transform.localScale.z);
	}

	//initiate a tween over a certain period of time
	public virtual void startTween(double targetX, double targetY, double time){
		targetSizeX = targetX;
		targetSizeY = targetY;
		tweenTimeout  = time;
		tweenTimer    = time;
		// Capturing the current scale lets a new tween start smoothly mid-tween.
		initialSizeX  = transform.localScale.x;
		initialSizeY  = transform.localScale.y;
		isTweening    = true; 
	}

	//reset the portrait to its original size
	public virtual void resetZoom(){
		transform.localScale = new Vector3((float)originalSizeX, transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x, (float)originalSizeY, transform.localScale.z);
	}

	//check to see if the portrait is currently transitioning in or out
	public virtual bool isCurrentlyTweening(){
		return isTweening;
	}
}
