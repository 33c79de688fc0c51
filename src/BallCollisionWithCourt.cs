/*
 * Turns the ball's collisions and trigger entries during a shot into goals, lives, streaks, time
 * bonuses and one result popup per shot. The physics callbacks mark the shot's outcome in a set of
 * popup flags, and the first contact to claim the popup wins. A goal is counted once per shot. The
 * `reset` method, through `shootApplied(true)`, starts a three-second window in `Update`. When it
 * closes, `Update` charges a life for an unscored shot, re-arms goal counting and picks one
 * message in a fixed priority order. High scores and the best streak are kept in `PlayerPrefs`.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BallCollisionWithCourt : MonoBehaviour
{
    public bool flag;
    public Rigidbody rb;

    private int GC_score;
    /// <summary>
    /// Goals this game; raised at most once per shot, read through `Goals` and compared against the
    /// stored high scores.
    /// </summary>
    public int GoalCount;
    public int life;
    /// <summary>
    /// Lives in arcade mode: starts at 3, drops only for an unscored shot, rises back to at most 3
    /// on a skill goal, and `Update` calls `GameOver` at 0.
    /// </summary>
    public int lifeCount;
    /// <summary>
    /// True while a goal may still be counted for the current shot; the goal detector clears it and
    /// the end of the three-second window sets it again.
    /// </summary>
    private bool GoalCheck;
    /// <summary>
    /// True once the current shot has scored, so `ScoreMinus` does not take a life.
    /// </summary>
    private bool Trigger;
    private bool Keeper;

    /// <summary>
    /// Set in `Awake`; the singleton that other scripts read.
    /// </summary>
    public static BallCollisionWithCourt instance
    {
        get; private set;
    }

    /// <summary>
    /// Seconds since `shootApplied(true)`; the shot is resolved at 3.0.
    /// </summary>
    private float timeCheck;

    // Initialization management
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // `DisableDip` returns this; contact with a net part or the goal detector sets it false.
        DipDisable = true;
        GoalCheck = true;
        Trigger = false;
        lifeCount = 3;
        life = 3;
        bonusTime = false;
        checkOnce = false;
        Goal = false;

        //For Random use
        popupsMiss = true;
        // Lets the first outcome of a shot (keeper, post, bonus or close) set its popup flag and
        // lock out later contacts.
        popupCheckOnce = true;
        bonusOnce3 = bonusOnce5 = true;
        Streak = 0;
        continuousgoals = 0;
    }

    /// <summary>
    /// The default outcome: `reset` sets it true, so a shot that touches nothing is reported as a
    /// miss.
    /// </summary>
    public bool popupsMiss;
    public bool popupPoll;
    public bool PopupExcellent;
    public bool popupClose;
    public bool popupSaved;
    public bool Goal;
    /// <summary>
    /// True when the ball entered the goal this shot; `Update` uses it to tell scored shots from
    /// unscored ones.
    /// </summary>
    public bool popupBoolCheck;
    public bool popupCheckOnce;
    public bool bonusOnce3;
    public bool bonusOnce5;
    public bool bonusTime;
    

    public bool shootApp;
    public bool checkOnce;
    public Text Score, GoalIndicator;

    void OnCollisionEnter(Collision col)
    {
        // Names must match exactly. Any net contact stops swiping by messaging the object named
        // `FreeKickManager`.
        if (col.gameObject.name == "BackNet" || col.gameObject.name == "BackNetSupport" || 
            col.gameObject.name == "TopNet" || col.gameObject.name == "LeftNet" || 
            col.gameObject.name == "RightNet" || col.gameObject.name == "TopNetSupport")
        {
            GameObject.Find("FreeKickManager").SendMessage("SwipeDisable");
            DipDisable = false;
            GetMouseAxis.instance.clearArray();
        }

        else if (col.gameObject.tag == "OpponentPlayer")
        {
            // Only the first claiming contact sets its flag. A shot that hits the post and then
            // the keeper is still reported as a post hit.
            if (popupCheckOnce)
            {
                popupSaved = true;
                popupsMiss = popupPoll = PopupExcellent = popupClose = false;
                popupCheckOnce = false;
            }
            Debug.Log("Collision with keeper");
            GetMouseAxis.instance.clearArray();
        }

        if (col.gameObject.name == "LeftPoll" || col.gameObject.name == "RightPoll" || col.gameObject.name == "TopPoll")
        {
            if (popupCheckOnce)
            {
                popupPoll = true;
                popupsMiss = popupSaved = PopupExcellent = popupClose = false;
                popupCheckOnce = false;
            }
        }
    }

    void OnTriggerEnter(Collider coli)
    {
        // Bonus Time
        if (coli.gameObject.name == "BonusCollider1" || coli.gameObject.name == "BonusCollider2" || coli.gameObject.name == "BonusCollider3")
        {
            if (popupCheckOnce)
            {
                PopupExcellent = true;
                popupsMiss = popupSaved = popupPoll = popupClose = false;
                popupCheckOnce = false;
            }
            Debug.Log("Bonus ::::::::::::::::::::::::::::::::::::::::");
            bonusTime = true;
        }

        // Close to Goal
        if (coli.gameObject.tag == "CloseCollider")
        {
            if (popupCheckOnce)
            {
                popupClose = true;
                popupsMiss = popupPoll = PopupExcellent = popupSaved = false;
                popupCheckOnce = false;
            }
            Debug.Log("Collision with keeper");
            GetMouseAxis.instance.clearArray();
        }

        // Goal
        if (coli.gameObject.name == "GoalDetector")
        {
            GetMouseAxis.instance.clearArray();
            popupBoolCheck = true;
            // Clears a save claimed earlier in the shot, so a ball that touched the keeper and
            // still went in counts as a goal.
            popupSaved = false;
                
            DipDisable = false;

            // The detector can be entered more than once per shot; this guard makes the counts,
            // streak and difficulty rise only once.
            if (GoalCheck)
            {
                GoalCount++;
                continuousgoals++;
                Debug.Log("continuousgoals" + continuousgoals);
                // `GetInt` returns 0 when the key is absent, so the first goal ever stores a
                // streak of 1.
                if (continuousgoals > PlayerPrefs.GetInt("Streak"))
                {
                    PlayerPrefs.SetInt("Streak", continuousgoals);
                }
                Trigger = true;
                checkOnce = true;
                popupsMiss = false;
                Goal = true;

                soundManager.instance.goalPlay();

                //Difficulty Manager
                if (GoalCount % 2 == 0 && Dives.instance.diveSpeed <= 65) { Dives.instance.diveSpeed += 5; }
                if (GoalCount % 2 == 0 && Dives.instance.diveDistance <= 100) { Dives.instance.diveDistance += 5; }
            }

            // Only the mode currently active updates its high score, and only upward.
            if(GoalCount > PlayerPrefs.GetInt("HighScoreArcade") && GUI_Manager.instance.arcade)
                { PlayerPrefs.SetInt("HighScoreArcade", GoalCount); }
            if (GoalCount > PlayerPrefs.GetInt("HighScoreTime") && GUI_Manager.instance.timeMode)
                { PlayerPrefs.SetInt("HighScoreTime", GoalCount); }

            //Time Mode
            if (GUI_Manager.instance.timeModeEnable() && bonusTime && checkOnce)
            {
                GetMouseAxis.instance.timeCount += 5;
                soundManager.instance.goalPlay();
                checkOnce = false;
            }
            if (GUI_Manager.instance.timeModeEnable() && !bonusTime && checkOnce)
            {
                GetMouseAxis.instance.timeCount += 3;
                soundManager.instance.goalPlay();
                checkOnce = false;
            }
              
            GoalCheck = false;
            Debug.Log("Goal Count at Collision " + GoalCount);
            bonusTime = false;
        }
    }

    /// <summary>
    /// Takes a life only for an unscored shot and never below 0.
    /// </summary>
    void ScoreMinus()
    {
        if (!Trigger && lifeCount > 0)
        {
            lifeCount -= 1;
            Trigger = false;
        }
    }

    public bool DipDisable;
    public bool DisableDip()
    {
        return DipDisable;
    }

    /// <summary>
    /// `true` starts the three-second resolution window. Calling it again restarts the window and
    /// clears the scored mark.
    /// </summary>
    public void shootApplied(bool value)
    {
        shootApp = value;
        Trigger = false;
        timeCheck = 0;
    }

    int goals;

    public int Goals()
    {
        return (GoalCount);
    }

    void updateScore()
    {
    }

    int HighScoreArcade, HighScoreTime, Streak;
    public int continuousgoals;
    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so `GameOver` is called again on each frame while the condition
        // holds.
        if (GUI_Manager.instance.arcadeEnable() && lifeCount <= 0)
            GUI_Manager.instance.GameOver();

        // The cast truncates, so 0.9 seconds left already counts as 0.
        if (GUI_Manager.instance.timeModeEnable() && (int)GetMouseAxis.instance.timeCount <= 0)
            GUI_Manager.instance.GameOver();

        if (Input.GetButtonUp("Jump"))
            Debug.Log("shoot at update after Space" + shootApp);

        if (shootApp)
        {
            timeCheck += Time.deltaTime;
            if (timeCheck >= 3.0f)
            {
                // Runs before `Trigger` is cleared below, so a scored shot keeps its life.
                ScoreMinus();
                timeCheck = 0;
                shootApp = false;
                GoalCheck = true;
                Trigger = false;

                //Bonus
                if (continuousgoals == 3 && bonusOnce3)
                {
                    PopMessages.instance.consective3();
                    Debug.Log("Consective 3 " + continuousgoals);
                    bonusOnce3 = false;
                    if (GUI_Manager.instance.timeModeEnable())
                        GetMouseAxis.instance.timeCount += 5;
                }
                else if (continuousgoals == 5 && bonusOnce5)
                {
                    PopMessages.instance.consective5();
                    bonusOnce5 = false;
                    if (GUI_Manager.instance.timeModeEnable())
                        GetMouseAxis.instance.timeCount += 10;
                }
                else if (popupPoll && !popupBoolCheck)
                {
                    PopMessages.instance.poleHit();
                    popupBoolCheck = false;
                    continuousgoals = 0;
                    bonusOnce3 = bonusOnce5 = true;
                }
                else if (PopupExcellent && popupBoolCheck)
                {
                    // In arcade mode, a goal through a bonus collider restores one life, up to 3.
                    if (lifeCount < 3 && GUI_Manager.instance.arcadeEnable())
                    {
                        lifeCount++;
                        popupBoolCheck = false;
                    }
                    PopMessages.instance.skillGoalShot();
                }
                else if (popupSaved && !popupBoolCheck)
                {
                    PopMessages.instance.savedByKeeper();
                    bonusOnce3 = bonusOnce5 = true;
                    continuousgoals = 0;
                }
                else if (popupBoolCheck)
                {
                    PopMessages.instance.goalStraight();
                }
                else if (popupClose && !popupBoolCheck)
                {
                    PopMessages.instance.closeToGoal();
                    bonusOnce3 = bonusOnce5 = true;
                    continuousgoals = 0;
                }
                else if (popupsMiss && !popupBoolCheck)
                {
                    PopMessages.instance.missShotByPlayer();
                    bonusOnce3 = bonusOnce5 = true;
                    continuousgoals = 0;
                }
            }
        }
    }

    public void reset()
    {
        popupsMiss = popupPoll = PopupExcellent = popupClose = popupSaved = Goal = popupBoolCheck = false;
        // Restarts the three-second window for the new shot. The lines below make a miss the
        // default outcome and reopen `popupCheckOnce`.
        shootApplied(true);
        popupsMiss = true;
        PopupExcellent = false;
        popupClose = false;
        popupPoll = false;
        popupSaved = false;
        popupCheckOnce = true;
        Goal = false;
        popupBoolCheck = false;
    }

    public void resetText()
    {
    }
}
