/*
 * Draws cooldown overlays for eight skills whose in-cooldown flags live in chara_attack. While a
 * flag is true, Update shows that skill's fill image and lowers its fillAmount by 0.01 at a fixed
 * interval for that skill. On a separate timer it counts a label down once per second. When the
 * fill reaches zero, the block restores its counter, timers, label and fill, hides the image and
 * clears the flag, so other code only has to set the flag. Start must run first to hide the images
 * and load the counts.
 */
using UnityEngine;
using UnityEngine.UI;

//스킬 UI
public class ui_skill : MonoBehaviour 
{
	//8개의 스킬에 관련한 UI 코드
	public Image 	s1_cool, 
					s2_cool, 
					s3_cool, 
					s4_cool, 
					s5_cool, 
					s6_cool, 
					s7_cool, 
					s8_cool;

	/// <summary>
	/// Countdown labels; an empty text means the skill has not shown its count since its last
	/// reset.
	/// </summary>
	public Text 	s1, 
					s2, 
					s3, 
					s4, 
					s5, 
					s6, 
					s7, 
					s8;

	/// <summary>
	/// Remaining whole seconds per skill. Start and each reset block set the same start values, so
	/// changing a cooldown length means editing both.
	/// </summary>
	private int 	n1, 
					n2, 
					n3, 
					n4, 
					n5, 
					n6, 
					n7, 
					n8;

	//쿨타임, 1초
	private float 	s1_time, 
					s2_time, 
					s3_time, 
					s4_time, 
					s5_time, 
					s6_time, 
					s7_time, 
					s8_time, 
					n1_time, 
					n2_time, 
					n3_time, 
					n4_time, 
					n5_time, 
					n6_time, 
					n7_time, 
					n8_time;

	// Use this for initialization
	void Start () 
	{
		//Circle Slider 제외 스킬에 관련한 Object 표시X
		s1_cool.gameObject.SetActive (false);
		s2_cool.gameObject.SetActive (false);
		s3_cool.gameObject.SetActive (false);
		s4_cool.gameObject.SetActive (false);
		s5_cool.gameObject.SetActive (false);
		s6_cool.gameObject.SetActive (false);
		s7_cool.gameObject.SetActive (false);
		s8_cool.gameObject.SetActive (false);

		//시간 초기화
		s1_time = s2_time = s3_time = s4_time = s5_time = s6_time = s7_time = s8_time = 0;
		// Each skill has two timers: sN_time paces the fill steps and nN_time paces the one-second
		// label ticks.
		n1_time = n2_time = n3_time = n4_time = n5_time = n6_time = n7_time = n8_time = 0;

		//스킬 쿨타임(초)
		n1  = 60;
		// Each start count matches the fill duration of 100 steps of 0.01 at that skill's interval
		// in Update; for example, skill 2 steps every 0.1 s, and 100 × 0.1 = 10.
		n2  = 10;
		n3  = 30;
		n4  =  3;
		n5  = 30;
		n6  = 60;
		n7  = 999;
		n8  = 500;
	}
	
	// Update is called once per frame
	void Update () 
	{
		#region Skill UI - Skill 1
		// Once chara_attack raises the flag, only this block lowers it, so the skill stays cooling
		// until the fill drains.
		if (chara_attack.skill1_cool) {
			// Shows the start count at once when the label is empty. A label that starts with text
			// in the scene keeps that text until the first tick.
			if (s1.text == string.Empty) {
				s1.text = n1.ToString();
			}
			s1_cool.gameObject.SetActive (true);
			
			s1_time += Time.deltaTime;
			n1_time += Time.deltaTime;
			// Ticks once per elapsed second; the check keeps the label from showing a negative
			// number if the fill ends later than the counter.
			if (n1_time > 1.0f) {
				n1--;
				if (n1 >= 0) {
					s1.text = n1.ToString ();
				}
				// Resetting to 0 drops the extra time past one second, so each tick takes slightly
				// more than a second.
				n1_time = 0;
			}
			//초당 꾸준한 회복
			if (s1_cool.fillAmount > 0.0f && s1_time > 0.6f) {
				// There is at most one 0.01 step per frame, so 100 steps spaced 0.6 s apart take
				// at least 60 s, matching n1.
				s1_cool.fillAmount -= 0.01f;
				s1_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s1_cool.fillAmount <= 0) {
				// The fill, not the counter, ends the cooldown, so the label can sit at 0 until
				// the last step lands.
				n1 = 60;
				n1_time = 0;
				s1_time = 0;
				s1.text = string.Empty;
				// Refilling here makes the next cooldown start full. Start never sets fillAmount,
				// so the first cooldown starts from the image's fill in the scene.
				s1_cool.fillAmount = 1.0f;
				s1_cool.gameObject.SetActive (false);
				// Cleared last, so chara_attack can trigger the skill again and this block is
				// skipped from the next frame.
				chara_attack.skill1_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 2
		if (chara_attack.skill2_cool) {
			if (s2.text == string.Empty) {
				s2.text = n2.ToString();
			}
			s2_cool.gameObject.SetActive (true);
			
			s2_time += Time.deltaTime;
			n2_time += Time.deltaTime;
			if (n2_time > 1.0f) {
				n2--;
				if (n2 >= 0) {
					s2.text = n2.ToString ();
				}
				n2_time = 0;
			}

			//초당 꾸준한 회복
			if (s2_cool.fillAmount > 0.0f && s2_time > 0.1f) {
				// Steps every 0.1 s: 100 steps ≈ 10 s, matching n2.
				s2_cool.fillAmount -= 0.01f;
				s2_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s2_cool.fillAmount <= 0) {
				n2 = 10;
				n2_time = 0;
				s2_time = 0;
				s2.text = string.Empty;
				s2_cool.fillAmount = 1.0f;
				s2_cool.gameObject.SetActive (false);
				chara_attack.skill2_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 3
		if (chara_attack.skill3_cool) {
			if (s3.text == string.Empty) {
				s3.text = n3.ToString();
			}
			s3_cool.gameObject.SetActive (true);
			
			s3_time += Time.deltaTime;
			n3_time += Time.deltaTime;
			if (n3_time > 1.0f) {
				n3--;
				if (n3 >= 0) {
					s3.text = n3.ToString ();
				}
				n3_time = 0;
			}

			//초당 꾸준한 회복
			if (s3_cool.fillAmount > 0.0f && s3_time > 0.3f) {
				// 0.3 s × 100 = 30 s, matching n3.
				s3_cool.fillAmount -= 0.01f;
				s3_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s3_cool.fillAmount <= 0) {
				n3 = 30;
				n3_time = 0;
				s3_time = 0;
				s3.text = string.Empty;
				s3_cool.fillAmount = 1.0f;
				s3_cool.gameObject.SetActive (false);
				chara_attack.skill3_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 4
		if (chara_attack.skill4_cool) {
			if (s4.text == string.Empty) {
				s4.text = n4.ToString();
			}
			s4_cool.gameObject.SetActive (true);
			
			s4_time += Time.deltaTime;
			n4_time += Time.deltaTime;
			if (n4_time > 1.0f) {
				n4--;
				if (n4 >= 0) {
					s4.text = n4.ToString ();
				}
				n4_time = 0;
			}
			//초당 꾸준한 회복
			if (s4_cool.fillAmount > 0.0f && s4_time > 0.03f) {
				// With 0.03 s spacing, a step often waits two frames. At 60 fps a frame is about
				// 0.0167 s, so the fill lasts about 3.3 s against the 3 s count.
				s4_cool.fillAmount -= 0.01f;
				s4_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s4_cool.fillAmount <= 0) {
				n4 = 3;
				n4_time = 0;
				s4_time = 0;
				s4.text = string.Empty;
				s4_cool.fillAmount = 1.0f;
				s4_cool.gameObject.SetActive (false);
				chara_attack.skill4_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 5
		if (chara_attack.skill5_cool) {
			if (s5.text == string.Empty) {
				s5.text = n5.ToString();
			}
			s5_cool.gameObject.SetActive (true);
			
			s5_time += Time.deltaTime;
			n5_time += Time.deltaTime;
			if (n5_time > 1.0f) {
				n5--;
				if (n5 >= 0) {
					s5.text = n5.ToString ();
				}
				n5_time = 0;
			}

			// Same 0.3 s pacing as skill 3, so both last about 30 s.
			if (s5_cool.fillAmount > 0.0f && s5_time > 0.3f) {
				s5_cool.fillAmount -= 0.01f;
				s5_time = 0;
			}

			if (s5_cool.fillAmount <= 0) {
				n5 = 30;
				n5_time = 0;
				s5_time = 0;
				s5.text = string.Empty;
				s5_cool.fillAmount = 1.0f;
				s5_cool.gameObject.SetActive (false);
				chara_attack.skill5_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 6
		if (chara_attack.skill6_cool) {
			if (s6.text == string.Empty) {
				s6.text = n6.ToString();
			}
			s6_cool.gameObject.SetActive (true);
			
			s6_time += Time.deltaTime;
			n6_time += Time.deltaTime;
			if (n6_time > 1.0f) {
				n6--;
				if (n6 >= 0) {
					s6.text = n6.ToString ();
				}
				n6_time = 0;
			}

			//초당 꾸준한 회복
			if (s6_cool.fillAmount > 0.0f && s6_time > 0.6f) {
				// 0.6 s spacing, about 60 s in all, like skill 1.
				s6_cool.fillAmount -= 0.01f;
				s6_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s6_cool.fillAmount <= 0) {
				n6 = 60;
				n6_time = 0;
				s6_time = 0;
				s6.text = string.Empty;
				s6_cool.fillAmount = 1.0f;
				s6_cool.gameObject.SetActive (false);
				chara_attack.skill6_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 7
		if (chara_attack.skill7_cool) {
			if (s7.text == string.Empty) {
				s7.text = n7.ToString();
			}
			s7_cool.gameObject.SetActive (true);
			
			s7_time += Time.deltaTime;
			n7_time += Time.deltaTime;
			if (n7_time > 1.0f) {
				n7--;
				if (n7 >= 0) {
					s7.text = n7.ToString ();
				}
				n7_time = 0;
			}
			//초당 꾸준한 회복
			if (s7_cool.fillAmount > 0.0f && s7_time > 9.99f) {
				// Almost 10 s per step: 100 steps ≈ 999 s, matching n7.
				s7_cool.fillAmount -= 0.01f;
				s7_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s7_cool.fillAmount <= 0) {
				n7 = 999;
				n7_time = 0;
				s7_time = 0;
				s7.text = string.Empty;
				s7_cool.fillAmount = 1.0f;
				s7_cool.gameObject.SetActive (false);
				chara_attack.skill7_cool = false;
			}
		}
		#endregion

		#region Skill UI - Skill 8
		if (chara_attack.skill8_cool) {
			if (s8.text == string.Empty) {
				s8.text = n8.ToString();
			}
			s8_cool.gameObject.SetActive (true);
			
			s8_time += Time.deltaTime;
			n8_time += Time.deltaTime;
			if (n8_time > 1.0f) {
				n8--;
				if (n8 >= 0) {
					s8.text = n8.ToString ();
				}
				n8_time = 0;
			}
			//초당 꾸준한 회복
			if (s8_cool.fillAmount > 0.0f && s8_time > 5.0f) {
				// 5 s × 100 = 500 s, matching n8.
				s8_cool.fillAmount -= 0.01f;
				s8_time = 0;
			}
			//쿨타임이 끝나면 초기화
			if (s8_cool.fillAmount <= 0) {
				n8 = 500;
				n8_time = 0;
				s8_time = 0;
				s8.text = string.Empty;
				s8_cool.fillAmount = 1.0f;
				s8_cool.gameObject.SetActive (false);
				chara_attack.skill8_cool = false;
			}
		}
		#endregion
	}
}
