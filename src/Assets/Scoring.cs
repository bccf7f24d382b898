/*
 * Keeps both scores and turns each goal into a zoom between nested field levels. score updates the
 * counts, the WinsSingleton tallies and the labels, then startZoom tweens LargestField in or out
 * depending on which ball scored. While zooming is set, MoveBall and MovePaddle freeze. When
 * Update's timer runs out, endZoom resets the tweens, hands position and speed to the ball on the
 * other level, respawns the one left behind and flips materials. A winning goal instead chains
 * numFinalZooms ever-shorter zooms before loading WinScene.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {
    public int score1;
    public int score2;
    public int maxScore;
    public GUIText guiPlayer1;
    public GUIText guiPlayer2;

    public AudioSource scoreSound;
    public AudioSource endSound;

    /// <summary>
    /// MoveBall and MovePaddle read this through isZooming and skip their frame while it is true.
    /// </summary>
    public bool zooming;
    public bool zoomingIn;
    private double zoomTimer;
    private double zoomTimeout;

    /// <summary>
    /// Holds the small ball's local x and y, captured when a zoom in starts, where endZoom places
    /// the large ball.
    /// </summary>
    private Vector3 ballPosition;

    public GameObject smallBall;
    public GameObject largeBall;

    private double zoomDuration;
    private bool finalScore;

    private double finalZoomDuration;
    private double zoomDurationCutoff;
    private int numFinalZooms;
    private double zoomDurationMultiplier;

    public Scoring()
    {
        maxScore = 1;
        zoomDuration = 0.3f;
        finalZoomDuration = 0.7f;
        zoomDurationCutoff = .12f;
        numFinalZooms = 20;
        zoomDurationMultiplier = .75f;
    }

    void Start () {
	    score1 = 0;
	    score2 = 0;
	    finalScore = false;
	}
	
	void Update () {
	    // endZoom runs on the first frame the timer drops below zero. On a final score it restarts
	    // the timer through startZoom, and once numFinalZooms reaches zero the win scene loads.
	    if (zooming && zoomTimer > 0)
	    {
	        zoomTimer -= Time.deltaTime;
	        if (zoomTimer < 0)
	        {
	            endZoom();
            }

            if (finalScore && numFinalZooms <= 0) {
                Application.LoadLevel("WinScene");
            }
	    }
	}

    public virtual void score (int player, GameObject ball)
    {
        if (player == 1) {
            score1++;
        }
        else if (player == 2) {
            score2++;
        }

        // Reaching maxScore records the winner and win count in WinsSingleton, switches to the
        // longer finalZoomDuration and marks the final score.
        if (score1 >= maxScore)
        {
            WinsSingleton.currentWinner = 1;
            WinsSingleton.p1Wins += 1;
            zoomDuration = finalZoomDuration;
            finalScore = true;
        }
        else if (score2 >= maxScore)
        {
            WinsSingleton.currentWinner = 2;
            WinsSingleton.p2Wins += 1;
            zoomDuration = finalZoomDuration;
            finalScore = true;
        }
        
        if (!finalScore) {
            scoreSound.Play();
        }
        else {
            endSound.Play();
        }

        updateGUI();
        startZoom(ball);
    }

    public virtual void updateGUI ()
    {
        guiPlayer1.text = score1 + "";
        guiPlayer2.text = score2 + "";
    }

    public virtual void startZoom (GameObject ball)
    {
        zooming = true;

        var largestField = GameObject.Find("LargestField").transform;
        var smallField = GameObject.Find("Field").transform;
        // The innermost and outermost paddles first take the large paddles' heights, so every
        // level shows the same paddle positions.
        repositionInnerPaddles();
        repositionOuterPaddles();

        // A goal by the large ball zooms in. The small ball's spot is saved, LargestField grows to
        // its scale divided by Field's scale, and the smallest objects flip now. Any other ball
        // zooms out to the product of the two scales, so scales 10 and 0.25 give targets of 40 and
        // 2.5.
        if (ball == GameObject.Find("LargeBall"))
        {
            zoomingIn = true;
            ballPosition.x = smallBall.transform.localPosition.x;
            ballPosition.y = smallBall.transform.localPosition.y;
            GameObject.Find("LargestField").GetComponent<TweenSize>().startTween(largestField.localScale.x / smallField.localScale.x, largestField.localScale.y / smallField.localScale.y, zoomDuration);
            GameObject.Find("SmallestPaddleLeft").GetComponent<AnimateField>().invert();
            GameObject.Find("SmallestPaddleRight").GetComponent<AnimateField>().invert();
            GameObject.Find("SmallestBall").GetComponent<AnimateField>().invert();
            panToCenterLargeBall();
        }
        else {
            zoomingIn = false;
            GameObject.Find("LargestField").GetComponent<TweenSize>().startTween(largestField.localScale.x * smallField.localScale.x, largestField.localScale.y * smallField.localScale.y, zoomDuration);
        }
        
        // A regular zoom waits 20% longer than its tween, so 0.3 s becomes 0.36 s.
        if (!finalScore) {
            zoomTimeout = zoomDuration * 1.2f;
        }
        else {
            zoomTimeout = zoomDuration;
        }
        zoomTimer = zoomTimeout;
    }

    public virtual void panToCenterLargeBall()
    {
        // LargestField is tweened over the same duration to the large ball's negated world
        // position divided by Field's scale.
        var finalX = -1 * largeBall.transform.position.x / GameObject.Find("Field").transform.localScale.x;
        var finalY = -1 * largeBall.transform.position.y / GameObject.Find("Field").transform.localScale.y;
        GameObject.Find("LargestField").GetComponent<TweenPosition>().startTween(finalX, finalY, zoomDuration);
    }

    public virtual void endZoom(){
        if (zoomingIn)
        {
            GameObject.Find("LargestField").GetComponent<TweenSize>().resetZoom();
            GameObject.Find("LargestField").GetComponent<TweenPosition>().resetPosition();
            
            var position = largeBall.transform.localPosition;
            position.x = ballPosition.x;
            position.y = ballPosition.y;
            largeBall.transform.localPosition = position;
            largeBall.GetComponent<MoveBall>().speedX = smallBall.GetComponent<MoveBall>().speedX * 8;
            largeBall.GetComponent<MoveBall>().speedY = smallBall.GetComponent<MoveBall>().speedY * 8;
            
            smallBall.GetComponent<MoveBall>().resetBall();
            smallBall.GetComponent<MoveBall>().startRespawn();
            
            if (largeBall.GetComponent<MoveBall>().notMoving())
            {
                largeBall.GetComponent<MoveBall>().startRespawn();
            }

            invertEverything();
        }
        else
        {
            // The small ball takes the large ball's position and a quarter of its speed (12
            // becomes 3), and the large ball is reset and respawned. The smallest objects flip
            // here, matching the flip done at the start of a zoom in.
            GameObject.Find("LargestField").GetComponent<TweenSize>().resetZoom();

            smallBall.transform.localPosition = largeBall.transform.localPosition;
            smallBall.GetComponent<MoveBall>().speedX = largeBall.GetComponent<MoveBall>().speedX * 0.25f;
            smallBall.GetComponent<MoveBall>().speedY = largeBall.GetComponent<MoveBall>().speedY * 0.25f;
            
            if (smallBall.GetComponent<MoveBall>().notMoving())
            {
                smallBall.GetComponent<MoveBall>().startRespawn();
            }
            GameObject.Find("LargeBall").GetComponent<MoveBall>().resetBall();
            GameObject.Find("LargeBall").GetComponent<MoveBall>().startRespawn();

            invertEverything();
            GameObject.Find("SmallestPaddleLeft").GetComponent<AnimateField>().invert();
            GameObject.Find("SmallestPaddleRight").GetComponent<AnimateField>().invert();
            GameObject.Find("SmallestBall").GetComponent<AnimateField>().invert();
        }

        // On a final score zooming stays true, and another zoom in the same direction starts at
        // the current duration before it shrinks. From 0.7 it goes about 0.525, 0.394, 0.295,
        // 0.221, 0.166, 0.125, 0.093, then the next step pins it at the 0.12 cutoff.
        if (finalScore == false)
        {
            zooming = false;
        }
        else
        {
            if (zoomingIn)
            {
                startZoom(GameObject.Find("LargeBall"));
            }
            else
            {
                startZoom(GameObject.Find("SmallBall"));
            }
            
            if (zoomDuration > zoomDurationCutoff)
            {
                zoomDuration *= zoomDurationMultiplier;
            }
            else 
            {
                zoomDuration = zoomDurationCutoff;
            }
            --numFinalZooms;
        }
    }

    /// <summary>
    /// invert toggles, so two calls restore a material. Every named object must exist and carry
    /// AnimateField.
    /// </summary>
    public virtual void invertEverything ()
    {
        GameObject.Find("background").GetComponent<AnimateField>().invert();
        
        GameObject.Find("LargestField").GetComponent<AnimateField>().invert();
        GameObject.Find("LargestPaddleLeft").GetComponent<AnimateField>().invert();
        GameObject.Find("LargestPaddleRight").GetComponent<AnimateField>().invert();

        GameObject.Find("LargeFieldLeft").GetComponent<AnimateField>().invert();
        GameObject.Find("LargeFieldRight").GetComponent<AnimateField>().invert();
        GameObject.Find("LargePaddleLeft").GetComponent<AnimateField>().invert();
        GameObject.Find("LargePaddleRight").GetComponent<AnimateField>().invert();

        GameObject.Find("SmallFieldLeft").GetComponent<AnimateField>().invert();
        GameObject.Find("SmallFieldRight").GetComponent<AnimateField>().invert();
        GameObject.Find("SmallPaddleLeft").GetComponent<AnimateField>().invert();
        GameObject.Find("SmallPaddleRight").GetComponent<AnimateField>().invert();

        GameObject.Find("SmallBall").GetComponent<AnimateField>().invert();
    }

    public virtual bool isZooming ()
    {
        return zooming;
    }

    public virtual void repositionInnerPaddles ()
    {
        var leftY = GameObject.Find("LargePaddleLeft").transform.localPosition.y;
        var leftPaddle = GameObject.Find("SmallestPaddleLeft").transform.localPosition;
        leftPaddle.y = leftY;
        GameObject.Find("SmallestPaddleLeft").transform.localPosition = leftPaddle;
        
        var rightY = GameObject.Find("LargePaddleRight").transform.localPosition.y;
        var rightPaddle = GameObject.Find("SmallestPaddleRight").transform.localPosition;
        rightPaddle.y = rightY;
        GameObject.Find("SmallestPaddleRight").transform.localPosition = rightPaddle;
    }
    
    public virtual void repositionOuterPaddles ()
    {
        var leftY = GameObject.Find("LargePaddleLeft").transform.localPosition.y;
        var leftPaddle = GameObject.Find("LargestPaddleLeft").transform.localPosition;
        leftPaddle.y = leftY;
        GameObject.Find("LargestPaddleLeft").transform.localPosition = leftPaddle;
        
        var rightY = GameObject.Find("LargePaddleRight").transform.localPosition.y;
        var rightPaddle = GameObject.Find("LargestPaddleRight").transform.localPosition;
        rightPaddle.y = rightY;
        GameObject.Find("LargestPaddleRight").transform.localPosition = rightPaddle;
    }
}
