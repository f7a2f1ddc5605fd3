/*
 * Sets up a boss floor with the same greeting and entry heal as regular floors. It places the
 * character from chara_pos, hides the scene's door objects, toggles the merchant and on entry
 * spawns a boss and fills sixteen slots. Update reveals the doors once the static death flag is
 * set, or whenever enter is false or final is true, then clears death.
 */
using UnityEngine;

public class spawn_Boss : MonoBehaviour {
	GameObject chara;
	/// <summary>
	/// chara_pos has no initializer here; spawn_Pos.set_position fills it before Start reads it.
	/// </summary>
	public static float[,] chara_pos;
	public static float[,] montem_pos = {{24.5f,12.25f},{24.5f,-12.25f},{-24.5f,12.25f},{-24.5f,-12.25f},{12.25f,24.5f},{-12.25f,24.5f},{12.25f,-24.5f},{-12.25f,-24.5f},
		{-12.25f,0},{0,12.25f},{12.25f,0},{0,-12.25f},{8.2f,8.2f},{-8.2f,8.2f},{-8.2f,-8.2f},{8.2f,-8.2f}};
	public static float[,] boss_pos = {{8.2f,8.2f},{-8.2f,8.2f},{-8.2f,-8.2f},{8.2f,-8.2f}};
	public GameObject door;
	public GameObject door_down;
	public GameObject door_up;
	public GameObject merchant;
	public GameObject monster1;
	public GameObject monster2;
	public GameObject item;
	public GameObject boss;
	public GameObject banshee;
	public static bool death;
	GameObject d, dd, du;

	// Use this for initialization
	void Start () {
		chara = GameObject.Find("Chara");
		chara.transform.eulerAngles = new Vector3(0,0,1.0f);
		if(ui_text.final){
			ui_text.TEXT = "Hurry up!";
		}else if(ui_text.enter){
			ui_text.TEXT = "Boss Stage!\n(Restore HP, MP)";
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
		}else{
			ui_text.TEXT = "But nobody came...";
		}
		GetComponent<spawn_Pos>().set_position();
		
		int i = Random.Range(0,4);
		// j is 0 or 1, so the merchant object is shown on half of entries. It is toggled, not
		// instantiated.
		int j = Random.Range(0,2);
		// k is 0 or 1, so only the first two boss_pos rows are used.
		int k = Random.Range(0,2);
		
		//Setting deactivated objects
		chara.transform.position = new Vector3(chara_pos[i,0], 0, chara_pos[i,1]);
		// The doors start hidden and stay so until the condition in Update holds.
		door.SetActive (false);
		door_down.SetActive (false);
		door_up.SetActive (false);
    if(j == 1 && ui_text.enter){
      merchant.SetActive (true);
    } else {
    	merchant.SetActive (false);
    }
		if(ui_text.enter)
		Instantiate(boss, new Vector3(boss_pos[k,0], 0, boss_pos[k,1]), transform.rotation);
		for(int l=0;l<montem_pos.GetLength(0);l++){
			if(ui_text.final)
				Instantiate(banshee, new Vector3(montem_pos[l,0], 0, montem_pos[l,1]), transform.rotation);
			else if(ui_text.enter){
				// With the upper bound 3, every slot is filled, unlike regular floors.
				int t = Random.Range(0,3);
				if(t==0){	
					Instantiate(monster1, new Vector3(montem_pos[l,0], 0, montem_pos[l,1]), transform.rotation);
				}else if(t==1){
					Instantiate(monster2, new Vector3(montem_pos[l,0], 0, montem_pos[l,1]), transform.rotation);
				}else if(t==2){
					Instantiate(item, new Vector3(montem_pos[l,0], 0, montem_pos[l,1]), transform.rotation);
				}	
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Because !enter or final also qualifies, revisits and final runs show the doors on the
		// first frame.
		if(death||!ui_text.enter||ui_text.final){
			door.SetActive (true);
			door_up.SetActive (true);
			// Floors 15 and 40 keep the down door hidden: no floor lies below them.
			if(ui_text.FLOOR==15||ui_text.FLOOR==40)
				door_down.SetActive (false);
			else
				door_down.SetActive (true);
			// Death is reset after the doors are shown, and nothing here hides them again.
			death = false;
		}
	}
}
