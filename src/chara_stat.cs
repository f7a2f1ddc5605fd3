/*
 * Holds the hero's stats as statics shared with other scripts and sets their starting values once
 * in Start. Each frame, Update turns excess EXP into a level and prompts for a stat choice while
 * points remain. It rebuilds the damage ranges, max HP and MP, crit, speed and turn rate from
 * level, stats and merchant bonuses, and sets ui_fade.dead once HP reaches zero.
 */
using UnityEngine;

public class chara_stat : MonoBehaviour
{
	// 캐릭터 스탯
	public static int charaLV;
	public static int charaCurHP;
	public static int charaCurMP;
	public static int charaCurEXP;
	public static int charaMaxHP;
	public static int charaMaxMP;
	public static int charaMaxEXP;

	public static int charaSTR;
	public static int charaDEX;
	public static int charaVIT;
	public static int charaMEN;

	public static int charaSPEED;
	public static int charaROT;

	public static float charaCRIT;

	public static int charaPOINT;

	public static int minDMG_OHW;
	public static int maxDMG_OHW;
	public static int minDMG_CB;
	public static int maxDMG_CB;

	public static int minOHW;
	public static int maxOHW;
	public static int minCB;
	public static int maxCB;
	public static int skillSPEED;

	/// <summary>
	/// Unspent level-up points; only this script adds or spends them.
	/// </summary>
	private int statpoint;


	void Start()
	{
		// 다른 씬으로 넘어가도 오브젝트가 파괴되지 않음
		DontDestroyOnLoad(this);

		charaLV = 1;
		charaCurHP = 100;
		charaCurMP = 50;
		charaCurEXP = 0;
		charaMaxEXP = 30;

		charaSTR = charaDEX = 0;
		charaVIT = charaMEN = 0;
		charaPOINT = 0;

		maxCB = 4;
        minCB = 4;
        maxOHW = 4;
        minOHW = 4;

        statpoint = 0;
		skillSPEED = 1;
	}

	void Update()
	{
		//LEVEL UP
		if (charaCurEXP >= charaMaxEXP)
		{
			// At most one level is gained per frame, and leftover EXP carries over. Example: at
			// level 1 with 35 of 30 EXP, the level becomes 2, EXP becomes 5 and the next
			// requirement becomes 30 + 2·2 = 34.
			charaLV++;
			charaCurHP += 10;
			charaCurEXP -= charaMaxEXP;
			charaMaxEXP += charaLV * charaLV;
			statpoint++;
		}

		//STAT UP
		if (statpoint > 0)
		{
			// The prompt is rewritten every frame while points remain, so a confirmation message
			// below lasts only one frame unless it spent the last point.
			ui_text.TEXT = "Level Up!(Restore 10 HP)\nSelect Stat(1:str/2:dex/3:vit/4:men)";

			if (Input.GetButtonDown("SelectSTR"))
			{
				charaSTR += 1;
				statpoint -= 1;
				ui_text.TEXT = "Stat Up! (STR+1)";
			}
			else
					if (Input.GetButtonDown("SelectDEX"))
			{
				charaDEX += 1;
				statpoint -= 1;
				ui_text.TEXT = "Stat Up! (DEX+1)";
			}
			else
					if (Input.GetButtonDown("SelectVIT"))
			{
				charaVIT += 1;
				charaCurHP += 10;
				statpoint -= 1;
				ui_text.TEXT = "Stat Up! (VIT+1, Restore 10 HP)";
			}
			else
					if (Input.GetButtonDown("SelectMEN"))
			{
				charaMEN += 1;
				charaCurMP += 5;
				statpoint -= 1;
				ui_text.TEXT = "Stat Up! (MEN+1, Restore 5 MP)";
			}
		}

		minDMG_OHW = charaSTR + minOHW;
		maxDMG_OHW = charaSTR + maxOHW;
		minDMG_CB = charaDEX + minCB;
		maxDMG_CB = charaDEX + maxCB;

		// Example: level 3 with VIT 2 gives 100 + (3 + 2 − 1)·10 = 140 max HP, and level 3 with
		// MEN 0 gives 50 + 2·5 = 60 max MP.
		charaMaxHP = 100 + ((charaLV + charaVIT - 1) * 10);
		charaMaxMP = 50 + ((charaLV + charaMEN - 1) * 5);

		charaCRIT = 10 + charaDEX * 3 + ui_merchant.merchant_crit;
		// charaDEX/3 is integer division, so speed gains 1 for every full 3 DEX.
		charaSPEED = 20 + charaDEX/3 + ui_merchant.merchant_speed;
		charaROT = 150 + charaDEX + ui_merchant.merchant_speed;

		if (charaCurHP <= 0)
		{
			ui_fade.dead = true;
		}
		if(ui_point.destroy)
        {
			Destroy(gameObject);
        }
	}
}
