// The start: does the host's part that the Unity engine does for the game. It builds the game's
// one scene from the scripts of src/ (plain boxes and texts, no art), wires their fields as the
// inspector would, then runs it from commands typed one a line and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game {
	static GameObject canvas;
	/// <summary>
	/// Every object Make builds, in the order built. Show lists screen objects in this order, and
	/// objects made any other way are never listed.
	/// </summary>
	static List<GameObject> made = new List<GameObject> ();
	/// <summary>
	/// Only sources made through Sound can be reported as playing.
	/// </summary>
	static List<AudioSource> sounds = new List<AudioSource> ();

	public static void Main () {
		Build ();
		string line;
		// Stops on a quit, whether from a command or from the game, or when input ends.
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			// A bad command prints its error and the next line is still read.
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
		// Input that ends without a quit still quits, and never twice.
		if (!Application.quit)
			Application.Quit ();
	}

	/// <summary>
	/// The position is set before parenting, so x, y and z are world coordinates; SetParent keeps
	/// the world position.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject g = new GameObject (name);
		made.Add (g);
		g.transform.position = new Vector3 (x, y, z);
		if (parent != null)
			g.transform.SetParent (parent.transform);
		return g;
	}

	static Text Label (string name, GameObject parent) {
		return Make (name, parent: parent).AddComponent<Text> ();
	}

	static BoxCollider Box (string name, GameObject parent, Vector3 center, Vector3 size, bool trigger, string tag = "Untagged") {
		GameObject g = Make (name, center.x, center.y, center.z, parent);
		g.tag = tag;
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// A hidden popup under the canvas that rises from y 300 to 900 and grows 1.5 times over 1.5 s.
	/// Its two markers have no parent, so they keep those world heights and are never listed.
	/// </summary>
	static GameObject Popup (string name) {
		GameObject g = Make (name, parent: canvas);
		PopUp popUp = g.AddComponent<PopUp> ();
		popUp.startPos = Make (name + "Start", 0, 300, 0).transform;
		popUp.endPos = Make (name + "End", 0, 900, 0).transform;
		popUp.posDuration = popUp.scaleDuration = 1.5f;
		popUp.scaleResize = 1.5f;
		g.SetActive (false);
		return g;
	}

	static AudioSource Sound (string name, GameObject parent) {
		AudioSource source = Make (name, parent: parent).AddComponent<AudioSource> ();
		sounds.Add (source);
		return source;
	}

	/// <summary>
	/// The goal stands beyond the ball's spots (z -100..100) with its line at z 120, its mouth x -50..50
	/// and 35 high; the keeper stands on the line. Scripts start in the order their objects are made,
	/// so the keeper keeps its spawn before GetMouseAxis.Start resets it. The scene's first frame is run.
	/// </summary>
	public static void Build () {
		// Build runs again for every test, so what an earlier scene left is cleared first.
		Host.Clear ();
		made.Clear ();
		sounds.Clear ();
		// OnScreen judges by this object, so it must exist before anything is shown.
		canvas = Make ("Canvas");
		GameObject menu = Make ("MainMenu", parent: canvas), modes = Make ("GameModes", parent: canvas);
		GameObject highScore = Make ("HighScore", parent: canvas), pausePanel = Make ("PausePanel", parent: canvas);
		GameObject gameOver = Make ("GameOver", parent: canvas), quit = Make ("QuitPanel", parent: canvas);
		GameObject instructions = Make ("Instructions", parent: canvas);

		GUI_Manager gui = Make ("GUI").AddComponent<GUI_Manager> ();
		gui.MainMenu = menu;
		gui.GameModes = modes;
		gui.HighScore = highScore;
		gui.pausePanel = pausePanel;
		gui.GOver = gameOver;
		gui.Quit = quit;
		gui.instructions = instructions;
		gui.image1 = Make ("Instruction1", parent: instructions);
		gui.image2 = Make ("Instruction2", parent: instructions);
		gui.image3 = Make ("Instruction3", parent: instructions);
		Text goalText = Label ("Goal", canvas), lifeText = Label ("Life", canvas), timeText = Label ("Time", canvas);
		gui.goal = goalText.gameObject;
		gui.life = lifeText.gameObject;
		gui.time = timeText.gameObject;
		gui.topScoreArcade = Label ("BestArcade", highScore);
		gui.topScoreTime = Label ("BestTime", highScore);
		gui.streaks = Label ("BestStreak", highScore);
		gui.ScoreonGameOver = Label ("Score", gameOver);
		gui.GOverHighscore = Label ("Best", gameOver);
		gui.GOMode = Label ("Mode", gameOver);
		gui.gotomain = Make ("Home", parent: gameOver).AddComponent<Button> ();
		gui.pauseButton = Make ("PauseButton", parent: canvas);
		gui.instructionButton = Make ("InstructionButton", parent: canvas);
		gui.buttonSoundOff = Make ("SoundOffIcon", parent: canvas);
		// Shown only while sound is off.
		gui.buttonSoundOff.SetActive (false);

		soundManager sound = Make ("SoundManager").AddComponent<soundManager> ();
		sound.kick = Sound ("Kick", sound.gameObject);
		sound.goal = Sound ("GoalCheer", sound.gameObject);
		sound.whistle = Sound ("Whistle", sound.gameObject);
		sound.crowd = Sound ("Crowd", sound.gameObject);
		sound.crowd.loop = true;

		PopMessages pop = Make ("PopMessages").AddComponent<PopMessages> ();
		pop.goalShow = Popup ("PopupGoal");
		pop.CGoal3 = Popup ("Popup3InARow");
		pop.CGoal5 = Popup ("Popup5InARow");
		pop.missShot = Popup ("PopupMiss");
		pop.pole = Popup ("PopupPole");
		pop.saved = Popup ("PopupSaved");
		pop.skillShot = Popup ("PopupSkillShot");
		pop.close = Popup ("PopupClose");

		GameObject ball = Make ("Ball", 0, 1.8f, 0);
		ball.tag = "ball";
		Rigidbody ballBody = ball.AddComponent<Rigidbody> ();
		BallCollisionWithCourt court = ball.AddComponent<BallCollisionWithCourt> ();
		court.rb = ballBody;
		court.Score = goalText;
		court.GoalIndicator = Label ("GoalIndicator", canvas);

		// 8 wide and 20 tall, standing on the ground (y 0..20) at the goal line. Made before
		// FreeKickManager so its spawn is set first.
		BoxCollider keeperBox = Box ("Keeper", null, new Vector3 (0, 10, 120), new Vector3 (8, 20, 2), false, "OpponentPlayer");
		GameObject keeper = keeperBox.gameObject;
		Rigidbody keeperBody = keeper.AddComponent<Rigidbody> ();
		keeper.AddComponent<Animator> ();
		Dives dives = keeper.AddComponent<Dives> ();
		dives.player = keeperBody;
		dives.ball = ballBody;
		OpponentMovement movement = keeper.AddComponent<OpponentMovement> ();
		movement.rb = keeperBody;
		movement.ball = ballBody;
		movement.player = keeper;

		GameObject goal = Make ("GoalPost", 0, 17.5f, 125);
		goal.tag = "goalPost";
		// Trigger filling the mouth behind the line: x -50..50, y 0..35, z 121..130.
		Box ("GoalDetector", goal, new Vector3 (0, 17.5f, 125.5f), new Vector3 (100, 35, 9), true);
		// Bonus triggers sit in the mouth's top corners (x -50..-38 and 38..50, y 25..35) and
		// under the middle of the bar (x -6..6, y 29..35).
		Box ("BonusCollider1", goal, new Vector3 (-44, 30, 120), new Vector3 (12, 10, 2), true);
		Box ("BonusCollider2", goal, new Vector3 (44, 30, 120), new Vector3 (12, 10, 2), true);
		Box ("BonusCollider3", goal, new Vector3 (0, 32, 120), new Vector3 (12, 6, 2), true);
		// Close triggers sit just outside the posts (x 52..62 on each side) and above the bar (y
		// 37..45), a little in front of the line.
		Box ("CloseLeft", goal, new Vector3 (-57, 20, 119), new Vector3 (10, 40, 4), true, "CloseCollider");
		Box ("CloseRight", goal, new Vector3 (57, 20, 119), new Vector3 (10, 40, 4), true, "CloseCollider");
		Box ("CloseTop", goal, new Vector3 (0, 41, 119), new Vector3 (124, 8, 4), true, "CloseCollider");
		// Solid posts and bar: the posts fill x 50..52 on each side and the bar fills y 35..37.
		Box ("LeftPoll", goal, new Vector3 (-51, 18, 120), new Vector3 (2, 36, 2), false);
		Box ("RightPoll", goal, new Vector3 (51, 18, 120), new Vector3 (2, 36, 2), false);
		Box ("TopPoll", goal, new Vector3 (0, 36, 120), new Vector3 (104, 2, 2), false);
		// Solid net behind the detector; its sides and top close z 121..130.
		Box ("BackNet", goal, new Vector3 (0, 18, 131), new Vector3 (104, 36, 2), false);
		Box ("LeftNet", goal, new Vector3 (-51, 18, 125.5f), new Vector3 (2, 36, 9), false);
		Box ("RightNet", goal, new Vector3 (51, 18, 125.5f), new Vector3 (2, 36, 9), false);
		Box ("TopNet", goal, new Vector3 (0, 36, 125.5f), new Vector3 (104, 2, 9), false);

		staticPlayers wall = Make ("StaticPlayers").AddComponent<staticPlayers> ();
		wall.ball = ball.transform;
		wall.goal = goal.transform;
		wall.distance = 20;
		wall.spacing = 3;
		// Four players 3 apart, at x -4.5, -1.5, 1.5 and 4.5, matching spacing.
		wall.players = Enumerable.Range (1, 4).Select (i => Make ("Wall" + i, i * 3 - 7.5f, 9, 90)).Select (g => g.transform).ToArray ();
		foreach (Transform player in wall.players)
			player.gameObject.AddComponent<playerLookatball> ();

		GameObject camera = Make ("Camera", 0, 26, -20);
		camera.AddComponent<cameraLookat> ();

		Make ("Ads").AddComponent<AdsInit> ();
		Make ("Levels").AddComponent<LoadGameLevel> ();
		RatePopup rate = Make ("Rate").AddComponent<RatePopup> ();
		rate.ratePopupOBJ = Make ("RatePopup", parent: canvas);
		rate.showPopupFirstTime = 3;
		rate.showPopupRepetative = 15;
		rate.androidRateURL = "market://details?id=com.examplestudio.football.soccer.kicks.3d";

		// Made last so its Start runs after every other object's, the keeper's included.
		GetMouseAxis axis = Make ("FreeKickManager").AddComponent<GetMouseAxis> ();
		axis.rb = ballBody;
		axis.camera = camera.AddComponent<Rigidbody> ();
		axis.player = keeperBody;
		// Not under the canvas, so never listed by Show.
		axis.countText = Label ("Count", null);
		axis.axisText = Label ("Axis", null);
		axis.Lifes = lifeText;
		axis.Score = goalText;
		axis.GoalIndicator = court.GoalIndicator;
		axis.timeText = timeText;
		// Force bounds per axis. A straight 1000 px swipe reaches the z maximum of 150.
		axis.minXYZForce = new Vector3 (-100, 10, 50);
		axis.maxXYZForce = new Vector3 (100, 80, 150);
		axis.minMaxCurlPower = new Vector2 (-50, 50);
		axis.minMaxdipPower = new Vector2 (0, 100);

		// One frame is run so Start and the first update happen before any command.
		Host.Load ();
		Host.Frame ();
	}

	/// <summary>
	/// One typed command: click OBJECT METHOD, swipe X0 Y0 X1 Y1 [FRAMES], key NAME, wait SECONDS,
	/// show, quit.
	/// </summary>
	public static void Run (string line) {
		// Runs of spaces count as one, and a blank line does nothing.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w [0] == "click" && w.Length == 3) {
			// Find sees only active objects, so the buttons of a hidden panel can't be clicked.
			GameObject target = GameObject.Find (w [1]);
			if (target == null)
				throw new ArgumentException ("no object " + w [1] + " is shown");
			target.SendMessage (w [2]);
		} else if (w [0] == "swipe" && w.Length >= 5) {
			// Only the four coordinates are read, with invariant culture; words after the frame
			// count are ignored.
			float[] p = w.Skip (1).Take (4).Select (s => float.Parse (s, CultureInfo.InvariantCulture)).ToArray ();
			int frames = w.Length > 5 ? int.Parse (w [5]) : 20;
			for (int i = 0; i < frames; i++) {
				// t goes from 0 to 1 with both ends included: 5 frames give 0, 0.25, 0.5, 0.75 and
				// 1. One frame sits at the end point with phase Began only.
				float t = frames > 1 ? i / (frames - 1f) : 1;
				// Began comes first, Ended last and Moved between. With zero frames there is no
				// touch at all.
				TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved;
				Input.touches = new[] { new Touch { position = new Vector2 (p [0] + (p [2] - p [0]) * t, p [1] + (p [3] - p [1]) * t), phase = phase } };
				Host.Frame ();
			}
		} else if (w [0] == "key" && w.Length == 2) {
			// Names are matched exactly; an unknown name throws and the loop prints the error.
			Input.key = (KeyCode)Enum.Parse (typeof(KeyCode), w [1]);
			Host.Frame ();
		} else if (w [0] == "wait" && w.Length == 2) {
			// Counts frames of 0.02 s: "wait 1" runs 50 frames and "wait 0.1" runs 5. A negative
			// time runs none.
			for (int i = (int)Math.Round (float.Parse (w [1], CultureInfo.InvariantCulture) / 0.02f); i > 0; i--)
				Host.Frame ();
		} else if (w [0] == "show") {
			Console.Write (Show ());
		} else if (w [0] == "quit") {
			Application.Quit ();
		} else {
			throw new ArgumentException ("commands: click OBJECT METHOD, swipe X0 Y0 X1 Y1 [FRAMES], key NAME, wait SECONDS, show, quit");
		}
	}

	/// <summary>
	/// True for anything below the canvas at any depth, never for the canvas itself.
	/// </summary>
	static bool OnScreen (GameObject g) {
		for (Transform t = g.transform.parent; t != null; t = t.parent)
			if (t == canvas.transform)
				return true;
		return false;
	}

	/// <summary>
	/// What a player sees and hears: one line for each object shown on the screen, with its text,
	/// then the ball, the keeper, the sound, the ads and what was asked of the phone.
	/// </summary>
	public static string Show () {
		List<string> lines = new List<string> ();
		foreach (GameObject g in made)
			if (OnScreen (g) && g.activeInHierarchy) {
				Text text = g.GetComponent<Text> ();
				// Objects without text are listed by name. A label is listed only when it is
				// enabled and not blank.
				if (text == null)
					lines.Add ("shown " + g.name);
				else if (text.enabled && text.text.Trim () != string.Empty)
					lines.Add ("shown " + g.name + ": " + text.text.Trim ());
			}
		// Throws unless the ball is active and a keeper's Dives is set.
		Transform ball = GameObject.FindGameObjectWithTag ("ball").transform, keeper = Dives.instance.transform;
		lines.Add ("ball " + ball.position);
		lines.Add ("keeper " + keeper.position + string.Concat (keeper.GetComponent<Animator> ().integers.Select (p => " " + p.Key + "=" + p.Value)));
		lines.Add ("sound " + (AudioListener.volume > 0 ? "on" : "off") + ", playing:" + string.Concat (sounds.Where (s => s.isPlaying).Select (s => " " + s.gameObject.name)));
		AdsManager ads = AdsManager.SharedObject ();
		lines.Add ("banner " + (ads.bannerShown ? "shown" : "hidden") + ", interstitials asked: " + ads.interstitialsAsked);
		lines.Add ("url: " + Application.urlOpened);
		lines.Add ("shared: " + SocialNetworks.shared);
		lines.Add ("level: " + Application.levelAsked);
		// Ends in a newline, so splitting gives a last empty line.
		return string.Join ("\n", lines) + "\n";
	}
}
