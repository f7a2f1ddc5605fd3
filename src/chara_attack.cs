/*
 * Drives the hero's melee, crossbow and eight skills each frame once ui_init.enter is set. Skills
 * 1, 3, 4 and 6 run as exclusive phases: while one is active, Update only advances it and reads no
 * input, then clears it and raises its cooldown flag. Otherwise input is read for attack, shooting
 * and every skill. Skills 2, 5, 7 and 8 stay in their blocks through their own flags in later
 * frames and are driven by timers. The public static flags are shared state, read for example by
 * chara_animate and chara_move.
 */
using UnityEngine;

public class chara_attack : MonoBehaviour
{
	public GameObject crossbow;
	public GameObject arrow;
	public GameObject multi_arrow;
	public GameObject sentry_skill;
	public GameObject elemental_arrow;

	public GameObject skill1_eff;
	public GameObject skill2_eff;
	public GameObject skill3_eff;
	public GameObject skill7_eff;
	public GameObject skill8_eff;

	/// <summary>
	/// Shooting timer and interval in seconds. arrowWait is 2/6 s, so a held Shoot fires three
	/// arrows a second.
	/// </summary>
	private float arrowTime;
	private float arrowWait;

	public static bool attack;
	public static bool shoot;
	public static bool jump;
	public static bool finish;

	public static bool skill1;
	public static bool skill1_cool;
	public static bool skill2;
	public static bool skill2_cool;
	public static bool skill3;
	public static bool skill3_cool;
	public static bool skill4;
	public static bool skill4_cool;
	public static bool skill5;
	public static bool skill5_cool;
	public static bool skill6;
	public static bool skill6_cool;
	public static bool skill7;
	public static bool skill7_cool;
	public static bool skill8;
	public static bool skill8_cool;

	/// <summary>
	/// Per-skill timers in seconds. Zero means idle, so the first frame of a timed skill adds
	/// deltaTime to move the timer off zero.
	/// </summary>
	private float turnTime;
	private float buffTime;
	private float sentryTime;
	private float multiTime;
	private float elementalTime;
	private float HPTime;
	private float MPTime;
	/// <summary>
	/// Sentry spawned by skill 5, kept so it can be destroyed when that skill's timer ends.
	/// </summary>
	private GameObject sentry_summon;

	/// <summary>
	/// MP costs for skills 1 to 6; skills 7 and 8 take none.
	/// </summary>
	public int mp1;
	public int mp2;
	public int mp3;
	public int mp4;
	public int mp5;
	public int mp6;
	void Start()
	{
		// arrowTime starts at 1/6 s, and the same value is restored when Shoot is released, which
		// shortens the wait before the first arrow.
		arrowTime = 1f / 6f;
		arrowWait = 2f / 6f;

		finish = jump = shoot = attack = false;

		skill1_eff.SetActive(false);
		skill2_eff.SetActive(false);
		skill3_eff.SetActive(false);
		skill7_eff.SetActive(false);
		skill8_eff.SetActive(false);

		skill1 = skill1_cool = false;
		skill2 = skill2_cool = false;
		skill3 = skill3_cool = false;
		skill4 = skill4_cool = false;
		skill5 = skill5_cool = false;
		skill6 = skill6_cool = false;
		skill7 = skill7_cool = false;
		skill8 = skill8_cool = false;

		turnTime = buffTime = sentryTime = multiTime = elementalTime = HPTime = MPTime = 0f;
	}

	void Update()
	{
		if (ui_init.enter)
		{
			// The checks below form a chain, so if several of these flags were set, only the first
			// one listed advances in a frame.
			if (skill1 || skill3 || skill4 || skill6) //skill effect
			{
				
				if (skill1)
				{
					// Skill 1 spins the hero and its effect by fixed angles each frame for 4 +
					// merchant_skill1/2 seconds of accumulated time.
					if (turnTime <= (4 + ui_merchant.merchant_skill1/2))
					{
						skill1_eff.transform.Rotate(Vector3.up * -20f);
						transform.Rotate(Vector3.up * 30f);
						turnTime += Time.deltaTime;
					}
					else
					{
						// Copies the rotation of the object named Chara onto this one to undo the
						// spin, then ends the skill and blocks it with its cooldown flag.
						transform.rotation = GameObject.Find("Chara").transform.rotation;
						GetComponent<Animator>().SetBool("skillChk_1", false);
						skill1_eff.SetActive(false);
						turnTime = 0f;
						skill1 = false;
						skill1_cool = true;
					}
				}
				else
						if (skill3)
				{
					// Skill 3 lasts about one second, during which chara_move dashes the hero
					// along its facing.
					if (turnTime <= 1)
					{
						skill3_eff.transform.Rotate(Vector3.up * 22f);
						transform.Rotate(Vector3.up * 22f);
						turnTime += Time.deltaTime;
					}
					else
					{
						transform.rotation = GameObject.Find("Chara").transform.rotation;
						GetComponent<Animator>().SetBool("skillChk_1", false);
						skill3_eff.SetActive(false);
						turnTime = 0f;
						skill3 = false;
						skill3_cool = true;
					}
				}
				else
				if (skill4)
				{
					// Skill 4 waits arrowWait (2/6 s), then fires three arrows in one frame. They
					// sit 4 units below the crossbow, offset by -0.5, 0 and +0.5 in world x and
					// -2, 0 and +2 in world z, and each is removed after 1 s.
					multiTime += Time.deltaTime;
					if (multiTime >= arrowWait)
					{
						GameObject bullet = Instantiate(multi_arrow, new Vector3(crossbow.transform.position.x-0.5f, crossbow.transform.position.y - 4f, crossbow.transform.position.z-2f), transform.rotation);
						GameObject bullet2 = Instantiate(multi_arrow, new Vector3(crossbow.transform.position.x, crossbow.transform.position.y - 4f, crossbow.transform.position.z), transform.rotation);
						GameObject bullet3 = Instantiate(multi_arrow, new Vector3(crossbow.transform.position.x + 0.5f, crossbow.transform.position.y - 4f, crossbow.transform.position.z+2f), transform.rotation);
						multiTime = 0f;
						GetComponent<Animator>().SetBool("shootChk", false);
						skill4 = false;
						skill4_cool = true;
						Destroy(bullet, 1f);
						Destroy(bullet2, 1f);
						Destroy(bullet3, 1f);
					}
				}
				else
				if (skill6)
				{
					elementalTime += Time.deltaTime;
					// Skill 6 waits arrowWait + 0.2, about 0.53 s, then spawns one elemental arrow
					// at the crossbow itself, kept for 10 s.
					if (elementalTime > arrowWait + 0.2f) //while cast
					{
						GameObject bullet = Instantiate(elemental_arrow, new Vector3(crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z), transform.rotation);
						elementalTime = 0f;
						GetComponent<Animator>().SetBool("shootChk", false);
						skill6 = false;
						skill6_cool = true;
						Destroy(bullet, 10f);
					}
				}
			}
			else
			{

				// Attack and Shoot stay set until their button is released. While Attack is held,
				// the check below blocks shooting.
				if (Input.GetButtonDown("Attack"))
				{
					GetComponent<Animator>().SetBool("attackChk", true);
					attack = true;
				}
				else
					if (Input.GetButtonUp("Attack"))
				{
					GetComponent<Animator>().SetBool("attackChk", false);
					attack = false;
				}

				if (Input.GetButtonDown("Shoot"))
				{
					GetComponent<Animator>().SetBool("shootChk", true);
					shoot = true;
				}
				else
						if (Input.GetButtonUp("Shoot"))
				{
					GetComponent<Animator>().SetBool("shootChk", false);
					shoot = false;
					arrowTime = 1f / 6f;
				}

				// Example: after pressing Shoot, arrowTime runs from 1/6 s up to 2/6 s, so the
				// first arrow leaves after 1/6 s. The timer then resets to 0, so the next arrows
				// follow every 2/6 s.
				if (shoot && !attack)
				{
					arrowTime += Time.deltaTime;
					if (arrowTime >= arrowWait)
					{
						GameObject bullet = Instantiate(arrow, new Vector3(crossbow.transform.position.x, crossbow.transform.position.y - 4f, crossbow.transform.position.z), transform.rotation);
						arrowTime = 0f;
						Destroy(bullet, 1f);
					}
				}

				//skill1 sword
				if (Input.GetButtonDown("Skill1") && !skill1_cool)
				{
					// Each paid skill checks MP before charging. On a shortfall it only sets the
					// status text, and neither the skill nor its cooldown starts, so the button
					// can be pressed again.
					if(chara_stat.charaCurMP >= mp1)
                    {
						chara_stat.charaCurMP -= mp1;
						skill1_eff.SetActive(true);
						GetComponent<Animator>().SetBool("skillChk_1", true);
						skill1 = true;
					}
					else
                    {
						ui_text.TEXT = "Not Enough MP!";
                    }
				}
				//skill sprint
				if ((Input.GetButtonDown("Skill2") && !skill2_cool) || skill2)
				{
					if (buffTime == 0f)
					{
						if (chara_stat.charaCurMP >= mp2)
						{
							chara_stat.charaCurMP -= mp2;
							chara_stat.skillSPEED = 2;
							skill2_eff.SetActive(true);
							buffTime += Time.deltaTime;
							skill2 = true;
						}
						else
						{
							ui_text.TEXT = "Not Enough MP!";
						}

					}
					else
						if (buffTime <= 5f)
					{
						buffTime += Time.deltaTime;
						skill2_eff.transform.Rotate(Vector3.up * 10f);
					}
					else
					{
						chara_stat.skillSPEED = 1;
						skill2_eff.SetActive(false);
						buffTime = 0f;
						skill2 = false;
						skill2_cool = true;
					}
				}

				if (Input.GetButtonDown("Skill3") && !skill3_cool)
				{
					if (chara_stat.charaCurMP >= mp3)
					{
						chara_stat.charaCurMP -= mp3;
						skill3_eff.SetActive(true);
						GetComponent<Animator>().SetBool("skillChk_1", true);
						skill3 = true;
					}
					else
					{
						ui_text.TEXT = "Not Enough MP!";
					}

				}

				if (Input.GetButtonDown("Skill4") && !skill4_cool)
				{
					if (chara_stat.charaCurMP >= mp4)
					{
						chara_stat.charaCurMP -= mp4;
						GetComponent<Animator>().SetBool("shootChk", true);
						skill4 = true;
					}
					else
					{
						ui_text.TEXT = "Not Enough MP!";
					}

				}
				// Skill 5 spawns a sentry at the hero's position and keeps it for 10 +
				// merchant_skill3 seconds. Then it destroys the sentry and sets the cooldown.
				if ((Input.GetButtonDown("Skill5") && !skill5_cool) || skill5)
				{
					if (sentryTime == 0f)
					{
						if (chara_stat.charaCurMP >= mp5)
						{
							chara_stat.charaCurMP -= mp5;
							sentry_summon = Instantiate(sentry_skill, transform.position, transform.rotation);
							sentryTime += Time.deltaTime;
							skill5 = true;
						}
						else
						{
							ui_text.TEXT = "Not Enough MP!";
						}

					}
					else
						if (sentryTime <= 10f + ui_merchant.merchant_skill3)
					{
						sentryTime += Time.deltaTime;
					}
					else
					{
						Destroy(sentry_summon.gameObject);
						sentryTime = 0f;
						skill5 = false;
						skill5_cool = true;
					}

				}

				if (Input.GetButtonDown("Skill6") && !skill6_cool)
				{
					if (chara_stat.charaCurMP >= mp6)
					{
						chara_stat.charaCurMP -= mp6;
						GetComponent<Animator>().SetBool("shootChk", true);
						skill6 = true;
					}
					else
					{
						ui_text.TEXT = "Not Enough MP!";
					}
				}

				// Skill 7 acts only when HP is below max. It refills HP at once and sets its
				// cooldown immediately. At full HP the press does nothing and the cooldown stays
				// clear. The following 2 s only spin the effect.
				if ((Input.GetButtonDown("Skill7") && !skill7_cool) || skill7)
				{
					if (HPTime == 0f)
					{
						if (chara_stat.charaCurHP < chara_stat.charaMaxHP)
						{
							chara_stat.charaCurHP = chara_stat.charaMaxHP;
							HPTime += Time.deltaTime;
							skill7 = true;
							skill7_cool = true;
							skill7_eff.SetActive(true);
						}

					}
					else
						if (HPTime <= 2f)
					{
						HPTime += Time.deltaTime;
						skill7_eff.transform.Rotate(Vector3.up * 10f);
					}
					else
					{
						skill7_eff.SetActive(false);
						HPTime = 0f;
						skill7 = false;
					}

				}
				// Skill 8 follows the same pattern as skill 7, but for MP.
				if ((Input.GetButtonDown("Skill8") && !skill8_cool) || skill8)
				{
					if (MPTime == 0f)
					{
						if (chara_stat.charaCurMP < chara_stat.charaMaxMP)
						{
							chara_stat.charaCurMP = chara_stat.charaMaxMP;
							MPTime += Time.deltaTime;
							skill8 = true;
							skill8_cool = true;
							skill8_eff.SetActive(true);
						}

					}
					else
						if (MPTime <= 2f)
					{
						MPTime += Time.deltaTime;
						skill8_eff.transform.Rotate(Vector3.up * 10f);
					}
					else
					{
						skill8_eff.SetActive(false);
						MPTime = 0f;
						skill8 = false;
					}

				}
			}
		}
	}
}
