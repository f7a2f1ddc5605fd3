/*
 * Each frame copies the two weapon damage ranges from chara_stat into four labels. For each weapon
 * slot it shows one of three icons, chosen by chara_equip.ohw_num or cb_num.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_equip : MonoBehaviour {

	public Text sd_max, sd_min, cb_max, cb_min;

	public GameObject sd1, sd2, sd3, cb1, cb2, cb3;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		sd_max.GetComponent<Text> ().text = chara_stat.maxOHW.ToString();
		sd_min.GetComponent<Text> ().text = chara_stat.minOHW.ToString();
		cb_max.GetComponent<Text> ().text = chara_stat.maxCB.ToString();
		cb_min.GetComponent<Text> ().text = chara_stat.minCB.ToString();

		// For each case one icon is turned on and the other two are turned off, so only one of the
		// three is active.
		switch (chara_equip.ohw_num) {
		case 1:
			sd1.SetActive (true);
			sd2.SetActive (false);
			sd3.SetActive (false);
			break;
		case 2:
			sd1.SetActive (false);
			sd2.SetActive (true);
			sd3.SetActive (false);
			break;
		case 3:
			sd1.SetActive (false);
			sd2.SetActive (false);
			sd3.SetActive (true);
			break;
		// Any number other than 1 to 3 leaves the icons as the last matching frame set them; for
		// example, 0 at start keeps the active states set in the scene.
		default:
			break;
		}

		switch (chara_equip.cb_num) {
		case 1:
			cb1.SetActive (true);
			cb2.SetActive (false);
			cb3.SetActive (false);
			break;
		case 2:
			cb1.SetActive (false);
			cb2.SetActive (true);
			cb3.SetActive (false);
			break;
		case 3:
			cb1.SetActive (false);
			cb2.SetActive (false);
			cb3.SetActive (true);
			break;
		default:
			break;
		}
	}
}
