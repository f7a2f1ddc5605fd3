/*
 * Runs a boss that works through nine attack patterns, chosen by num_pattern, from Update each
 * frame. Each pattern has a firing phase and then a waiting phase. Patterns 5 and 8 end their
 * firing phase on a frame count in arrow_sum, and the others when patternTime reaches
 * patternLimit. During the wait, waitTime counts up while ui_text.TEXT shows a countdown. When
 * waitTime reaches waitLimit the counters are cleared and the next pattern is drawn at random.
 * changeSpeed runs first on every live frame, and the static state and defence publish the phase
 * and the shield to the monster scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class final_boss : MonoBehaviour {

    /// <summary>
    /// Selects the running pattern, and only the branches below assign it. A value outside 1 to 9
    /// matches no branch, so Update then does nothing until something else sets it.
    /// </summary>
    public int num_pattern;
    GameObject chara;
    /// <summary>
    /// arrow_pos turns only in pattern 2 and is set back to the boss's rotation when that pattern
    /// ends; arrow1 to arrow10 are the prefabs the patterns spawn.
    /// </summary>
    public GameObject arrow_pos, arrow_pos2, arrow1, arrow2, arrow3, arrow4, arrow5, arrow6, arrow7, arrow8, arrow9, arrow10;
    /// <summary>
    /// Spawn points: pos1 to pos8 serve patterns 2, 3 and 5, and pos9 to pos16 serve patterns 8 and
    /// 9. In patterns 2, 5, 8 and 9 each arrow also takes a spawn point's rotation.
    /// </summary>
    public GameObject pos1, pos2, pos3, pos4, pos5, pos6, pos7, pos8, pos9, pos10, pos11, pos12, pos13, pos14, pos15, pos16;
    public GameObject shield;
    public GameObject chaser;
    /// <summary>
    /// patternLimit is the firing time in seconds of patterns 1 to 4, 6, 7 and 9. waitLimit is the
    /// pause after any pattern. The countdown text starts at 5, so with waitLimit 5 each number
    /// shows for one second.
    /// </summary>
    public float patternLimit, waitLimit;
    /// <summary>
    /// Both are rewritten by changeSpeed every live frame: arrowWait is the seconds between
    /// volleys, and rotateSpeed is the degrees arrow_pos turns per frame in pattern 2.
    /// </summary>
    float rotateSpeed;
    float arrowWait;
    /// <summary>
    /// arrowTime is zeroed on each volley, so at most one volley fires per frame. For example,
    /// pattern 1's arrowWait of 0.01 is shorter than a 60 fps frame, so it yields one arrow per
    /// frame.
    /// </summary>
    float arrowTime;
    float patternTime;
    float waitTime;
    /// <summary>
    /// A frame counter, not a time, for patterns 5 and 8.
    /// </summary>
    int arrow_sum;
    /// <summary>
    /// CHASER holds pattern 7's chaser object. chaser_true records that it has been created, so
    /// later frames move it instead of spawning another.
    /// </summary>
    GameObject CHASER;
    bool chaser_true;
    /// <summary>
    /// Static, so it is shared by all instances. Here it is set true only while pattern 6's shield
    /// is up, and monster_base reads it.
    /// </summary>
    public static bool defence = false;
    /// <summary>
    /// 0 while a pattern fires and 1 while waiting. monster_ai_boss reads it to hold the boss still
    /// or send it after the player.
    /// </summary>
    public static int state;

	/// <summary>
	/// patternTime starts at patternLimit and arrow_sum at 100, which puts every pattern past its
	/// firing phase on the first frame. The boss therefore opens with a full wait and countdown
	/// before its first attack.
	/// </summary>
	void Start () {
        // Found by name once; patterns 3, 7 and 9 aim at or follow it.
        chara = GameObject.Find("Chara");
        arrowTime = 0;
        patternTime = patternLimit;
        arrow_sum = 100;
        waitTime = 0;
        // Because defence is static it outlives any one boss, so it is cleared here for this one.
        defence = false;
        chaser_true = false;
	}

    void Update () {

        // Once the death flag is set no pattern runs, and nothing more is fired or switched; a
        // chaser left by pattern 7 goes.
        if (!GetComponent<Animator>().GetBool("deathChk"))
        {
            // Runs before the branch, so a pattern picked last frame gets its own arrowWait and
            // rotateSpeed on its first frame.
            changeSpeed(num_pattern);
            if (num_pattern == 1)
            {
                // Every branch sets 0 on entry and 1 in its waiting part, so state reflects the
                // current frame's phase.
                state = 0;

                // arrowTime also grows through the wait and is not cleared when a pattern is
                // chosen. After a wait of several seconds it exceeds every arrowWait (at most
                // 0.2), so the next pattern fires on its first frame.
                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    if (arrowTime >= arrowWait)
                    {
                        // Integer Random.Range excludes its upper bound, so X covers -100 to 100
                        // and Z covers -110 to 90 around the boss, and arrows appear at height 20.
                        int X = Random.Range(-100, 101);
                        int Z = Random.Range(-110, 91);
                        Instantiate(arrow1, new Vector3(transform.position.x + X, 20, transform.position.z + Z), transform.rotation);
                        arrowTime = 0;
                    }
                }
                else
                {
                    state = 1;

                    // The checks below go from the largest threshold down, so reaching waitLimit
                    // wins over any countdown line.
                    waitTime += Time.deltaTime;

                    // With waitLimit 5, waitTime 0.5 shows 5, waitTime 4.2 shows 1, and 5.0
                    // switches patterns. With waitLimit 3 the switch comes right after the 3 is
                    // shown.
                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        // Clearing these three counters lets any pattern start from the top of its
                        // firing phase, including the one just ended if it is drawn again.
                        // Random.Range(1, 10) returns 1 to 9.
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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

                // Runs in both phases and turns arrow_pos by rotateSpeed (2) degrees every frame
                // without deltaTime, so the sweep speed follows the frame rate.
                arrow_pos.transform.Rotate(Vector3.up * rotateSpeed);
                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    if (arrowTime >= arrowWait)
                    {
                        // Each arrow takes pos1's rotation at the moment of firing.
                        Instantiate(arrow2, pos1.transform.position, pos1.transform.rotation);
                        arrowTime = 0;
                    }
                }
                else
                {
                    state = 1;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        // Resets arrow_pos to the boss's rotation, so the next run of pattern 2
                        // starts from the same heading.
                        arrow_pos.transform.rotation = transform.rotation;
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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

                // Faces the player every frame, the wait included. The arrows below, fired with
                // the boss's rotation, therefore head toward where the player is at firing time.
                transform.LookAt(chara.GetComponent<Transform>());
                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    if (arrowTime >= arrowWait)
                    {
                        // arrow3 fires from pos1 and arrow4 from pos2 and pos8, at up to about 14
                        // volleys a second with arrowWait 0.07.
                        Instantiate(arrow3, pos1.transform.position, transform.rotation);
                        Instantiate(arrow4, pos2.transform.position, transform.rotation);
                        Instantiate(arrow4, pos8.transform.position, transform.rotation);
                        arrowTime = 0;
                    }
                }
                else
                {
                    state = 1;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 4)
            {
                state = 0;

                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    if (arrowTime >= arrowWait)
                    {
                        int X = Random.Range(-100, 101);
                        int Z = Random.Range(-110, 91);
                        // The chaser sits at ground level and is kept 1 second, while arrow7 sits
                        // 20 units below and is kept 3 seconds. Both use the same random X and Z.
                        GameObject chaser_clone = Instantiate(chaser, new Vector3(transform.position.x + X, 0, transform.position.z + Z), transform.rotation);
                        GameObject arrow_clone = Instantiate(arrow7, new Vector3(transform.position.x + X, -20, transform.position.z + Z), transform.rotation);
                        Destroy(chaser_clone, 1f);
                        Destroy(arrow_clone, 3f);
                        arrowTime = 0;
                    }
                }
                else
                {
                    state = 1;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 5)
            {
                state = 0;

                // No patternTime here. arrow_sum counts frames: frames 1 to 50 fire arrow5 and
                // frames 51 to 100 fire arrow6. The pattern's length therefore depends on frame
                // rate; at 60 frames per second each half lasts about 0.83 seconds.
                arrowTime += Time.deltaTime;

                // Keeps growing through the wait and is cleared only when a new pattern is drawn.
                arrow_sum += 1;
                if (arrow_sum <= 50)
                {
                    if (arrowTime >= arrowWait)
                    {
                        // One arrow5 from each of pos1 to pos8, each with that point's own
                        // rotation.
                        Instantiate(arrow5, pos1.transform.position, pos1.transform.rotation);
                        Instantiate(arrow5, pos2.transform.position, pos2.transform.rotation);
                        Instantiate(arrow5, pos3.transform.position, pos3.transform.rotation);
                        Instantiate(arrow5, pos4.transform.position, pos4.transform.rotation);
                        Instantiate(arrow5, pos5.transform.position, pos5.transform.rotation);
                        Instantiate(arrow5, pos6.transform.position, pos6.transform.rotation);
                        Instantiate(arrow5, pos7.transform.position, pos7.transform.rotation);
                        Instantiate(arrow5, pos8.transform.position, pos8.transform.rotation);
                        arrowTime = 0;
                    }
                }
                else
                {
                    if (arrow_sum > 50 && arrow_sum <= 100)
                    {
                        if (arrowTime >= arrowWait)
                        {
                            // Each arrow6 takes the rotation of the previous point, with pos1
                            // taking pos8's, so the ring fires turned by one position.
                            Instantiate(arrow6, pos1.transform.position, pos8.transform.rotation);
                            Instantiate(arrow6, pos2.transform.position, pos1.transform.rotation);
                            Instantiate(arrow6, pos3.transform.position, pos2.transform.rotation);
                            Instantiate(arrow6, pos4.transform.position, pos3.transform.rotation);
                            Instantiate(arrow6, pos5.transform.position, pos4.transform.rotation);
                            Instantiate(arrow6, pos6.transform.position, pos5.transform.rotation);
                            Instantiate(arrow6, pos7.transform.position, pos6.transform.rotation);
                            Instantiate(arrow6, pos8.transform.position, pos7.transform.rotation);
                            arrowTime = 0;
                        }
                    }
                    else
                    {
                        state = 1;

                        waitTime += Time.deltaTime;

                        if (waitTime >= waitLimit)
                        {
                            ui_text.TEXT = "Boss Skill Activate!";
                            patternTime = 0;
                            arrow_sum = 0;
                            waitTime = 0;
                            num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 6)
            {
                // No arrows are fired; the arrowWait of 0.2 set by changeSpeed is not read here.
                state = 0;

                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    // While the shield is up, defence makes monster_base turn hits on boss-tagged
                    // monsters onto the player's HP instead.
                    shield.SetActive(true);

                    defence = true;
                }
                else
                {
                    state = 1;

                    // Shield and defence are cleared on every wait frame, so both are off when the
                    // next pattern starts.
                    shield.SetActive(false);

                    defence = false;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 7)
            {
                state = 0;

                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                // When chaser_true is false, a chaser is made at the player and the flag is set.
                // While the flag is set, the chaser is moved onto the player each frame.
                if (chaser_true)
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
                        // X and Z fall in -5 to 5, so arrows drop from height 20 within 5 units of
                        // the player on each axis, and each is removed after 3 seconds.
                        int X = Random.Range(-5, 6);
                        int Z = Random.Range(-5, 6);
                        GameObject clone = Instantiate(arrow8, new Vector3(chara.transform.position.x + X, 20, chara.transform.position.z + Z), transform.rotation);
                        arrowTime = 0;
                        Destroy(clone, 3f);
                    }
                }
                else
                {
                    state = 1;

                    // Leaving the firing phase destroys the chaser and clears its flag.
                    Destroy(CHASER);

                    chaser_true = false;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 8)
            {
                state = 0;

                // arrow_sum reaches 1 only on the first frame after a pattern change. The ring of
                // eight arrow9 therefore fires once, and every later frame is the wait; after
                // Start's value of 100 it skips straight to the wait.
                arrow_sum += 1;
                if (arrow_sum == 1)
                {
                        Instantiate(arrow9, pos9.transform.position, pos9.transform.rotation);
                        Instantiate(arrow9, pos10.transform.position, pos10.transform.rotation);
                        Instantiate(arrow9, pos11.transform.position, pos11.transform.rotation);
                        Instantiate(arrow9, pos12.transform.position, pos12.transform.rotation);
                        Instantiate(arrow9, pos13.transform.position, pos13.transform.rotation);
                        Instantiate(arrow9, pos14.transform.position, pos14.transform.rotation);
                        Instantiate(arrow9, pos15.transform.position, pos15.transform.rotation);
                        Instantiate(arrow9, pos16.transform.position, pos16.transform.rotation);
                }
                else
                {
                    state = 1;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
            else if (num_pattern == 9)
            {
                state = 0;

                // Turns toward the player, but the arrows below take each spawn point's rotation
                // rather than the boss's.
                transform.LookAt(chara.GetComponent<Transform>());
                arrowTime += Time.deltaTime;
                patternTime += Time.deltaTime;

                if (patternTime < patternLimit)
                {
                    if (arrowTime >= arrowWait)
                    {
                        // Eight arrow10 per volley, up to five volleys a second at arrowWait 0.2.
                        Instantiate(arrow10, pos9.transform.position, pos9.transform.rotation);
                        Instantiate(arrow10, pos10.transform.position, pos10.transform.rotation);
                        Instantiate(arrow10, pos11.transform.position, pos11.transform.rotation);
                        Instantiate(arrow10, pos12.transform.position, pos12.transform.rotation);
                        Instantiate(arrow10, pos13.transform.position, pos13.transform.rotation);
                        Instantiate(arrow10, pos14.transform.position, pos14.transform.rotation);
                        Instantiate(arrow10, pos15.transform.position, pos15.transform.rotation);
                        Instantiate(arrow10, pos16.transform.position, pos16.transform.rotation);
                        arrowTime = 0;
                    }
                }
                else
                {
                    state = 1;

                    waitTime += Time.deltaTime;

                    if (waitTime >= waitLimit)
                    {
                        ui_text.TEXT = "Boss Skill Activate!";
                        patternTime = 0;
                        arrow_sum = 0;
                        waitTime = 0;
                        num_pattern = Random.Range(1, 10);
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
        else
        {
            Destroy(CHASER);
        }
    }

    /// <summary>
    /// Maps a pattern number to its fire interval and spin; numbers outside 1 to 9 leave both
    /// values as they were. Only pattern 2 gets a nonzero rotateSpeed, and patterns 6 and 8 never
    /// read arrowWait.
    /// </summary>
    void changeSpeed(int b)
    {
        if (b == 1)
        {
            rotateSpeed = 0;
            arrowWait = 0.01f;
        }
        else if (b == 2)
        {
            rotateSpeed = 2.0f;
            arrowWait = 0.1f;
        }
        else if (b == 3)
        {
            rotateSpeed = 0f;
            arrowWait = 0.07f;
        }
        else if (b == 4)
        {
            rotateSpeed = 0f;
            arrowWait = 0.01f;
        }
        else if (b == 5)
        {
            rotateSpeed = 0f;
            arrowWait = 0.05f;
        }
        else if (b == 6)
        {
            rotateSpeed = 0f;
            arrowWait = 0.2f;
        }
        else if (b == 7)
        {
            rotateSpeed = 0f;
            arrowWait = 0.2f;
        }
        else if (b == 8)
        {
            rotateSpeed = 0f;
            arrowWait = 0f;
        }
        else if (b == 9)
        {
            rotateSpeed = 0f;
            arrowWait = 0.2f;
        }
    }
}
