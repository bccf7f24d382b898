/*
 * Resizes the playfield at load so the small ball and small paddles span a whole number of screen
 * pixels. scaleToPixelWidths gets world units per pixel from the orthographic camera. It then
 * derives a shared ball scale and paddle scale from the current world sizes of named scene
 * objects. updateScales writes those scales by name onto every paddle, the inner Field and the
 * balls.
 */
using UnityEngine;

public class ResolutionScaling : MonoBehaviour {
    public Camera orthoCamera;

    public float ballScale;
    public float paddleScale;
    
    private Resolution lastResolution;

    public float unitsPerPixel;
    public float fieldScale;
    public float smallBallScale;
    public float desiredInnerBallSize;
    
    void Start ()
    {
        // when level is loaded
        lastResolution = Screen.currentResolution;
        // This must run before updateScales, since it reads the world sizes that updateScales then
        // overwrites.
        scaleToPixelWidths();
        updateScales();
        
        Application.targetFrameRate = 80;
	}

    // ensures that sizes are an integral number of pixels
    public virtual void scaleToPixelWidths ()
    {
        // orthographicSize is half the view height in world units, so size 5 on a view 1000 pixels
        // high gives 0.01 units per pixel.
        unitsPerPixel = orthoCamera.orthographicSize * 2 / orthoCamera.pixelHeight;
        fieldScale = GameObject.Find("LargestField").transform.lossyScale.x;

        smallBallScale = GameObject.Find("SmallBall").transform.lossyScale.x;
        // The small ball's width is rounded up to whole pixels: 0.123 at 0.01 becomes 0.13. The
        // cube root makes fieldScale × ballScale³ equal that width, so with fieldScale 10 the
        // result is 0.013^(1/3), about 0.235.
        desiredInnerBallSize = Mathf.Ceil(smallBallScale / unitsPerPixel) * unitsPerPixel;
        ballScale = Mathf.Pow(desiredInnerBallSize / fieldScale, 1.0f / 3.0f);
        
        var smallPaddleScale = GameObject.Find("SmallPaddleLeft").transform.lossyScale.x;
        var desiredPaddleSize = Mathf.Ceil(smallPaddleScale / unitsPerPixel) * unitsPerPixel;
        // Dividing by fieldScale × ballScale² makes the product with paddleScale equal the
        // pixel-rounded paddle width: 0.05 / (10 × 0.0552) is about 0.091.
        paddleScale = desiredPaddleSize / (fieldScale * ballScale * ballScale);
    }

    public virtual void updateScales ()
    {
        Vector3 scale;

        // Only x of each paddle's local scale is replaced, and the balls and Field get x and y.
        // Each object is found by name, so a missing name stops the method with a null reference.
        scale = GameObject.Find("LargestPaddleLeft").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("LargestPaddleLeft").transform.localScale = scale;
        scale = GameObject.Find("LargestPaddleRight").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("LargestPaddleRight").transform.localScale = scale;
        scale = GameObject.Find("LargePaddleLeft").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("LargePaddleLeft").transform.localScale = scale;
        scale = GameObject.Find("LargePaddleRight").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("LargePaddleRight").transform.localScale = scale;
        scale = GameObject.Find("SmallPaddleLeft").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("SmallPaddleLeft").transform.localScale = scale;
        scale = GameObject.Find("SmallPaddleRight").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("SmallPaddleRight").transform.localScale = scale;
        scale = GameObject.Find("SmallestPaddleLeft").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("SmallestPaddleLeft").transform.localScale = scale;
        scale = GameObject.Find("SmallestPaddleRight").transform.localScale;
        scale.x = paddleScale;
        GameObject.Find("SmallestPaddleRight").transform.localScale = scale;

        scale = GameObject.Find("Field").transform.localScale;
        scale.x = ballScale;
        scale.y = ballScale;
        GameObject.Find("Field").transform.localScale = scale;
        
        scale = GameObject.Find("LargeBall").transform.localScale;
        scale.x = ballScale;
        scale.y = ballScale;
        GameObject.Find("LargeBall").transform.localScale = scale;
        scale = GameObject.Find("SmallBall").transform.localScale;
        scale.x = ballScale;
        scale.y = ballScale;
        GameObject.Find("SmallBall").transform.localScale = scale;
        scale = GameObject.Find("SmallestBall").transform.localScale;
        scale.x = ballScale;
        scale.y = ballScale;
        GameObject.Find("SmallestBall").transform.localScale = scale;
    }

	void Update ()
    {
	}
}
