/*
 * Drives the game through scripted clicks, swipes and waits, then checks gameplay rules against
 * the shown log, lives, the time-mode clock, the keeper's dive values and PlayerPrefs. Game.Build
 * runs before each scenario, including the second scenario inside a test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules the jobs rest on: how a shot is judged, lives, streaks, the keeper's caps and the
/// rate popup's count.
/// </summary>
public class RuleTests {

	/// <summary>
	/// Each row gives the ball's x and z, the swipe's end y, the expected popup and the expected
	/// lives; only the skill shot at -44,-4 expects 3.
	/// </summary>
	[Theory]
	[InlineData (0, 0, 800, "PopupSaved", 2)]
	[InlineData (51, 0, 800, "PopupPole", 2)]
	[InlineData (57, 0, 800, "PopupClose", 2)]
	[InlineData (70, 0, 1200, "PopupMiss", 2)]
	[InlineData (-44, -4, 1544, "PopupSkillShot", 3)]
	public void EachContactIsJudgedWithItsPopupAndOnlyAGoalKeepsTheLife (float x, float z, int swipeTo, string popup, int lives) {
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (x, z);
		Run ("swipe 540 200 540 " + swipeTo, "wait 3.1");
		Assert.Contains ("shown " + popup, Shown ());
		Assert.Contains ("shown Life: Life " + lives, Shown ());
	}

	[Fact]
	public void AMissNeverTakesLivesBelowZero () {
		Game.Build ();
		Run ("click GUI Level01");
		// Starting at zero lives means a miss that subtracted freely would leave -1.
		BallCollisionWithCourt.instance.lifeCount = 0;
		Ball (70, 0);
		Run (Straight, "wait 3.1");
		Assert.Equal (0, BallCollisionWithCourt.instance.lifeCount);
	}

	[Fact]
	public void ASkillShotGivesALifeOnlyInArcadeUpToThreeAndFiveSecondsInTimeMode () {
		Game.Build ();
		Run ("click GUI Arcade");
		Ball (-44, -4);
		Run ("swipe 540 200 540 1544", "wait 3.1");
		Assert.Equal (3, BallCollisionWithCourt.instance.lifeCount);

		Game.Build ();
		Run ("click GUI TimeMode");
		Ball (-44, -4);
		// The 1 s wait reads the clock mid-scenario, and the next 2.1 s completes the usual 3.1 s.
		Run ("swipe 540 200 540 1544", "wait 1");
		Assert.InRange (GetMouseAxis.instance.timeCount, 63.5f, 63.7f);
		Run ("wait 2.1");
		Assert.Contains ("shown PopupSkillShot", Shown ());
		Assert.Equal (3, BallCollisionWithCourt.instance.lifeCount);
	}

	[Fact]
	public void StreaksOfThreeAndFiveShowTheirPopupsAndAddTimeAndTheKeeperSpeedsUp () {
		Game.Build ();
		Run ("click GUI TimeMode");
		for (int goal = 1; goal <= 5; goal++) {
			Ball (20, 0);
			Run (Straight, "wait 2.9");
			float before = GetMouseAxis.instance.timeCount;
			Run ("wait 0.2");
			// Adding back the 0.2 s the clock runs during the wait leaves only bonus time, near 0
			// without a streak.
			float added = GetMouseAxis.instance.timeCount - before + 0.2f;
			Assert.InRange (added, goal == 3 ? 4.9f : goal == 5 ? 9.9f : -0.1f, goal == 3 ? 5.1f : goal == 5 ? 10.1f : 0.1f);
			Assert.Equal (goal == 3, Shown ().Contains ("shown Popup3InARow"));
			Assert.Equal (goal == 5, Shown ().Contains ("shown Popup5InARow"));
			// Integer division gives speeds of 15, 20, 20, 25 and 25 for goals 1 to 5.
			Assert.Equal (15 + goal / 2 * 5, Dives.instance.diveSpeed);
			Run ("wait 1");
		}
	}

	[Fact]
	public void TheKeeperStopsSpeedingUpAt70And105 () {
		Game.Build ();
		Run ("click GUI Level01");
		// Starting just under the caps lets four goals push past 70 and 105 unless capped.
		Dives.instance.diveSpeed = 65;
		Dives.instance.diveDistance = 100;
		for (int goal = 1; goal <= 4; goal++) {
			Ball (40, 0);
			Run (Straight, "wait 4");
		}
		Assert.Equal (70, Dives.instance.diveSpeed);
		Assert.Equal (105, Dives.instance.diveDistance);
	}

	[Fact]
	public void RatePopupCloseAsksAgainAfter15RunsAndNoInternetCountsNothing () {
		PlayerPrefs.SetInt ("showpopup", 1);
		Game.Build ();
		Run ("click Rate Close", "quit");
		Assert.Equal (15, PlayerPrefs.GetInt ("showpopup"));
		Application.internetReachability = NetworkReachability.NotReachable;
		try {
			Game.Build ();
			Run ("quit");
			Assert.Equal (15, PlayerPrefs.GetInt ("showpopup"));
		} finally {
			// Restores reachability so later tests see a network.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
