/*
 * Runs a boss fight as a per-frame state machine: num_boss picks one of three bosses and
 * num_pattern one of its three attack patterns, which cycle 1, 2, 3, 1. Each frame changeSpeed
 * first loads the volley interval and spin rate for the current pair, then the pattern body spawns
 * projectiles from the boss, around the character or from the eight pos points. A pattern fires
 * until patternTime reaches patternLimit, or until a frame count runs out. It then waits while a
 * countdown is written to ui_text.TEXT, and once waitTime reaches waitLimit it resets the shared
 * timers and moves to the next pattern.
 */
using UnityEngine;

public class monster_boss : MonoBehaviour {

    /// <summary>
    /// Found by the name Chara at Start; patterns aim at it, drop arrows around it and pin the
    /// chaser to it.
    /// </summary>
    private GameObject chara;
    /// <summary>
    /// Turned in place by boss 1's second pattern and set back to the boss's rotation when that
    /// pattern hands over.
    /// </summary>
    public GameObject arrow_pos;
    public GameObject arrow1;
    public GameObject arrow2;
    public GameObject arrow3;
    public GameObject arrow4;

    /// <summary>
    /// Eight spawn points whose positions, and often rotations, seed the ring and spread volleys.
    /// </summary>
    public GameObject pos1;
    public GameObject pos2;
    public GameObject pos3;
    public GameObject pos4;
    public GameObject pos5;
    public GameObject pos6;
    public GameObject pos7;
    public GameObject pos8;

    public GameObject shield;

    public GameObject chaser;

    /// <summary>
    /// Seconds a timed pattern fires before its wait starts; the second patterns of bosses 2 and 3
    /// ignore it and count frames with arrow_sum instead.
    /// </summary>
    public float patternLimit;
    /// <summary>
    /// Seconds of wait between patterns. The countdown text assumes about five: with waitLimit 5
    /// the screen shows 5 during 0–1 s, 4 during 1–2 s and so on, and at 5 s the next pattern
    /// starts. A larger limit leaves 1 showing until it is reached.
    /// </summary>
    public float waitLimit;


    /// <summary>
    /// Selects the boss, 1 to 3; any other value matches no branch, so Update only calls
    /// changeSpeed.
    /// </summary>
    public int num_boss;
    /// <summary>
    /// Advanced by the pattern bodies themselves; a value outside 1 to 3 matches no branch and
    /// stops the cycle.
    /// </summary>
    public int num_pattern;  //패턴 번호

    bool SKILL = true;

    /// <summary>
    /// Degrees per frame for arrow_pos; only boss 1's second pattern reads it.
    /// </summary>
    private float rotateSpeed;
    /// <summary>
    /// Minimum seconds between volleys, reloaded every frame by changeSpeed.
    /// </summary>
    private float arrowWait;

    /// <summary>
    /// Static, so shared by every boss instance; only boss 2's shield pattern sets it true, and
    /// Start clears it.
    /// </summary>
    public static bool defence = false;

    /// <summary>
    /// Seconds since the last volley; each volley resets it to zero, so at most one volley fires
    /// per frame.
    /// </summary>
    private float arrowTime;
    /// <summary>
    /// Seconds into the current pattern; reaching patternLimit moves the pattern into its wait
    /// phase.
    /// </summary>
    private float patternTime;
    /// <summary>
    /// Seconds into the wait phase; zeroed when the next pattern starts.
    /// </summary>
    private float waitTime;

    /// <summary>
    /// Frame counter for the second patterns of bosses 2 and 3; every pattern switch zeroes it.
    /// </summary>
    int arrow_sum;

    /// <summary>
    /// The live chaser instance of boss 3's first pattern; chaser_true records whether it exists.
    /// </summary>
    private GameObject CHASER;
    bool chaser_true;

    /// <summary>
    /// Static, so every boss instance writes the same value; it is set each frame but not reset in
    /// Start.
    /// </summary>
    public static int state;  //0=패턴실시간, 1=대기

    /// <summary>
    /// Seeding patternTime at patternLimit and arrow_sum at 100 puts whatever pattern the boss
    /// starts on straight into its wait. For example, boss 2's second pattern lifts arrow_sum to
    /// 101 on the first frame, past its limit of 100. When that wait ends the boss moves to the
    /// following pattern, so the starting pattern does not fire in the first cycle.
    /// </summary>
    void Start()
    {
        chara = GameObject.Find("Chara");
        arrowTime = 0f;
        patternTime = patternLimit;
        arrow_sum = 100;
        waitTime = 0f;
        defence = false;
        chaser_true = false;
    }

    void Update()
    {
        // Once the animator reports death, the whole pattern machine stops, including timers and
        // messages, and a chaser left by boss 3's first pattern goes.
        if (!GetComponent<Animator>().GetBool("deathChk"))
        {
            // Runs before the pattern body, so a pattern switched below gets its own interval from
            // the next frame on.
            changeSpeed(num_boss, num_pattern);

            if (num_boss == 1)
            {
                if (num_pattern == 1)
                {
                    // Marks the firing phase each frame; the wait branch overrides it to 1.
                    state = 0;

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Random.Range on ints excludes its upper bound: X spans -100 to 100
                            // and Z -110 to 90 around the boss, and arrows start at height 20.
                            int X = Random.Range(-100, 101);
                            int Z = Random.Range(-110, 91);

                            Instantiate(arrow1, new Vector3(transform.position.x + X, 20, transform.position.z + Z), transform.rotation);
                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        // Wait phase: nothing fires; each frame adds to waitTime and rewrites the
                        // countdown text.
                        state = 1;

                        waitTime += Time.deltaTime;
                        // The limit test comes first, so it wins over the text steps. The steps
                        // run from the highest down, so each time falls into exactly one message.
                        if(waitTime >= waitLimit)
                        {
                            // Starting the next pattern zeroes every shared timer and arrow_sum,
                            // so that pattern begins with a full firing phase.
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 2;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if(num_pattern == 2)
                {
                    state = 0;

                    // The turn is per frame and not scaled by Time.deltaTime: with rotateSpeed 2
                    // at 60 frames a second, arrow_pos turns 120 degrees a second, and it turns
                    // faster at higher frame rates.
                    arrow_pos.transform.Rotate(Vector3.up * rotateSpeed);

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Each shot copies pos1's position and rotation at that moment; with
                            // arrowWait 0.1 that is up to about ten shots a second.
                            Instantiate(arrow2, pos1.transform.position, pos1.transform.rotation);
                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;
                        if(waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            // Realigns arrow_pos with the boss, so the spin built up in this
                            // pattern does not carry into its next run.
                            arrow_pos.transform.rotation = transform.rotation;
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 3;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if(num_pattern == 3)
                {
                    state = 0;

                    // Faces the character every frame, so the shots below, which use the boss's
                    // rotation, head toward it.
                    transform.LookAt(chara.GetComponent<Transform>());

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Three shots per volley: arrow3 from pos1 and arrow4 from pos2 and
                            // pos8, all along the boss's facing; arrowWait 0.07 allows up to about
                            // 14 volleys a second.
                            Instantiate(arrow3, pos1.transform.position, transform.rotation);
                            Instantiate(arrow4, pos2.transform.position, transform.rotation);
                            Instantiate(arrow4, pos8.transform.position, transform.rotation);
                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;
                        if(waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            // Boss 1's cycle closes here: pattern 3 hands back to pattern 1.
                            num_pattern = 1;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
            }
            else if (num_boss == 2)
            {
                if (num_pattern == 1)
                {
                    state = 0;

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Same spread as boss 1's first pattern, but the spawns sit at ground
                            // level and below it.
                            int X = Random.Range(-100, 101);
                            int Z = Random.Range(-110, 91);

                            // Each marker lives 1 second; the arrow3 copy below ground lasts 3.
                            GameObject chaser_clone = Instantiate(chaser, new Vector3(transform.position.x + X, 0, transform.position.z + Z), transform.rotation);
                            GameObject arrow_clone = Instantiate(arrow3, new Vector3(transform.position.x + X, -20, transform.position.z + Z), transform.rotation);
                            Destroy(chaser_clone, 1f);
                            Destroy(arrow_clone, 3f);

                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 2;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if (num_pattern == 2)
                {
                    state = 0;

                    arrowTime += Time.deltaTime;
                    // This pattern is timed in frames, not seconds: arrow_sum rises once per frame
                    // and patternTime is left alone.
                    arrow_sum++;

                    // Frames 1–50 send eight arrow1 shots, each from a pos point along its own
                    // rotation. At 60 frames a second this half lasts about 0.83 s, and with
                    // arrowWait 0.05 a volley fires about every third frame.
                    if (arrow_sum <= 50)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            Instantiate(arrow1, pos1.transform.position, pos1.transform.rotation);
                            Instantiate(arrow1, pos2.transform.position, pos2.transform.rotation);
                            Instantiate(arrow1, pos3.transform.position, pos3.transform.rotation);
                            Instantiate(arrow1, pos4.transform.position, pos4.transform.rotation);
                            Instantiate(arrow1, pos5.transform.position, pos5.transform.rotation);
                            Instantiate(arrow1, pos6.transform.position, pos6.transform.rotation);
                            Instantiate(arrow1, pos7.transform.position, pos7.transform.rotation);
                            Instantiate(arrow1, pos8.transform.position, pos8.transform.rotation);

                            arrowTime = 0f;
                        }
                    }
                    else if (arrow_sum > 50 && arrow_sum <= 100)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Frames 51–100 fire arrow2 from each point with the previous point's
                            // rotation, pos1 taking pos8's, which turns the whole ring one slot.
                            Instantiate(arrow2, pos1.transform.position, pos8.transform.rotation);
                            Instantiate(arrow2, pos2.transform.position, pos1.transform.rotation);
                            Instantiate(arrow2, pos3.transform.position, pos2.transform.rotation);
                            Instantiate(arrow2, pos4.transform.position, pos3.transform.rotation);
                            Instantiate(arrow2, pos5.transform.position, pos4.transform.rotation);
                            Instantiate(arrow2, pos6.transform.position, pos5.transform.rotation);
                            Instantiate(arrow2, pos7.transform.position, pos6.transform.rotation);
                            Instantiate(arrow2, pos8.transform.position, pos7.transform.rotation);
                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        // After frame 100, arrow_sum keeps counting through the wait until the
                        // switch below resets it.
                        state = 1;

                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 3;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if (num_pattern == 3)
                {
                    state = 0;

                    // The shield needs no volley timer, only patternTime.
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        // Set on every firing frame, so the shield object and the static defence
                        // flag stay on until patternLimit.
                        shield.SetActive(true);
                        defence = true;
                    }
                    else
                    {
                        state = 1;

                        // Cleared on each wait frame, so the shield drops on the first frame past
                        // patternLimit.
                        shield.SetActive(false);
                        defence = false;
                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            // Boss 2 also cycles from 3 back to 1.
                            num_pattern = 1;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
            }
            else if (num_boss == 3)
            {
                if (num_pattern == 1)
                {
                    state = 0;

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    // The chaser is created on the first frame and then moved onto the character
                    // every frame. This runs before the time check, so during the wait a chaser is
                    // created here and destroyed below on each frame.
                    if (chaser_true == true)
                    {
                        CHASER.transform.position = chara.transform.position;
                    }
                    else
                    {
                        CHASER = Instantiate(chaser, chara.transform.position, transform.rotation);
                        chaser_true = true;
                    }


                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Random.Range(-5, 6) yields -5 to 5, so arrows fall within an 11 by
                            // 11 square around the character's current spot from height 20; each
                            // is removed after 3 seconds.
                            int X = Random.Range(-5, 6);
                            int Z = Random.Range(-5, 6);

                            GameObject clone = Instantiate(arrow1, new Vector3(chara.transform.position.x + X, 20, chara.transform.position.z + Z), transform.rotation);
                            arrowTime = 0f;
                            Destroy(clone, 3f);
                        }
                    }
                    else
                    {
                        state = 1;

                        // Leaving the firing phase removes the chaser; clearing chaser_true makes
                        // the next firing frame build a new one.
                        Destroy(CHASER);
                        chaser_true = false;

                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 2;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if (num_pattern == 2)
                {
                    state = 0;

                    // arrow_sum is 1 only on the first frame after the pattern starts, so one ring
                    // of eight arrow2 shots fires once and every later frame is wait. Neither
                    // patternLimit nor arrowWait plays any part.
                    arrow_sum++;

                    if (arrow_sum == 1)
                    {
                        Instantiate(arrow2, pos1.transform.position, pos1.transform.rotation);
                        Instantiate(arrow2, pos2.transform.position, pos2.transform.rotation);
                        Instantiate(arrow2, pos3.transform.position, pos3.transform.rotation);
                        Instantiate(arrow2, pos4.transform.position, pos4.transform.rotation);
                        Instantiate(arrow2, pos5.transform.position, pos5.transform.rotation);
                        Instantiate(arrow2, pos6.transform.position, pos6.transform.rotation);
                        Instantiate(arrow2, pos7.transform.position, pos7.transform.rotation);
                        Instantiate(arrow2, pos8.transform.position, pos8.transform.rotation);
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 3;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }
                }
                else if (num_pattern == 3)
                {
                    state = 0;

                    // The boss turns to the character each frame, while the shots below use each
                    // pos point's own rotation.
                    transform.LookAt(chara.GetComponent<Transform>());

                    arrowTime += Time.deltaTime;
                    patternTime += Time.deltaTime;

                    if (patternTime < patternLimit)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // With arrowWait 0.2 this fires a ring of eight arrow3 shots up to
                            // about five times a second.
                            Instantiate(arrow3, pos1.transform.position, pos1.transform.rotation);
                            Instantiate(arrow3, pos2.transform.position, pos2.transform.rotation);
                            Instantiate(arrow3, pos3.transform.position, pos3.transform.rotation);
                            Instantiate(arrow3, pos4.transform.position, pos4.transform.rotation);
                            Instantiate(arrow3, pos5.transform.position, pos5.transform.rotation);
                            Instantiate(arrow3, pos6.transform.position, pos6.transform.rotation);
                            Instantiate(arrow3, pos7.transform.position, pos7.transform.rotation);
                            Instantiate(arrow3, pos8.transform.position, pos8.transform.rotation);
                            arrowTime = 0f;
                        }
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;
                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0f;
                            arrow_sum = 0;
                            waitTime = 0f;
                            num_pattern = 1;
                        }
                        else if (waitTime >= 4)
                        {
                            ui_text.TEXT = "Next Skill in 1...";
                        }
                        else if (waitTime >= 3)
                        {
                            ui_text.TEXT = "Next Skill in 2...";
                        }
                        else if (waitTime >= 2)
                        {
                            ui_text.TEXT = "Next Skill in 3...";
                        }
                        else if (waitTime >= 1)
                        {
                            ui_text.TEXT = "Next Skill in 4...";
                        }
                        else if (waitTime >= 0)
                        {
                            ui_text.TEXT = "Next Skill in 5...";
                        }
                    }

                }
            }
        }
        else
        {
            Destroy(CHASER);
        }
    }

    /// <summary>
    /// Per-pattern settings keyed by boss a and pattern b; a pair outside 1 to 3 matches no branch
    /// and leaves both fields at their last values. Worked case: boss 2, pattern 2 gives arrowWait
    /// 0.05, and at 60 frames a second (about 0.0167 s each) that means a volley roughly every
    /// third frame. An interval shorter than a frame, such as 0.01, still fires at most once per
    /// frame, because arrowTime resets after each volley.
    /// </summary>
    void changeSpeed(int a, int b)
    {
        if (a == 1)
        {
            if(b == 1)
            {
                rotateSpeed = 0f;
                arrowWait = 0.01f;
            }
            else if(b == 2)
            {
                rotateSpeed = 2f;
                arrowWait = 0.1f;
            }
            else if(b==3)
            {
                rotateSpeed = 0f;
                arrowWait = 0.07f;
            }
        }
        else if (a == 2)
        {
            if (b == 1)
            {
                rotateSpeed = 0f;
                arrowWait = 0.01f;
            }
            else if (b == 2)
            {
                rotateSpeed = 0f;
                arrowWait = 0.05f;
            }
            else if (b == 3)
            {
                rotateSpeed = 0f;
                arrowWait = 0.2f;
            }
        }
        else if (a == 3)
        {
            if (b == 1)
            {
                rotateSpeed = 0f;
                arrowWait = 0.2f;
            }
            else if (b == 2)
            {
                rotateSpeed = 0f;
                // Boss 3's second pattern fires by frame count and does not read this interval.
                arrowWait = 0f;
            }
            else if (b == 3)
            {
                rotateSpeed = 0f;
                arrowWait = 0.2f;
            }
        }
    }
}
