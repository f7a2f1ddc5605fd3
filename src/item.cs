/*
 * A pickup that rolls one of seven rewards when the player enters it: three melee weapons, three
 * crossbows or a potion. A weapon overwrites the matching damage range in chara_stat and the
 * equipment number in chara_equip, and the text shows old and new values. The pickup is then
 * destroyed and pt is added to charaPOINT.
 */
using UnityEngine;
using UnityEngine.UI;

public class item : MonoBehaviour {

	public int pt;
	int minDMG;
	int maxDMG;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col){
		if(col.tag == "Player"){
			// The integer Random.Range excludes its upper bound, so cases 1 to 7 each have a
			// one-in-seven chance.
			switch(Random.Range(1,8)){
				case 1: //sword
					minDMG = chara_stat.charaSTR+4;
					maxDMG = chara_stat.charaSTR+4;
					// The text is built before chara_stat is overwritten, so it reads old->new.
					ui_text.TEXT = "Get a Sword!\n(minDMG : "+chara_stat.minOHW.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxOHW.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.ohw_num = 1;
					chara_stat.minOHW = minDMG;
					chara_stat.maxOHW = maxDMG;
				break;
				case 2: //axe
					// Bounds are exclusive. With STR 10, min is 12 or 13 and max is 15 or 16.
					minDMG = Random.Range(chara_stat.charaSTR+2,chara_stat.charaSTR+4);
					maxDMG = Random.Range(chara_stat.charaSTR+5,chara_stat.charaSTR+7);
					ui_text.TEXT = "Get a Axe!\n(minDMG : "+chara_stat.minOHW.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxOHW.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.ohw_num = 2;
					chara_stat.minOHW = minDMG;
					chara_stat.maxOHW = maxDMG;
				break;
				case 3: //Dagger
					// With STR 10, min is 10 to 12 and max is 16 to 18.
					minDMG = Random.Range(chara_stat.charaSTR,chara_stat.charaSTR+3);
					maxDMG = Random.Range(chara_stat.charaSTR+6,chara_stat.charaSTR+9);
					ui_text.TEXT = "Get a Dagger!\n(minDMG : "+chara_stat.minOHW.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxOHW.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.ohw_num = 3;
					chara_stat.minOHW = minDMG;
					chara_stat.maxOHW = maxDMG;
				break;
				case 4: //Crossbow
					minDMG = chara_stat.charaDEX+4;
					maxDMG = chara_stat.charaDEX+4;
					ui_text.TEXT = "Get a Crossbow!\n(minDMG : "+chara_stat.minCB.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxCB.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.cb_num = 1;
					chara_stat.minCB = minDMG;
					chara_stat.maxCB = maxDMG;
				break;
				case 5: //HeavyCB
					minDMG = Random.Range(chara_stat.charaDEX+2,chara_stat.charaDEX+4);
					maxDMG = Random.Range(chara_stat.charaDEX+5,chara_stat.charaDEX+7);
					ui_text.TEXT = "Get a Stonebow!\n(minDMG : "+chara_stat.minCB.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxCB.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.cb_num = 2;
					chara_stat.minCB = minDMG;
					chara_stat.maxCB = maxDMG;
				break;
				case 6: //HandCB
					minDMG = Random.Range(chara_stat.charaDEX,chara_stat.charaDEX+3);
					maxDMG = Random.Range(chara_stat.charaDEX+6,chara_stat.charaDEX+9);
					ui_text.TEXT = "Get a Hand Crossbow!\n(minDMG : "+chara_stat.minCB.ToString()+"->"+minDMG.ToString()+", maxDMG : "+chara_stat.maxCB.ToString()+"->"+maxDMG.ToString()+")";
					chara_equip.cb_num = 3;
					chara_stat.minCB = minDMG;
					chara_stat.maxCB = maxDMG;
				break;
				case 7: //Potion
					// The potion adds 10 HP while at least 10 below max, otherwise it tops up to
					// max. With max 100 and current 95, the result is 100. A value already above
					// max is left unchanged.
					if (chara_stat.charaCurHP <= chara_stat.charaMaxHP-10){
						chara_stat.charaCurHP += 10;
					}else if (chara_stat.charaCurHP <= chara_stat.charaMaxHP){
						chara_stat.charaCurHP = chara_stat.charaMaxHP;
					}
					if (chara_stat.charaCurMP <= chara_stat.charaMaxMP-5){
						chara_stat.charaCurMP += 5;
					}else if (chara_stat.charaCurMP <= chara_stat.charaMaxMP){
						chara_stat.charaCurMP = chara_stat.charaMaxMP;
					}
					ui_text.TEXT = "Restore 10 HP & 5 MP!";
				break;
			}
			// Destroy takes effect after the current frame, so the points below are still added.
			Destroy(this.gameObject);
			chara_stat.charaPOINT += pt;		
		}	
	}
}
