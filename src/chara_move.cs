using UnityEngine;

/// <summary>
/// Movement is frozen while ui_fade reports a world transition.
/// </summary>
public class chara_move : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{
		if (!(ui_fade.downWorld || ui_fade.upWorld))
		{
			if (chara_attack.skill1)
			{
				// During skill 1 the body spins, so movement uses world axes for both inputs
				// rather than turning the hero.
				transform.Translate(Vector3.forward * chara_stat.charaSPEED * Time.smoothDeltaTime * Input.GetAxis("Vertical"), Space.World);
				transform.Translate(Vector3.right * chara_stat.charaSPEED * Time.smoothDeltaTime * Input.GetAxis("Horizontal"), Space.World);
			}
			else
			if (chara_attack.skill3)
			{
				// Skill 3 dashes along the hero's facing without input at three times speed, less
				// merchant_skill2.
				transform.Translate(Vector3.forward * (chara_stat.charaSPEED - ui_merchant.merchant_skill2) * Time.smoothDeltaTime * 3f, Space.Self);
			}
			else
			{
				// Normal mode: Vertical moves along the hero's facing, scaled by skillSPEED, and
				// Horizontal turns the hero.
				transform.Translate(Vector3.forward * chara_stat.charaSPEED * chara_stat.skillSPEED * Time.smoothDeltaTime * Input.GetAxis("Vertical"), Space.Self);
				transform.Rotate(0f, Input.GetAxis("Horizontal") * chara_stat.charaROT * Time.smoothDeltaTime, 0f);
			}

		}
	}

}
