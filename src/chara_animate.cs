/*
 * Sets the Animator's walkChk when Vertical is pressed and clears it on release, but ignores both
 * while skill 1 or skill 3 runs.
 */
using UnityEngine;

public class chara_animate : MonoBehaviour
{
	GameObject skill;
	void Start()
	{

	}

	void Update()
	{
		if (!(chara_attack.skill1 || chara_attack.skill3))
		{
			if (Input.GetButtonDown("Vertical"))
			{
				GetComponent<Animator>().SetBool("walkChk", true);
			}
			else
				if (Input.GetButtonUp("Vertical"))
			{
				GetComponent<Animator>().SetBool("walkChk", false);
			}
		}
	}
}
