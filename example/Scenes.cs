/*
 * Builds each level as the engine's buildLevel callback. It creates named GameObjects, adds
 * components to them and fills the scripts' fields, and the scripts, the host and the tests later
 * find these objects by name. The title and win levels are text objects with scripts. The game
 * level nests a field of paddles and a ball inside a larger field, with a smaller field drawn
 * inside the ball, all sized and placed through their parents. Each helper builds on the one
 * before: text and border make GUIText, place sets a transform, part adds a shape with two
 * materials, and paddle and ball add scripts on top.
 */
using UnityEngine;

// The three levels as their scene files would hold them: named objects, their components and the scripts' fields.
public static class Scenes {
	/// <summary>
	/// These two materials are shared by every shape. part gives each shape one of them as its
	/// default and the other as its inverse, so a light shape has dark as its inverse and a dark
	/// shape has light.
	/// </summary>
	static Material light = new Material { name = "Light" }, dark = new Material { name = "Dark" };

	/// <summary>
	/// Engine.LoadLevel calls this after removing every object not kept through the load. Any name
	/// other than the title or game level builds the win level.
	/// </summary>
	public static void build (string level) {
		if (level == "TitleScene") title();
		else if (level == "GameScene") game();
		else win();
	}

	static void title () {
		new GameObject("WinsSingleton").AddComponent<WinsSingleton>();
		// The tests expect Android wording in this text, so the component added after it changes
		// the text there, while the desktop keeps the text set here.
		text("BeginText", "Press Start to begin").gameObject.AddComponent<BeginTextAndroid>();
		text("ControlsText", "Score points by getting ball past opponent.\nW/S and Up/Down to control Paddles.\nFirst to five wins.").gameObject.AddComponent<ControlsTextAndroid>();
		new GameObject("TitleTransition").AddComponent<TitleTransition>();
		new GameObject("QuitScript").AddComponent<QuitScript>();
	}

	static void win () {
		// Winner starts empty. The tests expect it to read "Player 1" or "Player 2" once a frame
		// has run.
		border(text("Winner", "")).gameObject.AddComponent<WinnerScreen>();
		text("RestartText", "Press Start to restart").gameObject.AddComponent<RestartTextAndroid>();
		new GameObject("TitleTransition").AddComponent<TitleTransition>();
	}

	// a field holds two paddles and a ball; the ball holds the next field in, and each level in is a ballScale smaller
	static void game () {
		var camera = new GameObject("Main Camera").AddComponent<Camera>();
		// A size of 5 gives 10 units of screen height. At 600 pixels that is 60 pixels a unit,
		// which the tests use for touches and pixel sizes.
		camera.orthographicSize = 5;
		camera.transform.localPosition = new Vector3(0, 0, -10);
		var scoring = new GameObject("Scoring").AddComponent<Scoring>();
		scoring.maxScore = 5;
		scoring.scoreSound = scoring.gameObject.AddComponent<AudioSource>();
		scoring.endSound = scoring.gameObject.AddComponent<AudioSource>();
		scoring.guiPlayer1 = border(text("Player1Score", "0"));
		scoring.guiPlayer2 = border(text("Player2Score", "0"));

		// At 20 by 20 units, the background covers the 10 by 13.3 unit view of an 800 by 600
		// screen.
		part("background", null, 0, 0, 20, 20, false);
		// World sizes multiply down the parents: LargestField is 100 units wide, Field is 100 ×
		// 0.12 = 12, LargeBall is 12 × 0.12 = 1.44 and SmallBall is 1.44 × 0.12 ≈ 0.17. The tweens
		// on LargestField scale and move the whole nest at once.
		var largestField = part("LargestField", null, 0, 0, 100, 100, false);
		largestField.AddComponent<TweenSize>();
		largestField.AddComponent<TweenPosition>();
		part("LargestPaddleLeft", largestField.transform, -0.45f, 0, 0.03f, 0.2f, true);
		part("LargestPaddleRight", largestField.transform, 0.45f, 0, 0.03f, 0.2f, true);

		// Field has no renderer. Its scale of 0.12 is the ratio between one level of the nest and
		// the next, and the tests read it as ballScale.
		var field = place(new GameObject("Field"), largestField.transform, 0, 0, 0.12f, 0.12f);
		part("LargeFieldLeft", field, -0.25f, 0, 0.5f, 1, true);
		part("LargeFieldRight", field, 0.25f, 0, 0.5f, 1, true);
		// Only the large paddles read an axis. The small ones get no axis and take a large paddle
		// as parentPaddle, which the tests show them following.
		var largePaddleLeft = paddle("LargePaddleLeft", field, -0.45f, false, scoring, "Vertical1", 6, null);
		var largePaddleRight = paddle("LargePaddleRight", field, 0.45f, false, scoring, "Vertical2", 6, null);
		// LargeBall has no renderer of its own. What shows is the pair of dark half-fields added
		// under it below.
		var largeBall = place(new GameObject("LargeBall"), field, 0, 0, 0.12f, 0.12f).gameObject;
		ball(largeBall, 5, largePaddleLeft, largePaddleRight, scoring);

		part("SmallFieldLeft", largeBall.transform, -0.25f, 0, 0.5f, 1, false);
		part("SmallFieldRight", largeBall.transform, 0.25f, 0, 0.5f, 1, false);
		var smallPaddleLeft = paddle("SmallPaddleLeft", largeBall.transform, -0.45f, true, scoring, null, 0.6, largePaddleLeft);
		var smallPaddleRight = paddle("SmallPaddleRight", largeBall.transform, 0.45f, true, scoring, null, 0.6, largePaddleRight);
		// Unlike LargeBall, SmallBall is drawn, so it is a part and not a bare place.
		var smallBall = part("SmallBall", largeBall.transform, 0, 0, 0.12f, 0.12f, true);
		ball(smallBall, 0.5, smallPaddleLeft, smallPaddleRight, scoring);

		// The smallest pieces have no scripts: they only show the next level in and swap materials
		// with the others.
		part("SmallestPaddleLeft", smallBall.transform, -0.45f, 0, 0.03f, 0.2f, false);
		part("SmallestPaddleRight", smallBall.transform, 0.45f, 0, 0.03f, 0.2f, false);
		part("SmallestBall", smallBall.transform, 0, 0, 0.12f, 0.12f, false);

		scoring.largeBall = largeBall;
		scoring.smallBall = smallBall;
		camera.gameObject.AddComponent<ResolutionScaling>().orthoCamera = camera;
		var touch = camera.gameObject.AddComponent<MovePaddleAndroid>();
		touch.largePaddleLeft = largePaddleLeft;
		touch.largePaddleRight = largePaddleRight;
		touch.smallPaddleLeft = smallPaddleLeft;
		touch.smallPaddleRight = smallPaddleRight;
		touch.mainCamera = camera;
		// At 60 pixels a unit, a gutter of 1 unit is 60 pixels.
		touch.touchGutter = 1;
		camera.gameObject.AddComponent<ReturnToTitle>();
	}

	static GUIText text (string name, string text) {
		var gui = new GameObject(name).AddComponent<GUIText>();
		gui.text = text;
		return gui;
	}

	// a shadow behind the text that copies it
	static GUIText border (GUIText gui) {
		// The shadow is named after the text with "Border" added, for example Player1ScoreBorder.
		// The front text is returned, so callers set their fields on it and not on the shadow.
		var shadow = text(gui.gameObject.name + "Border", gui.text);
		shadow.transform.parent = gui.transform;
		shadow.gameObject.AddComponent<UpdateScoreBorder>();
		return gui;
	}

	static Transform place (GameObject o, Transform parent, float x, float y, float width, float height) {
		// The parent is set before the position and scale, so both are in the parent's units.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		return o.transform;
	}

	// a shape that Scoring inverts between its light and dark material
	static GameObject part (string name, Transform parent, float x, float y, float width, float height, bool isLight) {
		var o = place(new GameObject(name), parent, x, y, width, height).gameObject;
		var animate = o.AddComponent<AnimateField>();
		// The materials are assigned before the renderer is added, because the renderer takes
		// defaultMaterial.
		animate.defaultMaterial = isLight ? light : dark;
		animate.inverseMaterial = isLight ? dark : light;
		o.AddComponent<Renderer>().material = animate.defaultMaterial;
		return o;
	}

	static MovePaddle paddle (string name, Transform parent, float x, bool isLight, Scoring scoring, string axis, double speed, MovePaddle parentPaddle) {
		var o = part(name, parent, x, 0, 0.03f, 0.2f, isLight);
		o.AddComponent<Collider>();
		var paddle = o.AddComponent<MovePaddle>();
		paddle.scoring = scoring;
		paddle.axis = axis;
		paddle.speed = speed;
		// A paddle is 0.2 high, so a bound of 0.4 keeps its edge within 0.5 of the field's centre.
		paddle.yBound = 0.4;
		paddle.parentPaddle = parentPaddle;
		return paddle;
	}

	// speeds are in world units a second, bounds in the units of the ball's field
	static void ball (GameObject o, double speed, MovePaddle leftPaddle, MovePaddle rightPaddle, Scoring scoring) {
		o.AddComponent<Collider>();
		var ball = o.AddComponent<MoveBall>();
		ball.initialSpeed = speed;
		// For a speed of 5, the top speed is 15 and english is 2.5. boundsX 0.5 is the field's
		// edge, past which a point is scored, and respawnTimeout is in seconds.
		ball.maxSpeed = 3 * speed;
		ball.speedMultiplier = 1.1;
		ball.english = speed / 2;
		ball.boundsX = 0.5;
		ball.boundsY = 0.45;
		ball.respawnTimeout = 1;
		ball.leftPaddle = leftPaddle;
		ball.rightPaddle = rightPaddle;
		ball.scoring = scoring;
		ball.bounceSound = o.AddComponent<AudioSource>();
	}
}
