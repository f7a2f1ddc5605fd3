using UnityEngine;

/// <summary>
/// Periodic drains while in a dungeon: lose 1 HP every hunger seconds, regain 1 MP every restore
/// seconds up to max, and lose 1 point every point seconds down to 0.
/// </summary>
public class chara_penalty : MonoBehaviour
{
	public float hunger;
	public float restore;
	public float point;
	private float tmp, tmp2, tmp3;
	void Start()
	{
		tmp = tmp2 = tmp3 = 0f;
	}

	void Update()
	{
		if (ui_init.enter)
		{
			tmp += Time.deltaTime;
			tmp2 += Time.deltaTime;
			tmp3 += Time.deltaTime;
			if (tmp > hunger)
			{
				// Hunger HP loss has no lower bound here; at 0 or below chara_stat marks death.
				chara_stat.charaCurHP -= 1;
				tmp = 0f;
			}
			if (tmp2 > restore)
			{
				if (chara_stat.charaCurMP < chara_stat.charaMaxMP)
				{
					chara_stat.charaCurMP += 1;
				}
				tmp2 = 0f;
			}
			if (tmp3 > point)
			{
				if (chara_stat.charaPOINT > 0)
				{
					chara_stat.charaPOINT -= 1;
				}
				tmp3 = 0f;
			}
		}
	}
}
