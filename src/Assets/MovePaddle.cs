/*
 * Moves a paddle vertically at direction × speed units per second and clamps it to ±yBound, and
 * skips this while Scoring zooms. A paddle with parentPaddle copies that paddle's direction and
 * height each frame. Otherwise direction comes from the named input axis, except on Android, where
 * MovePaddleAndroid writes it.
 */
using UnityEngine;

public class MovePaddle : MonoBehaviour {
    public double speed;
    public double yBound;

    public string axis;
    public Scoring scoring;

    public double direction;

    public MovePaddle parentPaddle;

	void Start () {
        
	}
	
	void Update () {
        if (scoring.isZooming()) { 
            return;
        }

        if (parentPaddle != null)
        {
            direction = parentPaddle.direction;
            var pos = transform.localPosition;
            pos.y = parentPaddle.transform.localPosition.y;
            transform.localPosition = pos;
        } 
        else if (Application.platform != RuntimePlatform.Android)
        {
    	    direction = Input.GetAxis(axis);
        }

    	double step = direction * Time.deltaTime * speed;
    	transform.Translate(0, (float) step, 0);

    	if (transform.localPosition.y > yBound)
    	{
            var upper = transform.localPosition;
            upper.y = (float)yBound;
            transform.localPosition = upper;
    	}
    	else if (transform.localPosition.y < -1 * yBound)
    	{
            var lower = transform.localPosition;
            lower.y = (float)(-1 * yBound);
            transform.localPosition = lower;
    	}
	}
}
