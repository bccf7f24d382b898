using System;
using System.Collections.Generic;
using UnityEngine;

// The host: starts the game on an 800 x 600 screen, runs frames at 60 a second with what a person would press, and prints what the player sees.
public class Program {
	static Dictionary<string, string[]> texts = new Dictionary<string, string[]> {
		{ "TitleScene", new[] { "BeginText", "ControlsText" } },
		{ "GameScene", new[] { "Player1Score", "Player2Score" } },
		{ "WinScene", new[] { "Winner", "RestartText" } },
	};

	// title, a game to the end, the win screen, a second game left early, the title again, and quit; ten minutes at the most
	public static void Main (string[] args) {
		var android = args.Length > 0 && args[0] == "android";
		start(android);
		int games = 0, frame = 0;
		string level = null, scores = "0 - 0";
		// At 60 frames a second, 36000 frames are ten minutes; a quit ends the run sooner.
		for (var frames = 0; !Application.quit && frames < 36000; frames++) {
			// A new level restarts the frame count, and entering GameScene counts one more game.
			if (level != Application.loadedLevelName) {
				level = Application.loadedLevelName;
				frame = 0;
				if (level == "GameScene") games++;
			}
			play(android, level, frame++, games);
			Engine.RunFrame(1 / 60f);
			// A level loaded during this frame has not run yet, so its texts wait until its first
			// frame.
			if (level != Application.loadedLevelName) continue;
			// frame is already incremented, so 1 means the level's first frame has run and its
			// texts are set.
			if (frame == 1) {
				Console.WriteLine("== " + level);
				foreach (var name in texts[level]) Console.WriteLine(name + ": " + text(name));
				if (level == "WinScene") Console.WriteLine("Wins: Player 1 " + WinsSingleton.p1Wins + ", Player 2 " + WinsSingleton.p2Wins);
				scores = "0 - 0";
			}
			else if (level == "GameScene") {
				var now = text("Player1Score") + " - " + text("Player2Score");
				if (now != scores) Console.WriteLine("Score: " + (scores = now));
			}
		}
		Console.WriteLine(Application.quit ? "Quit" : "Stopped after ten minutes");
	}

	public static void start (bool android) {
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.quit = false;
		Screen.currentResolution = new Resolution { width = 800, height = 600 };
		Engine.buildLevel = Scenes.build;
		Engine.LoadLevel("TitleScene");
	}

	static string text (string name) {
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	// two seconds into a level the player begins, plays again or presses Escape; in a game each steers
	static void play (bool android, string level, int frame, int games) {
		var early = frame == 120;
		// Frame 120 is two seconds in; in the second game the player then presses Escape instead
		// of steering.
		if (level == "GameScene" && !(early && games == 2)) steer(android, frame);
		else if (early && (level == "WinScene" || games == 0)) {
			if (android) Input.touches = new[] { touch(400, 300, TouchPhase.Began) };
			else Input.SetAxis("Start", 1);
		}
		else if (early) Input.PressKey(KeyCode.Escape);
	}

	// each player holds up or down for spells of their own length; on Android a finger beside the paddle, above or below it
	static void steer (bool android, int frame) {
		// Left flips every 40 frames and right every 65, so frames 0 to 39 hold left up and frames
		// 40 to 79 hold it down.
		float left = frame / 40 % 2 == 0 ? 1 : -1, right = frame / 65 % 2 == 0 ? -1 : 1;
		if (android) Input.touches = new[] { touch(80, 300 + 300 * left, TouchPhase.Stationary), touch(720, 300 + 300 * right, TouchPhase.Stationary) };
		else {
			Input.SetAxis("Vertical1", left);
			Input.SetAxis("Vertical2", right);
		}
	}

	static Touch touch (float x, float y, TouchPhase phase) {
		return new Touch { position = new Vector2(x, y), phase = phase };
	}
}
