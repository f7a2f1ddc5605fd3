/*
 * Holds the chosen one-handed weapon and crossbow numbers, plus six fixed min/max damage pairs, as
 * statics. Each frame it shows only the model that matches each number. A value outside 1 to 3
 * matches no case, so the models keep their current active state.
 */
using UnityEngine;

public class chara_equip : MonoBehaviour
{
	public GameObject ohw_1;
	public GameObject ohw_2;
	public GameObject ohw_3;
	public GameObject cb_1;
	public GameObject cb_2;
	public GameObject cb_3;
	public static int ohw_num;
	public static int cb_num;
	public static int ohw_1_min;
	public static int ohw_1_max;
	public static int ohw_2_min;
	public static int ohw_2_max;
	public static int ohw_3_min;
	public static int ohw_3_max;
	public static int cb_1_min;
	public static int cb_1_max;
	public static int cb_2_min;
	public static int cb_2_max;
	public static int cb_3_min;
	public static int cb_3_max;
	void Start()
	{
		// Both slots start at model 1. Each min/max pair below sums to 6 but with a different
		// spread: 3–3, 2–4 or 1–5.
		ohw_num = cb_num = 1;

		ohw_1_min = 3;
		ohw_1_max = 3;

		ohw_2_min = 2;
		ohw_2_max = 4;

		ohw_3_min = 1;
		ohw_3_max = 5;

		cb_1_min = 2;
		cb_1_max = 4;

		cb_2_min = 3;
		cb_2_max = 3;

		cb_3_min = 1;
		cb_3_max = 5;
	}

	void Update()
	{

		switch (ohw_num)
		{
			case 1:
				ohw_1.SetActive(true);
				ohw_2.SetActive(false);
				ohw_3.SetActive(false);
				break;
			case 2:
				ohw_1.SetActive(false);
				ohw_2.SetActive(true);
				ohw_3.SetActive(false);
				break;
			case 3:
				ohw_1.SetActive(false);
				ohw_2.SetActive(false);
				ohw_3.SetActive(true);
				break;

		}

		switch (cb_num)
		{
			case 1:
				cb_1.SetActive(true);
				cb_2.SetActive(false);
				cb_3.SetActive(false);
				break;
			case 2:
				cb_1.SetActive(false);
				cb_2.SetActive(true);
				cb_3.SetActive(false);
				break;
			case 3:
				cb_1.SetActive(false);
				cb_2.SetActive(false);
				cb_3.SetActive(true);
				break;

		}
	}
}
