/*
 * Turns touches into paddle movement on Android. Every frame it zeroes the direction of all four
 * paddles, so a paddle with no touch stops. Each active touch left of -touchGutter then steers the
 * left large paddle toward the touch's height, and each one right of +touchGutter steers the right
 * one. Finally the small paddles are snapped to the heights of their large paddles.
 */
using UnityEngine;

public class MovePaddleAndroid : MonoBehaviour {
    public MovePaddle largePaddleLeft;
    public MovePaddle largePaddleRight;
    public MovePaddle smallPaddleLeft;
    public MovePaddle smallPaddleRight;
    public Camera mainCamera;
    public double touchGutter;

    public MovePaddleAndroid()
    {
        // touchGutter serves twice: as the half-width of the dead strip around x = 0, and as the
        // vertical tolerance around a paddle's center.
        touchGutter = 10;
    }

	void Start ()
	{	
    }

    void Update ()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            resetPaddleMovement();
            recomputeTouches();
            positionSmallerPaddles();
        }
    }

    public virtual void resetPaddleMovement ()
    {
        largePaddleLeft.direction = 0;
        largePaddleRight.direction = 0;
        smallPaddleLeft.direction = 0;
        smallPaddleRight.direction = 0;
    }

    public virtual void positionSmallerPaddles ()
    {
        var ly = largePaddleLeft.transform.localPosition.y;
        var lpos = smallPaddleLeft.transform.localPosition;
        lpos.y = ly;
        smallPaddleLeft.transform.localPosition = lpos;

        var ry = largePaddleRight.transform.localPosition.y;
        var rpos = smallPaddleRight.transform.localPosition;
        rpos.y = ry;
        smallPaddleRight.transform.localPosition = rpos;
    }

    public virtual void recomputeTouches ()
    {
        var touches = Input.touches;

        for (var i = 0; i < touches.Length; i++)
        {
            // Ended and canceled touches are skipped, so a lifted finger stops steering in the
            // same frame.
            if (touches[i].phase != TouchPhase.Canceled && touches[i].phase != TouchPhase.Ended)
            {
                processTouch(touches[i]);
            }
        }
    }

    public virtual void processTouch (Touch touch)
    {
        // The main camera converts the screen position to world coordinates, the same units as the
        // gutter and the paddles' world positions.
        var touchPosition = mainCamera.ScreenToWorldPoint(touch.position);

        if (touchPosition.x < -1 * touchGutter)
        {
            moveLeftPaddle(touchPosition);
        }
        else if (touchPosition.x > touchGutter)
        {
            moveRightPaddle(touchPosition);
        }
    }

    public virtual void moveLeftPaddle (Vector3 touchPosition)
    {
        // With a gutter of 10 and the paddle at y 0, a touch at -15 gives -1, at 12 gives 1 and at
        // 5 gives 0. If several touches fall on one side, the last one in Input.touches decides.
        if (touchPosition.y < largePaddleLeft.transform.position.y - touchGutter)
        {
            largePaddleLeft.direction = -1;
        }
        else if (touchPosition.y > largePaddleLeft.transform.position.y + touchGutter)
        {
            largePaddleLeft.direction = 1;
        }
        else
        {
            largePaddleLeft.direction = 0;
        }
    }

    public virtual void moveRightPaddle (Vector3 touchPosition)
    {
        if (touchPosition.y < largePaddleRight.transform.position.y - touchGutter)
        {
            largePaddleRight.direction = -1;
        }
        else if (touchPosition.y > largePaddleRight.transform.position.y + touchGutter)
        {
            largePaddleRight.direction = 1;
        }
        else
        {
            largePaddleRight.direction = 0;
        }
    }
}
