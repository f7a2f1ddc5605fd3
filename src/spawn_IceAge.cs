/*
 * Lays out an ice-age floor with the same greeting and entry heal. The character and an entry or
 * up door sit at height 100. A down door, or on floor 32 an orb on entry only, sits at ground
 * level. On entry the sixteen slots get monsters, items or at most one mine door, raised by height
 * tiers. In final mode no slot is filled.
 */
using UnityEngine;

public class spawn_IceAge : MonoBehaviour {
	GameObject chara;
	//divide position
	public static float[,] chara_pos = {{0,0}};
	public static float[,] door_pos = {{-8f,16f},{8f,-16f}};
	public static float[,] merchant_pos = {{8f,-16f}};
	public static float[,] montem_pos = {{-16.8f,-7.7f},{-7f,16.8f},{7.0f,16.8f},{16.8f,16.8f},{16.8f,-7.7f},{16.8f,7.4f},{8.1f,16f},{-1.0f,16.8f},{-8.0f,0.9f},
		{-7.7f,-16f},{1.8f,-0.2f},{8.1f,-8.1f},{-15.4f,-16.8f},{2.7f,16.8f},{9.0f,-0.2f},{16.8f,-16.8f}};
	/// <summary>
	/// Tier multipliers: slot l uses height[l/3] (slot 15 the last), e.g. slot 4 gets y = 25*2 = 50.
	/// </summary>
	public static float[] height = {3,2,4,5,1};
	//Stage Objects
	public GameObject door;
	public GameObject door_mine;
	public GameObject door_down;
	public GameObject door_up;
	public GameObject merchant;
	public GameObject monster1;
	public GameObject monster2;
	public GameObject item;
	public GameObject orb;
	/// <summary>
	/// Starts false for each instance, so each floor load can place one mine door.
	/// </summary>
	bool mine = false;

	// Use this for initialization
	void Start () {
		chara = GameObject.Find("Chara");
		chara.transform.eulerAngles = new Vector3(0,0,1.0f);
		if(ui_text.final){
			ui_text.TEXT = "Hurry up!";
		}else if(ui_text.enter){
			if(ui_text.DUNGEON=="I"&&ui_text.FLOOR==26)
				ui_text.TEXT = "Welcome to the IceAge!\n(Restore HP, MP)"; 
			else
				ui_text.TEXT = "Next Floor\n(Restore HP, MP)";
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
		int j = Random.Range(0,3);//door position
		// k is 0 or 1, so the merchant appears on half of entries.
		int k = Random.Range(0,2);//merchant appear
		GetComponent<spawn_Pos>().set_position();
		chara.transform.position = new Vector3(chara_pos[0,0], 100, chara_pos[0,1]);
		// Floor 26 is where the castle's ice door leads, so its top door is door rather than
		// door_up.
		if(ui_text.FLOOR==26)
			Instantiate(door, new Vector3(door_pos[0,0], 100, door_pos[0,1]), transform.rotation);
		else
			Instantiate(door_up, new Vector3(door_pos[0,0], 100, door_pos[0,1]), transform.rotation);
		// Floor 32 never gets a down door. On a revisit it gets no orb either.
		if(ui_text.FLOOR==32){
			if(ui_text.enter)
				Instantiate(orb, new Vector3(door_pos[1,0], 0, door_pos[1,1]), transform.rotation);
		}else
			Instantiate(door_down, new Vector3(door_pos[1,0], 0, door_pos[1,1]), transform.rotation);
		if(k == 1 && ui_text.enter)
			Instantiate(merchant, new Vector3(merchant_pos[0,0], 0, merchant_pos[0,1]), transform.rotation);
		int num = 0;
		for(int l=0;l<montem_pos.GetLength(0);l++){
			if(ui_text.final)
				continue;
			else if(ui_text.enter){
				int t = Random.Range(0,4);
				if(t==0){	
					// The first slot rolling 0 gets the mine door, and later zeros stay empty. If
					// no slot rolls 0, no mine door appears.
					if (!mine){
						// Height is 25 times the current tier, e.g. the first slots use tier 3, at
						// y = 75.
						Instantiate(door_mine, new Vector3(montem_pos[l,0], 25 * height[num], montem_pos[l,1]), transform.rotation);
						mine = true;
					}
				}else if(t==1){	
					Instantiate(monster1, new Vector3(montem_pos[l,0], 25 * height[num], montem_pos[l,1]), transform.rotation);
				}else if(t==2){
					Instantiate(monster2, new Vector3(montem_pos[l,0], 25 * height[num], montem_pos[l,1]), transform.rotation);
				}else if(t==3){
					Instantiate(item, new Vector3(montem_pos[l,0], 25 * height[num], montem_pos[l,1]), transform.rotation);
				}
				// num moves up after every third slot, up to the last of the five tiers, which the
				// sixteenth slot shares.
				if(l%3==2 && num < height.Length-1){
					num ++;
				}
			}
			
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
