/*
 * Drives one ball in world units per second and does nothing while the shared Scoring object is
 * zooming. Each frame it counts down any respawn delay, moves, checks for a goal, bounces off the
 * top and bottom bounds and the two paddles, then clamps speed. A goal hands control to Scoring,
 * which later repositions the balls and calls resetBall and startRespawn. A respawn parks the ball
 * at the origin with zero speed until respawnTimeout elapses, then serves toward the side held in
 * respawnToLeft.
 */
using UnityEngine;

public class MoveBall : MonoBehaviour {
    public double initialSpeed;
    public double maxSpeed;
    public double speedX; // rightward is positive
    public double speedY; // upward is positive

    public double speedMultiplier;
    public double english; // spin

    public double boundsX;
    public double boundsY;

    public MovePaddle leftPaddle;
    public MovePaddle rightPaddle;

    public double respawnTimeout;
    public double tweenTimeout;
    private double respawnTimer;
    private bool isRespawning;
    protected bool respawnToLeft;

    public AnimateField leftField;
    public AnimateField rightField;

    public Scoring scoring;
    public AudioSource bounceSound;

    void Start ()
    {
        // A coin flip picks the side of the first serve.
        if (Random.value > 0.5f)
        {
            respawnToLeft = false;
        }
        else
        {
            respawnToLeft = true;
        }

        startRespawn();
    }

    void Update ()
    {
        if (scoring.isZooming()) {
            return;
        }

        // During the delay speed is zero, so movement, scoring and bouncing below leave the ball
        // at the origin.
        if (isRespawning) {
            handleRespawning();
        }

        handleMovement ();
        handleScoring ();
        handleBouncing ();
        clampSpeed ();
    }

    public virtual void handleMovement ()
    {
        this.transform.Translate((float)(speedX * Time.deltaTime), (float)(speedY * Time.deltaTime), 0);
    }

    public virtual void handleScoring ()
    {
        // A goal needs the ball beyond ±boundsX, still moving outward, and not respawning. The
        // right edge scores for player 1 and sets this ball's next serve to go right, and the left
        // edge scores for player 2 and serves left.
        if (!isRespawning &&
            transform.localPosition.x > boundsX &&
            speedX > 0)
        {
            respawnToLeft = false;
            scoring.score(1, gameObject);
            return;
        }
        
        if (!isRespawning && 
            transform.localPosition.x < -1 * boundsX &&
            speedX < 0)
        {
            respawnToLeft = true;
            scoring.score(2, gameObject);
        }
    }

    public virtual void startRespawn ()
    {
        isRespawning = true;
        respawnTimer = respawnTimeout;
        resetBall();
    }

    public virtual void resetBall ()
    {
        var pos = transform.localPosition;
        pos.x = 0;
        pos.y = 0;
        transform.localPosition = pos;
        speedX = 0;
        speedY = 0;
    }

    public virtual void handleRespawning ()
    {
        respawnTimer -= Time.deltaTime;
        if (respawnTimer <= 0) {
            isRespawning = false;
            startMovement(respawnToLeft);
        }
    }

    public virtual void handleBouncing ()
    {
        if (transform.localPosition.y > boundsY && speedY > 0)
        {
            speedY *= -1;
            bounceSound.Play();
        }
        else if (transform.localPosition.y < -1 * boundsY && speedY < 0)
        {
            speedY *= -1;
            bounceSound.Play();
        }

        // The speed-sign tests let a wall or paddle reflect the ball only once per contact,
        // because after the reversal the test fails. Multiplying by -speedMultiplier reverses and
        // scales speedX, so -4 with a multiplier of 1.1 becomes 4.4. english times the paddle's
        // direction (-1 to 1) adds to speedY, so a moving paddle angles the return.
        if (speedX < 0 && collider.bounds.Intersects(leftPaddle.collider.bounds))
        {
            speedX *= -1 * speedMultiplier;
            speedY += english * leftPaddle.direction;
            bounceSound.Play();
        } 
        else if (speedX > 0 && collider.bounds.Intersects(rightPaddle.collider.bounds))
        {
        	speedX *= -1 * speedMultiplier;
            speedY += english * rightPaddle.direction;
            bounceSound.Play();
        }
    }

    public virtual void clampSpeed ()
    {
        // Each axis is limited to ±maxSpeed independently.
        if (speedX > maxSpeed) {
            speedX = maxSpeed;
        }
        else if (speedX < (-1 * maxSpeed)) {
            speedX = -1 * maxSpeed;
        }

        if (speedY > maxSpeed) {
            speedY = maxSpeed;
        }
        else if (speedY < (-1 * maxSpeed)) {
            speedY = -1 * maxSpeed;
        }
    }

    public virtual void startMovement (bool aimLeft)
    {
        resetBall();
        speedX = aimLeft ? -1 * initialSpeed : initialSpeed;
        // The vertical speed is random between -initialSpeed and initialSpeed.
        speedY = (Random.value * 2 - 1) * initialSpeed;
    }

    public virtual bool notMoving ()
    {
        return speedX == 0 && speedY == 0;
    }
}
