/*
 * Copies the static character stats from chara_stat into text labels and gauge sliders every
 * frame. The display follows whatever other code writes to those fields, and no value is kept
 * between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_chara : MonoBehaviour {
	//경험치
	public Text level, 
			curhp, curmp, curexp, 
			maxhp, maxmp, maxexp, 
			str, dex, vit, men;

	//게이지바
	public Slider hpbar, mpbar, expbar;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		//각 경험치 표시
		level.GetComponent<Text>().text = chara_stat.charaLV.ToString();
		curhp.GetComponent<Text>().text = chara_stat.charaCurHP.ToString();
		curmp.GetComponent<Text>().text = chara_stat.charaCurMP.ToString();
		curexp.GetComponent<Text>().text = chara_stat.charaCurEXP.ToString();
		maxhp.GetComponent<Text>().text = chara_stat.charaMaxHP.ToString();
		maxmp.GetComponent<Text>().text = chara_stat.charaMaxMP.ToString();
		maxexp.GetComponent<Text>().text = chara_stat.charaMaxEXP.ToString();
		str.GetComponent<Text> ().text = chara_stat.charaSTR.ToString ();
		dex.GetComponent<Text> ().text = chara_stat.charaDEX.ToString ();
		vit.GetComponent<Text> ().text = chara_stat.charaVIT.ToString ();
		men.GetComponent<Text> ().text = chara_stat.charaMEN.ToString ();

		//게이지바
		hpbar.value = (float)chara_stat.charaCurHP / chara_stat.charaMaxHP;
		// Casting the numerator forces float division, so for example 30 current and 60 max gives
		// a slider value of 0.5. A zero maximum makes the value infinite or NaN.
		mpbar.value = (float)chara_stat.charaCurMP / chara_stat.charaMaxMP;
		expbar.value = (float)chara_stat.charaCurEXP / chara_stat.charaMaxEXP;
	}
}
