using UnityEngine;

public class TweenPosition : MonoBehaviour {
	public double targetX;
	public double targetY;
	public double initialX;
	public double initialY;
	public double tweenTimeout;
	public double tweenTimer;
	public bool   isTweening;

	private double originalPositionX;
	private double originalPositionY;

	// Use this for initialization
	public virtual void Start () {
		isTweening = false;
		// Captured once at Start; resetPosition returns here.
		originalPositionX = transform.position.x;
		originalPositionY = transform.position.y;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (isTweening)
			performTween();
	}

	//do the actual shifting of the tween over time
	public virtual void performTween (){
		tweenTimer -= Time.deltaTime;
		// Clamping to 0 makes the final frame land exactly on the target.
		if (tweenTimer <= 0) {
			tweenTimer = 0;
			isTweening = false;
		}
		// Timer counts down from tweenTimeout to 0, moving from initial to target; e.g. initial 0,
		// target 10, timeout 2, timer 0.5 gives 7.5.
		transform.position = new Vector3((float)(targetX+(initialX-targetX)*tweenTimer/tweenTimeout), transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, (float)(targetY+(initialY-targetY)*tweenTimer/tweenTimeout), transform.position.z);
	}

	//initiate a tween over a certain period of time
	public virtual void startTween(double targetX, double targetY, double time){
		this.targetX = targetX;
		this.targetY = targetY;
		tweenTimeout  = time;
		tweenTimer    = time;
		// Starting from the current position lets a new tween begin smoothly mid-tween.
		initialX      = transform.position.x;
		initialY      = transform.position.y;
		isTweening    = true; 
	}

	//reset the portrait to its original position
	public virtual void resetPosition(){
		transform.position = new Vector3((float)originalPositionX, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, (float)originalPositionY, transform.position.z);
	}

	//check to see if the portrait is currently transitioning in or out
	public virtual bool isCurrentlyTweening(){
		return isTweening;
	}
}
