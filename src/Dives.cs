/*
 * Moves the goalkeeper toward an incoming ball. While `getBallPosition(true)` and `diveEnable` are
 * both set, `Update` waits for the ball to come within `diveDistance` in z. It then picks one dive
 * animation from the ball's height and its side relative to the keeper, and slides this object
 * sideways at `diveSpeed` for about a second. Arming a dive also arms a walk back toward the
 * middle afterwards. Arrow and keypad keys start sideways dives by hand.
 */
using UnityEngine;

public class Dives : MonoBehaviour
{
    public Rigidbody player;
    public Rigidbody ball;

    /// <summary>
    /// Sideways speed in units per second; starts at 15 and is raised after goals.
    /// </summary>
    public int diveSpeed;
    /// <summary>
    /// How far ahead in z, keeper minus ball, the ball must be before the keeper reacts; starts at
    /// 40.
    /// </summary>
    public int diveDistance;

    bool PositionEnable;
    bool walkOnce;

    Vector3 StartPos, EndPos;

    public bool diveL, diveR, diveEnable, playerReset, diveOnce;

    /// <summary>
    /// `timet` counts seconds of the current sideways movement; `timeT2` counts time since the
    /// walk-back was armed.
    /// </summary>
    public float timet, timeT2;
    
    public static Dives instance
    {
        get; private set;
    }

    // Initialization management
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Taken from this object's transform; `resetPlayerPositions` restores the `player`
        // transform to it.
        startPos = transform.position;
        diveL = diveR = false;
        diveSpeed = 15;
        diveDistance = 40;
        playerReset = false;
        timeT2 = 0;
        walkOnce = false;
        playerMovementFactor = 1;
    }

    public int playerMovementFactor;
    private Vector3 startPos;

    // Update is called once per frame
    void Update()
    {
        if (playerReset)
        {
            timeT2 += Time.deltaTime;
            // Once 2.5 s have passed, each frame a keeper at or beyond x = ±5 is moved back toward
            // the middle at diveSpeed; the walk animation starts once, armed with the shot below.
            if (timeT2 >= 2.5f)
            {
                // Post Left
                if (player.position.x >= 5.0f)
                {
                    // The walk-back shares `leftMovement`/`rightMovement` with dives, so it also
                    // advances `timet`.
                    leftMovement();
                    if (walkOnce)
                    {
                        OpponentMovement.instance.moveLeft1();
                        walkOnce = false;
                    }
                }

                // Post Right
                if (player.position.x <= -5.0f)
                {
                    rightMovement();
                    if (walkOnce)
                    {
                        OpponentMovement.instance.moveRight1();
                        walkOnce = false;
                    }
                }
            }
        }

        if (PositionEnable && diveEnable == true)
        {
            // Arming a dive also arms the later walk-back and lets its animation start once.
            playerReset = true;
            walkOnce = true;

            // Dives towards the ball
            if (player.position.z - ball.position.z <= diveDistance && ball.position.x > -50.0f && ball.position.x < 50.0f)
            {
                // Normal Dive
                if ((ball.position.x >= -5.0f && ball.position.x <= 5.0f && ball.position.y <= 25.0f
                   && ball.position.z <= player.position.z) && diveEnable)
                {
                    if (diveEnable)
                    {
                        OpponentMovement.instance.frontDown();
                        diveEnable = false;
                    }
                }

                // Left Below
                else if (player.position.x < ball.position.x && diveEnable && ball.position.y <= 15.0f)
                {
                    if (diveEnable)
                    {
                        diveEnable = false;
                        OpponentMovement.instance.rightBelow();
                        diveR = true;
                        timet = 0;
                    }
                }

                // Right Below
                else if (player.position.x > ball.position.x && diveEnable && ball.position.y <= 15.0f)
                {
                    if (diveEnable)
                    {
                        diveEnable = false;
                        OpponentMovement.instance.leftBelow();
                        diveL = true;
                        timet = 0;
                    }
                }
                // Left Above
                else if (player.position.x > ball.position.x && diveEnable && ball.position.y >= 15.0f && ball.position.y <= 35.0f)
                {
                    if (diveEnable)
                    {
                        diveEnable = false;
                        OpponentMovement.instance.rightAbove();
                        diveL = true;
                        timet = 0;
                    }
                }
                // Right Above
                else if (player.position.x < ball.position.x && diveEnable && ball.position.y >= 15.0f)
                {
                    if (ball.position.y <= 35.0f && diveEnable)
                    {
                        diveEnable = false;
                        OpponentMovement.instance.leftAbove();
                        diveR = true;
                        timet = 0;
                    }
                }

                // Cleared once the ball is in range even if no branch matched, so each arming
                // produces at most one dive decision.
                diveEnable = false;
            }
        }

        // Each key restarts `timet`, giving a fresh one-second slide.
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            diveL = true;
            timet = 0.0f;
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            diveR = true;
            timet = 0.0f;
        }

        if (Input.GetKeyUp(KeyCode.Keypad1))
        {
            diveL = true;
            timet = 0.0f;
        }

        if (Input.GetKeyUp(KeyCode.Keypad2))
        {
            diveR = true;
            timet = 0.0f;
        }

        if (Input.GetKeyUp(KeyCode.Keypad4))
        {
            diveL = true;
            timet = 0.0f;
        }

        if (Input.GetKeyUp(KeyCode.Keypad6))
        {
            diveR = true;
            timet = 0.0f;
        }

        // Dives
        if (diveL)
            leftMovement();
        if (diveR)
            rightMovement();
    }

    /// <summary>
    /// Both this and `diveEnable` must be true before `Update` looks at the ball.
    /// </summary>
    public void getBallPosition(bool value)
    {
        PositionEnable = value;
    }

    public void resetPlayerPositions()
    {
        player.transform.position = startPos;
    }

    /// <summary>
    /// Runs each frame while `diveL` is set and stops after 1 second, moving about `diveSpeed`
    /// units in local -x (about 15 at the start).
    /// </summary>
    void leftMovement()
    {
        timet += Time.deltaTime;

        transform.Translate(Vector3.left * Time.deltaTime * diveSpeed);

        if (timet >= 1.0f)
            diveL = false;
    }

    /// <summary>
    /// Mirror of `leftMovement` in local +x, ending `diveR` after 1 second.
    /// </summary>
    void rightMovement()
    {
        timet += Time.deltaTime;
        transform.Translate(Vector3.right * Time.deltaTime * diveSpeed);

        if (timet >= 1.0f)
            diveR = false;
    }
}
