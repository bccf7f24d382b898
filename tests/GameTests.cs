/*
 * Drives the game through Program.start and Engine.RunFrame at 1/60 s a frame, and checks level
 * names, texts, positions and speeds by finding objects by name. The engine clears Input after
 * every frame, so each test sets its input just before the frame that should see it. Engine and
 * game state are static and carry over between tests, so each test begins with load or
 * Program.start. The last test runs Program.Main whole and reads its console lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the game as the example host does and plays its levels through the stand-in's frame loop.
public class GameTests {
	/// <summary>
	/// Program.start always loads the title. Other levels are loaded on top of it, and one frame
	/// then runs so that every script's Start has run.
	/// </summary>
	static void load (string level, bool android = false) {
		Program.start(android);
		if (level != "TitleScene") Engine.LoadLevel(level);
		run(1);
	}

	static void run (int frames) {
		for (var i = 0; i < frames; i++) Engine.RunFrame(1 / 60f);
	}

	/// <summary>
	/// A name missing from the level gives a NullReferenceException here, not a null result.
	/// </summary>
	static T find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static void touch (float x, float y, TouchPhase phase = TouchPhase.Stationary) {
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
	}

	[Fact]
	public void startOrATapBeginsTheGameFromTheTitleAndTheWinScreen () {
		foreach (var level in new[] { "TitleScene", "WinScene" }) {
			// A Stationary touch must not begin a game; a Start axis or a touch in the Began phase
			// must. The level changes only at the end of the frame.
			load(level);
			touch(400, 300);
			run(1);
			Assert.Equal(level, Application.loadedLevelName);
			Input.SetAxis("Start", 1);
			run(1);
			Assert.Equal("GameScene", Application.loadedLevelName);
			load(level);
			touch(400, 300, TouchPhase.Began);
			run(1);
			Assert.Equal("GameScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void escapeQuitsOnTheTitleAndReturnsToItFromTheGame () {
		load("TitleScene");
		// The same key quits on the title but returns to the title from the game.
		Input.PressKey(KeyCode.Escape);
		run(1);
		Assert.True(Application.quit);
		load("GameScene");
		Input.PressKey(KeyCode.Escape);
		run(1);
		Assert.Equal("TitleScene", Application.loadedLevelName);
	}

	[Fact]
	public void androidShowsTheTouchWordingAndTheDesktopKeepsTheScenes () {
		load("TitleScene", true);
		Assert.Equal("Tap to begin", find<GUIText>("BeginText").text);
		Assert.StartsWith("Score points by getting ball past opponent.\nSlide to control Paddles.", find<GUIText>("ControlsText").text);
		load("WinScene", true);
		Assert.Equal("Tap to restart", find<GUIText>("RestartText").text);
		load("WinScene");
		Assert.Equal("Press Start to restart", find<GUIText>("RestartText").text);
		load("TitleScene");
		Assert.Equal("Press Start to begin", find<GUIText>("BeginText").text);
		Assert.Contains("W/S", find<GUIText>("ControlsText").text);
	}

	[Fact]
	public void anAxisMovesALargePaddleUpToItsBoundAndTheSmallPaddleFollows () {
		load("GameScene");
		var large = find<MovePaddle>("LargePaddleLeft");
		var small = find<MovePaddle>("SmallPaddleLeft");
		var y = large.transform.position.y;
		// One frame at speed 6 moves the paddle 6 / 60 = 0.1 world units.
		Input.SetAxis("Vertical1", 1);
		run(1);
		Assert.Equal(y + large.speed / 60, large.transform.position.y, 4);
		Assert.Equal(1, small.direction);
		// Sixty more frames would carry it about 6 units, so it must stop at the bound of 0.4 in
		// its field's units.
		for (var i = 0; i < 60; i++) {
			Input.SetAxis("Vertical1", 1);
			run(1);
		}
		Assert.Equal(large.yBound, large.transform.localPosition.y, 5);
		// With no input, the small paddle stops and takes the large one's local height of -0.2.
		large.transform.localPosition = new Vector3(large.transform.localPosition.x, -0.2f, 0);
		run(1);
		Assert.Equal(0, small.direction);
		Assert.Equal(-0.2, small.transform.localPosition.y, 5);
	}

	[Fact]
	public void onAndroidATouchBesideAPaddleSteersItTowardTheTouch () {
		load("GameScene", true);
		var left = find<MovePaddle>("LargePaddleLeft");
		var right = find<MovePaddle>("LargePaddleRight");
		// 800 x 600 pixels over 10 units of height: the paddles start at 300 pixels, the gutter is 60 pixels
		touch(80, 500); run(1);
		Assert.Equal(1, left.direction);
		touch(80, 100); run(1);
		Assert.Equal(-1, left.direction);
		touch(80, 300); run(1);
		Assert.Equal(0, left.direction);
		// x 720 is on the right paddle's side. An Ended touch stops the paddle, and a touch at x
		// 400, in the middle, steers neither paddle nor moves either one.
		touch(720, 500); run(1);
		Assert.Equal(1, right.direction);
		touch(720, 100); run(1);
		Assert.Equal(-1, right.direction);
		touch(720, 100, TouchPhase.Ended); run(1);
		Assert.Equal(0, right.direction);
		var y = left.transform.localPosition.y;
		touch(400, 500); run(1);
		Assert.Equal(0, left.direction);
		Assert.Equal(0, right.direction);
		Assert.Equal(y, left.transform.localPosition.y);
		Assert.Equal(y, find<MovePaddle>("SmallPaddleLeft").transform.localPosition.y);
	}

	[Fact]
	public void aBallServesAfterItsTimeoutTowardTheLastPointAndBounces () {
		load("GameScene");
		var ball = find<MoveBall>("LargeBall");
		run(60);
		// player 2's point while the inner ball waits: after the zoom the large ball waits again, then serves left
		find<MoveBall>("SmallBall").startRespawn();
		// At x -0.51 the ball is past boundsX on the left, so player 2 scores.
		ball.transform.localPosition = new Vector3(-0.51f, 0.3f, 0);
		ball.speedX = -ball.initialSpeed;
		run(30);
		Assert.False(find<Scoring>("Scoring").isZooming());
		// After 80 frames, about 1.33 s, the ball still waits. Four frames later it moves left at
		// its initial speed.
		run(50);
		Assert.True(ball.notMoving());
		run(4);
		Assert.Equal(-ball.initialSpeed, ball.speedX, 5);

		Assert.False(ball.bounceSound.isPlaying);
		// At y 0.46 the ball is past boundsY 0.45, so speedY 1 flips to -1 and the bounce sound
		// plays.
		ball.transform.localPosition = new Vector3(0, 0.46f, 0);
		ball.speedY = 1;
		ball.handleBouncing();
		Assert.Equal(-1, ball.speedY);
		Assert.True(ball.bounceSound.isPlaying);

		// On the paddle, speedX -2 reverses and grows by 1.1 to 2.2. The paddle moving down adds
		// english downward: -1 - 2.5 = -3.5. A second call while the ball still overlaps the
		// paddle must not reverse it again.
		ball.transform.position = ball.leftPaddle.transform.position;
		ball.speedX = -2;
		ball.leftPaddle.direction = -1;
		ball.handleBouncing();
		Assert.Equal(2 * ball.speedMultiplier, ball.speedX, 5);
		Assert.Equal(-1 - ball.english, ball.speedY, 5);
		ball.handleBouncing();
		Assert.Equal(2 * ball.speedMultiplier, ball.speedX, 5);

		// Each axis is capped at ±maxSpeed, which is 15 for this ball.
		ball.speedX = 100;
		ball.speedY = -100;
		ball.clampSpeed();
		Assert.Equal(ball.maxSpeed, ball.speedX);
		Assert.Equal(-ball.maxSpeed, ball.speedY);
	}

	[Fact]
	public void aPointZoomsOutOrInAndTheOtherBallGoesOnFromTheScorersPlace () {
		load("GameScene");
		run(60);
		var scoring = find<Scoring>("Scoring");
		var large = find<MoveBall>("LargeBall");
		var small = find<MoveBall>("SmallBall");
		var field = find<TweenSize>("LargestField");
		var ballScale = GameObject.Find("Field").transform.localScale.x;

		// the small ball past the right bound: player 1 scores and the view zooms out
		large.transform.localPosition = new Vector3(0.3f, -0.2f, 0);
		small.transform.localPosition = new Vector3(0.51f, 0, 0);
		small.speedX = small.initialSpeed;
		run(1);
		var largeSpeed = large.speedX;
		var largePlace = large.transform.localPosition.x;
		// Mid-zoom the large ball stays where it was, and the field has shrunk toward 100 × 0.12 =
		// 12.
		run(20);
		Assert.Equal("1", scoring.guiPlayer1.text);
		Assert.Equal("1", find<GUIText>("Player1ScoreBorder").text);
		Assert.Equal("0", scoring.guiPlayer2.text);
		Assert.Equal(largePlace, large.transform.localPosition.x);
		Assert.Equal(100 * ballScale, field.transform.localScale.x, 1);
		while (scoring.isZooming()) run(1);
		// Once the zoom ends, the field is back at 100, and the small ball has the large ball's
		// place and a quarter of its speed.
		Assert.Equal(100, field.transform.localScale.x);
		Assert.Equal(0.25 * largeSpeed, small.speedX, 5);
		Assert.Equal(largePlace, small.transform.localPosition.x, 0.03);
		Assert.Equal(-0.2, small.transform.localPosition.y, 0.03);
		Assert.True(large.notMoving());

		// the large ball past the left bound: player 2 scores and the view zooms in on it
		load("GameScene");
		run(60);
		scoring = find<Scoring>("Scoring");
		large = find<MoveBall>("LargeBall");
		small = find<MoveBall>("SmallBall");
		field = find<TweenSize>("LargestField");
		small.transform.localPosition = new Vector3(-0.1f, 0.2f, 0);
		large.transform.localPosition = new Vector3(-0.51f, 0, 0);
		large.speedX = -large.initialSpeed;
		run(1);
		var smallPlace = small.transform.localPosition.x;
		var smallSpeed = small.speedX;
		run(19);
		Assert.Equal("1", scoring.guiPlayer2.text);
		// Zooming in grows the field toward 100 / 0.12 ≈ 833. Once the zoom ends, the large ball
		// takes the small ball's place at eight times its speed.
		Assert.Equal(100 / ballScale, field.transform.localScale.x, 0);
		Assert.Equal(smallPlace, small.transform.localPosition.x);
		while (scoring.isZooming()) run(1);
		Assert.Equal(8 * smallSpeed, large.speedX, 5);
		Assert.Equal(smallPlace, large.transform.localPosition.x, 0.03);
		Assert.Equal(0.2, large.transform.localPosition.y, 0.03);
	}

	[Fact]
	public void theLastPointRecordsTheWinnerThenTheWinScreenShowsIt () {
		Program.start(false);
		Engine.LoadLevel("GameScene");
		run(1);
		var wins = WinsSingleton.p1Wins;
		var scoring = find<Scoring>("Scoring");
		// Four points plus this one reach maxScore 5, so the win is recorded at once. The win
		// level is still not loaded 120 frames later, but it is by 420 frames, 7 s.
		scoring.score1 = 4;
		scoring.score(1, GameObject.Find("SmallBall"));
		Assert.Equal(1, WinsSingleton.currentWinner);
		Assert.Equal(wins + 1, WinsSingleton.p1Wins);
		Assert.True(scoring.endSound.isPlaying);
		run(120);
		Assert.Equal("GameScene", Application.loadedLevelName);
		run(300);
		Assert.Equal("WinScene", Application.loadedLevelName);
		run(1);
		Assert.Equal("Player 1", find<GUIText>("Winner").text);
		Assert.Equal("Player 1", find<GUIText>("WinnerBorder").text);
		Assert.NotNull(GameObject.Find("WinsSingleton"));
		// The win text follows currentWinner each time the win level loads.
		WinsSingleton.currentWinner = 2;
		load("WinScene");
		Assert.Equal("Player 2", find<GUIText>("Winner").text);
	}

	[Fact]
	public void theInnerBallAndThePaddlesComeOutAWholeNumberOfPixels () {
		load("GameScene");
		var unitsPerPixel = 10f / 600;
		foreach (var name in new[] { "SmallBall", "SmallPaddleLeft" }) {
			var pixels = GameObject.Find(name).transform.lossyScale.x / unitsPerPixel;
			// Sizes are compared to three decimals after converting them to pixels at 600 pixels
			// per 10 units.
			Assert.Equal(Math.Round(pixels), pixels, 3);
		}
		Assert.Equal(80, Application.targetFrameRate);
	}

	[Fact]
	public void toggleAndTweensRunOverTheGivenTime () {
		load("GameScene");
		var size = find<TweenSize>("LargestField");
		var position = find<TweenPosition>("LargestField");
		// The asserts read the arguments as target x, target y and seconds. Halfway, 15 frames or
		// 0.25 s in, x is 100 on its way to 50, so about 75. After 31 frames the targets are
		// reached.
		size.startTween(50, 40, 0.5);
		position.startTween(2, -1, 0.5);
		run(15);
		Assert.Equal(75, size.transform.localScale.x, 1);
		Assert.Equal(1, size.transform.position.x, 1);
		run(16);
		Assert.Equal(40, size.transform.localScale.y);
		Assert.Equal(-1, size.transform.position.y);
		size.resetZoom();
		position.resetPosition();
		Assert.Equal(100, size.transform.localScale.y);
		Assert.Equal(0, size.transform.position.x);

		load("GameScene");
		var background = find<AnimateField>("background");
		// Over 45 frames the material must change 4 times: not within the first 7 frames, and once
		// by the 9th.
		background.toggle(0.5, 4);
		var flips = 0;
		var material = background.renderer.material;
		for (var i = 0; i < 45; i++) {
			run(1);
			if (background.renderer.material != material) flips++;
			material = background.renderer.material;
			if (i == 6) Assert.Equal(0, flips);
			if (i == 8) Assert.Equal(1, flips);
		}
		Assert.Equal(4, flips);
	}

	[Fact]
	public void theExampleSessionPlaysAGameToFiveAndShowsTheWinner () {
		var output = new StringWriter();
		var console = Console.Out;
		// Output is restored in finally, so a failing Main does not leave later output captured.
		Console.SetOut(output);
		try {
			Program.Main(new string[0]);
		}
		finally {
			Console.SetOut(console);
		}
		var lines = output.ToString().Split('\n');
		var winScene = Array.IndexOf(lines, "== WinScene");
		// The line before "== WinScene" is the last score, for example "Score: 5 - 3", where the
		// second word is player 1's score and the line after is the Winner text.
		var score = lines[winScene - 1].Split(' ');
		Assert.Equal("Score:", score[0]);
		Assert.Contains("5", score);
		Assert.Equal("Winner: Player " + (score[1] == "5" ? 1 : 2), lines[winScene + 1]);
		// The output ends with a line break, so the last element of the split is empty and "Quit"
		// is the one before it.
		Assert.Equal("Quit", lines[lines.Length - 2]);
	}
}
