/*
 * Plays the scene that Game builds through the same typed commands a user would enter, then checks
 * the lines of Game.Show and a few script fields. Each test calls Game.Build first. Build clears
 * the scene and time, but not PlayerPrefs or the static ad and share objects, so tests that depend
 * on stored scores delete the prefs first, and ad counts are compared with a value read
 * beforehand. Before a swipe, Ball puts the ball on a known spot so each shot's path is fixed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene as a player would and reads what the screen shows.
/// </summary>
public static class Play {
	/// <summary>
	/// A vertical swipe of 1000 pixels over the default 20 frames (0.4 s of game time). From a ball
	/// at x 20 the tests expect it to go in beside the keeper.
	/// </summary>
	public const string Straight = "swipe 540 200 540 1200";

	/// <summary>
	/// Show ends with a newline, so the last element is empty; tests only search the array, so that
	/// element does no harm.
	/// </summary>
	public static string[] Shown () {
		return Game.Show ().Split ('\n');
	}

	public static void Run (params string[] lines) {
		foreach (string line in lines)
			Game.Run (line);
	}

	public static Transform Find (string name) {
		return GameObject.Find (name).transform;
	}

	/// <summary>
	/// Puts the ball on a spot of the test's choosing before a swipe.
	/// </summary>
	public static void Ball (float x, float z) {
		// Sets the transform directly, at the spawn height Game gives the ball, and leaves the
		// Rigidbody's velocity as it is.
		Find ("Ball").position = new Vector3 (x, 1.8f, z);
	}
}

/// <summary>
/// One test a job of JOBS.md, played through the example's scene.
/// </summary>
public class JobTests {

	[Fact]
	public void Start_ShowsMenuKeepsScreenAwakeAsksForAdsAndWhistles () {
		// The ad object outlives Build, so the banner is hidden and the count read first; the
		// asserts then require Build itself to show the banner and ask for an interstitial.
		AdsManager ads = AdsManager.SharedObject ();
		ads.HideBanner ();
		int asked = ads.interstitialsAsked;
		Game.Build ();
		string[] shown = Shown ();
		Assert.Contains ("shown MainMenu", shown);
		Assert.DoesNotContain ("shown GameModes", shown);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True (ads.bannerShown);
		Assert.True (ads.interstitialsAsked > asked);
		Assert.Contains ("Whistle", shown.Single (l => l.StartsWith ("sound on")));
		Vector3 ball = Find ("Ball").position;
		Assert.InRange (ball.x, -60, 60);
		Assert.InRange (ball.z, -100, 100);
		// The camera is expected to share the spawned ball's x.
		Assert.Equal (ball.x, Find ("Camera").position.x);
		Assert.Equal (new Vector3 (0, 10, 120).ToString (), Find ("Keeper").position.ToString ());
	}

	[Fact]
	public void Menus_SwitchPanelsAndHomeFromPauseClearsTheGame () {
		Game.Build ();
		Run ("click GUI modePanel");
		Assert.Contains ("shown GameModes", Shown ());
		Assert.DoesNotContain ("shown MainMenu", Shown ());
		Run ("click GUI LevelPanel");
		Assert.DoesNotContain ("shown GameModes", Shown ());
		Run ("click GUI Reload");
		Assert.True (GUI_Manager.instance.activateShooting);

		Run ("click GUI Arcade");
		Ball (20, 0);
		// The goal has to be counted within the 1.4 s before pausing.
		Run (Straight, "wait 1", "click GUI pause");
		Assert.Equal (1, BallCollisionWithCourt.instance.GoalCount);
		int asked = AdsManager.SharedObject ().interstitialsAsked;
		// wait 0.1 gives 5 frames for the return to the menu to finish. The goal and life
		// counters, arcade flag and time scale must all be back to their start values.
		Run ("click GUI GotoMainPanel", "wait 0.1");
		string[] shown = Shown ();
		Assert.Contains ("shown MainMenu", shown);
		Assert.DoesNotContain (shown, l => l.StartsWith ("shown Goal") || l.StartsWith ("shown Life") || l == "shown PausePanel");
		Assert.Equal (0, BallCollisionWithCourt.instance.GoalCount);
		Assert.Equal (0, BallCollisionWithCourt.instance.lifeCount);
		Assert.False (GUI_Manager.instance.arcade);
		Assert.Equal (1, Time.timeScale);
		Assert.True (AdsManager.SharedObject ().interstitialsAsked > asked);
	}

	[Fact]
	public void Arcade_ShowsGoalsAndLivesAndTheCrowd () {
		Game.Build ();
		// The labels are read after 5 frames of the mode being active.
		Run ("click GUI modePanel", "click GUI Arcade", "wait 0.1");
		string[] shown = Shown ();
		Assert.Contains ("shown Goal: Goal 0", shown);
		Assert.Contains ("shown Life: Life 3", shown);
		Assert.Contains ("Crowd", shown.Single (l => l.StartsWith ("sound on")));
		Assert.True (GUI_Manager.instance.activateShooting);
	}

	[Fact]
	public void Swipe_KicksWithCurlAndDipAndIgnoresShortSwipes () {
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (20, 0);
		// This is the same path as Straight but in only 5 frames; the ball must stay at z 0, so
		// such a swipe gives no kick.
		Run ("swipe 540 200 540 1200 5", "wait 0.1");
		Assert.Equal (0, Find ("Ball").position.z);

		// Narrowing dip to 0..1 keeps the drop small enough for the 0.01 to 0.2 range checked
		// below.
		GetMouseAxis.instance.minMaxdipPower = new Vector2 (0, 1);
		// The swipe goes 500 pixels right and 1000 up. The test expects full forward force (the
		// maxXYZForce z of 150), and curl carrying the ball further right than the kick's own x.
		Run ("swipe 540 200 1040 1200", "wait 0.1");
		Rigidbody ball = Find ("Ball").GetComponent<Rigidbody> ();
		Vector3 kick = GetMouseAxis.instance.Force_XYZ;
		Assert.Equal (150, kick.z);
		Assert.True (ball.velocity.x > kick.x, "curl pushes the ball sideways");
		Assert.InRange (kick.y - ball.velocity.y, 0.01f, 0.2f);
		Assert.Contains ("Kick", Shown ().Single (l => l.StartsWith ("sound on")));
	}

	[Fact]
	public void Swipe_BallCameraKeeperAndWallGoToANewSpot4SecondsAfterTheKickOrOnJump () {
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (20, 0);
		// After 3.9 s the ball must still be past z 100; 0.2 s later, past the 4 s mark,
		// everything must be back on a spawn.
		Run (Straight, "wait 3.9");
		Assert.True (Find ("Ball").position.z > 100);
		Run ("wait 0.2");
		Vector3 ball = Find ("Ball").position;
		Assert.Equal (1.8f, ball.y);
		Assert.Equal (ball.x, Find ("Camera").position.x);
		Assert.Equal (0, Find ("Keeper").position.x);
		Assert.Contains ("Whistle", Shown ().Single (l => l.StartsWith ("sound on")));
		// The wall stands 20 from the ball, on its way to the goal.
		Vector3 toGoal = new Vector3 (-ball.x, 0, 125 - ball.z).normalized;
		foreach (string name in new[] { "Wall1", "Wall4" }) {
			Vector3 d = Find (name).position - ball;
			Assert.InRange (d.x * toGoal.x + d.z * toGoal.z, 19.9f, 20.1f);
		}

		// One frame with Space is enough to move the ball off the spot just recorded.
		Run ("key Space");
		Assert.NotEqual (ball.ToString (), Find ("Ball").position.ToString ());

		// A shot after Jump is judged 3 s after its own kick.
		Ball (20, 0);
		Run (Straight, "wait 2.5", "key Space");
		Ball (20, 0);
		// This point is 1.9 s after the second swipe began and 4.4 s after the first; lives must
		// still read 3.
		Run (Straight, "wait 1.5");
		Assert.Contains ("shown Life: Life 3", Shown ());
	}

	[Fact]
	public void Keeper_DivesFromTheBallSlidesWalksBackAndDivesByKey () {
		Game.Build ();
		Run ("click GUI Arcade");
		// The ball starts 35 short of the goal line. The 400-pixel swipe below sets the keeper's
		// DiveBelow at once, and the test expects 11.
		Ball (20, 85);
		Animator keeper = Find ("Keeper").GetComponent<Animator> ();
		Run ("swipe 540 200 540 600");
		Assert.Equal (11, keeper.GetInteger ("DiveBelow"));
		Run ("wait 0.6");
		Assert.Equal (10, keeper.GetInteger ("DiveBelow"));
		Run ("wait 0.6");
		// About 1.2 s after the swipe the keeper should be near x 15, on the ball's side.
		Assert.InRange (Find ("Keeper").position.x, 14, 16);
		Run ("wait 2.3");
		// 2.3 s later it should have walked most of the way back toward x 0.
		Assert.InRange (Find ("Keeper").position.x, 0.1f, 5);

		// DownArrow is expected to set GoalKeeperState 4 for a short time, and LeftArrow to set 1
		// and carry the keeper about 15 left within 1 s.
		Run ("wait 1", "key DownArrow", "wait 0.3");
		Assert.Equal (4, keeper.GetInteger ("GoalKeeperState"));
		Run ("wait 0.2");
		Assert.Equal (0, keeper.GetInteger ("GoalKeeperState"));
		float x = Find ("Keeper").position.x;
		Run ("key LeftArrow");
		Assert.Equal (1, keeper.GetInteger ("GoalKeeperState"));
		Run ("wait 1");
		Assert.InRange (Find ("Keeper").position.x, x - 16, x - 14);
	}

	[Fact]
	public void Outcome_AGoalCountsOnceWithItsSoundAndPopup () {
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (20, 0);
		Run (Straight, "wait 1");
		Assert.Contains ("shown Goal: Goal 1", Shown ());
		Assert.Contains ("GoalCheer", Shown ().Single (l => l.StartsWith ("sound on")));
		// A swipe while the ball flies is no second shot.
		Run (Straight, "wait 1.3");
		Assert.DoesNotContain ("shown PopupGoal", Shown ());
		Run ("wait 0.7");
		Assert.Contains ("shown PopupGoal", Shown ());
		Transform popup = Find ("PopupGoal");
		// Game.Popup places the start marker at y 300, so a higher y and a scale above 1 mean the
		// popup has moved and grown.
		Assert.True (popup.position.y > 300 && popup.localScale.x > 1, "the popup moves and grows");
		Assert.Contains ("shown Life: Life 3", Shown ());
		Run ("wait 1.5");
		Assert.DoesNotContain ("shown PopupGoal", Shown ());
		Assert.Equal (1, BallCollisionWithCourt.instance.GoalCount);
	}

	[Fact]
	public void ArcadeGameOver_ShowsScoreAndBestAndRestartsWithThreeLives () {
		// With prefs cleared, the stored best can only come from this run, so Best must equal the
		// score of 1.
		PlayerPrefs.DeleteAll ();
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (20, 0);
		Run (Straight, "wait 4");
		Dives.instance.diveSpeed = 30;
		for (int i = 0; i < 3; i++) {
			// x 70 is outside the mouth's -50..50, so each of these three shots misses and costs a
			// life, ending the game with 3 lives gone.
			Ball (70, 0);
			Run (Straight, "wait 4");
		}
		string[] shown = Shown ();
		Assert.Contains ("shown GameOver", shown);
		Assert.Contains ("shown Score: 1", shown);
		Assert.Contains ("shown Best: 1", shown);
		Assert.Contains ("shown Mode: Arcade", shown);

		Run ("click GUI restart", "wait 0.1");
		shown = Shown ();
		Assert.DoesNotContain ("shown GameOver", shown);
		Assert.Contains ("shown Goal: Goal 0", shown);
		Assert.Contains ("shown Life: Life 3", shown);
		// Restart is expected to put the keeper's dive speed back to 15 after the test raised it.
		Assert.Equal (15, Dives.instance.diveSpeed);
	}

	[Fact]
	public void TimeMode_CountsDownAddsTimeForAGoalAndEndsAtZero () {
		PlayerPrefs.DeleteAll ();
		Game.Build ();
		Run ("click GUI TimeMode", "wait 1");
		// One second in, the clock must read 59.00.
		Assert.Contains ("shown Time: 59.00", Shown ());
		Ball (20, 0);
		Run (Straight, "wait 1");
		// Another 1.4 s passes with the swipe and wait, which alone would leave 57.6. The range
		// 60.5 to 60.7 therefore expects about 3 s added for the goal.
		Assert.InRange (GetMouseAxis.instance.timeCount, 60.5f, 60.7f);
		// Sixty more seconds runs the clock past zero whatever was added.
		Run ("wait 60");
		string[] shown = Shown ();
		Assert.Contains ("shown GameOver", shown);
		Assert.Contains ("shown Mode: Time", shown);
		Assert.Contains ("shown Best: 1", shown);
	}

	[Fact]
	public void Practice_HasNoLivesNorClockAndRestartKeepsIt () {
		Game.Build ();
		// Level01 is the button that enters practice; neither a Life nor a Time label may show.
		Run ("click GUI Level01", "wait 0.1");
		string[] shown = Shown ();
		Assert.Contains ("shown Goal: Goal 0", shown);
		Assert.DoesNotContain (shown, l => l.StartsWith ("shown Life") || l.StartsWith ("shown Time"));
		for (int i = 0; i < 3; i++) {
			Ball (70, 0);
			Run (Straight, "wait 4");
		}
		Assert.DoesNotContain ("shown GameOver", Shown ());
		Run ("click GUI restart");
		Assert.True (GUI_Manager.instance.practiceMode && GUI_Manager.instance.activateShooting);
	}

	[Fact]
	public void HighScores_AreKeptBetweenRunsAndEscapeLeaves () {
		PlayerPrefs.DeleteAll ();
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (20, 0);
		// Quit followed by a fresh Build acts as a second run; only PlayerPrefs carry the scores
		// across.
		Run (Straight, "wait 4", "quit");
		Game.Build ();
		Run ("click GUI highScore");
		string[] shown = Shown ();
		Assert.Contains ("shown BestArcade: 1", shown);
		Assert.Contains ("shown BestTime: 0", shown);
		Assert.Contains ("shown BestStreak: 1", shown);
		// The first Escape leaves the high score panel; the second, from the menu, opens the quit
		// panel.
		Run ("key Escape");
		Assert.Contains ("shown MainMenu", Shown ());
		Assert.DoesNotContain ("shown HighScore", Shown ());
		Run ("key Escape");
		Assert.Contains ("shown QuitPanel", Shown ());
	}

	[Fact]
	public void Pause_FreezesAndResumeGivesShootingBackAfter2Seconds () {
		Game.Build ();
		// Escape during play is expected to pause: the crowd stops and the time scale drops to 0.
		Run ("click GUI Arcade", "key Escape");
		string[] shown = Shown ();
		Assert.Contains ("shown PausePanel", shown);
		Assert.DoesNotContain ("Crowd", shown.Single (l => l.StartsWith ("sound on")));
		Assert.Equal (0, Time.timeScale);

		Run ("click GUI resume", "wait 1");
		Assert.Contains ("shown Life: Life 3", Shown ());
		// One second after resume, shooting is still blocked; after 2 more seconds a kick moves
		// the ball again.
		Assert.False (GUI_Manager.instance.activateShooting);
		Run ("wait 2");
		Ball (20, 0);
		Run (Straight, "wait 0.1");
		Assert.True (Find ("Ball").position.z > 0);
	}

	[Fact]
	public void Instructions_ShowThreeImagesWithTimeFrozenAndClose () {
		Game.Build ();
		// Each click of nextInstruction should show the next image. After the third click the
		// panel closes, time runs again and shooting stays off.
		Run ("click GUI Ibutton");
		Assert.Contains ("shown Instruction1", Shown ());
		Assert.Equal (0, Time.timeScale);
		Run ("click GUI nextInstruction");
		Assert.Contains ("shown Instruction2", Shown ());
		Run ("click GUI nextInstruction");
		Assert.Contains ("shown Instruction3", Shown ());
		Run ("click GUI nextInstruction");
		Assert.DoesNotContain ("shown Instructions", Shown ());
		Assert.False (GUI_Manager.instance.activateShooting);
		Assert.Equal (1, Time.timeScale);

		// Escape while the instructions are open must also close them and return to the menu.
		Run ("click GUI Ibutton", "key Escape");
		Assert.DoesNotContain ("shown Instructions", Shown ());
		Assert.Contains ("shown MainMenu", Shown ());
		Assert.False (GUI_Manager.instance.activateShooting);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Quit_EscapeOnTheMenuAsksAndYesQuits () {
		Game.Build ();
		Run ("key Escape");
		Assert.Contains ("shown QuitPanel", Shown ());
		Run ("click GUI noButton");
		Assert.Contains ("shown MainMenu", Shown ());
		Assert.DoesNotContain ("shown QuitPanel", Shown ());
		Run ("key Escape", "click GUI yesButton");
		Assert.True (Application.quit);
	}

	[Fact]
	public void Sound_MuteSilencesAndShowsTheIconAndAgainRestores () {
		Game.Build ();
		// muteAudioSound toggles, so two clicks restore sound. UnmuteAudioSound must turn sound
		// back on after a mute.
		Run ("click GUI muteAudioSound");
		Assert.Contains ("shown SoundOffIcon", Shown ());
		Assert.Contains (Shown (), l => l.StartsWith ("sound off"));
		Run ("click GUI muteAudioSound");
		Assert.DoesNotContain ("shown SoundOffIcon", Shown ());
		Assert.Contains (Shown (), l => l.StartsWith ("sound on"));
		Run ("click GUI muteAudioSound", "click GUI UnmuteAudioSound");
		Assert.Contains (Shown (), l => l.StartsWith ("sound on"));
	}

	[Fact]
	public void Share_HandsTheStoreLinkOnAndMoreAppsOpensTheMakersPage () {
		Game.Build ();
		Run ("click GUI share", "click GUI moreapps");
		// Only the endings are checked, so any store host before them passes.
		Assert.EndsWith ("store/apps/details?id=com.examplestudio.football.soccer.kicks.3d", SocialNetworks.shared);
		Assert.EndsWith ("store/apps/developer?id=ExampleStudio Games", Application.urlOpened);
	}

	[Fact]
	public void Levels_ClearTheStoredScoreAskForTheirLevelAndExitQuits () {
		Game.Build ();
		Run ("click GUI Arcade");
		// A stored GC_score of 5 must be zeroed by BackToMain.
		PlayerPrefs.SetInt ("GC_score", 5);
		Run ("click Levels BackToMain");
		Assert.Equal ("MainScreen", Application.levelAsked);
		Assert.Equal (0, PlayerPrefs.GetInt ("GC_score"));
		Assert.False (GUI_Manager.instance.arcade);
		Run ("click Levels loadLevel");
		Assert.Equal ("Kick Flick", Application.levelAsked);
		Run ("click Levels loadLevelsScreen");
		Assert.Equal ("Levels", Application.levelAsked);
		Run ("click Levels Exit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void RatePopup_ShowsAfterTheFirstCountAndRateNowNeverAsksAgain () {
		// A showpopup of 0 makes the rate popup show at this Build.
		PlayerPrefs.SetInt ("showpopup", 0);
		Game.Build ();
		Assert.Contains ("shown RatePopup", Shown ());
		// The platform is switched to iPhone only for the Rate click, then back to Android so
		// later tests see the default platform.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run ("click Rate Rate");
		Application.platform = RuntimePlatform.Android;
		Assert.StartsWith ("itms-apps://", Application.urlOpened);

		PlayerPrefs.DeleteAll ();
		// With prefs cleared, the popup must stay hidden on the first two runs and show on the
		// third.
		for (int run = 1; run <= 3; run++) {
			Game.Build ();
			Assert.Equal (run == 3, Shown ().Contains ("shown RatePopup"));
			if (run < 3)
				Run ("quit");
		}
		Run ("click Rate RateNow", "quit");
		Assert.StartsWith ("market://details?id=", Application.urlOpened);
		Game.Build ();
		Run ("quit");
		// After RateNow and one more run, showpopup must read -1.
		Assert.Equal (-1, PlayerPrefs.GetInt ("showpopup"));
	}

	[Fact]
	public void Looking_CameraTurnsToTheGoalAndAPlayerFacesTheBall () {
		Game.Build ();
		// From (100, 26, 25) the goal at z 125 lies 100 along -x and 100 along +z, so the expected
		// yaw is -45 degrees.
		Find ("Camera").position = new Vector3 (100, 26, 25);
		// This object is made outside Game.Make, so it is not in Game's made list and Show never
		// lists it.
		GameObject player = new GameObject ("Kicker");
		player.transform.position = Find ("Ball").position + new Vector3 (10, 0, 0);
		player.AddComponent<playerLookatball> ();
		// 0.02 / 0.02 gives one frame. The player 10 along +x from the ball must turn to yaw -90
		// to face it.
		Run ("wait 0.02");
		Assert.InRange (Find ("Camera").localEulerAngles.y, -45.1f, -44.9f);
		Assert.InRange (player.transform.localEulerAngles.y, -90.1f, -89.9f);
	}
}
