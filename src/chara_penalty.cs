/*
 * While ui_init.enter is set, runs three independent timers. Every hunger seconds HP drops by 1,
 * every restore seconds MP rises by 1 if below max, and every point seconds charaPOINT falls by 1
 * if above zero.
 */
using UnityEngine;

public class chara_penalty : MonoBehaviour
{
	public float hunger;
	public float restore;
	public float point;
	private float hungerTime, restoreTime, pointTime;
	void Start()
	{
		hungerTime = restoreTime = pointTime = 0f;
	}

	void Update()
	{
		if (ui_init.enter)
		{
			hungerTime += Time.deltaTime;
			restoreTime += Time.deltaTime;
			pointTime += Time.deltaTime;
			if (hungerTime > hunger)
			{
				chara_stat.charaCurHP -= 1;
				hungerTime = 0f;
			}
			if (restoreTime > restore)
			{
				if (chara_stat.charaCurMP < chara_stat.charaMaxMP)
				{
					chara_stat.charaCurMP += 1;
				}
				restoreTime = 0f;
			}
			if (pointTime > point)
			{
				if (chara_stat.charaPOINT > 0)
				{
					chara_stat.charaPOINT -= 1;
				}
				pointTime = 0f;
			}
		}
	}
}
