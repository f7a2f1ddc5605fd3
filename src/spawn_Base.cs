/*
 * Lays out a regular floor when the scene starts. It sets a greeting and, on entry, restores up to
 * 10 HP and 5 MP. It then places the character, a down and an up door, an optional merchant and up
 * to sixteen monsters or items at fixed slot coordinates. The tables are shared static arrays that
 * ui_text.NUM reorders and scales per layout, and spawn_Pos.set_position is called before any slot
 * is read.
 */
using UnityEngine;

public class spawn_Base : MonoBehaviour {
	GameObject chara;
	//divide position
	public static float[,] chara_pos = {{-24.5f,-24.5f},{24.5f,24.5f},{-24.5f,24.5f},{24.5f,-24.5f}};
	public static float[,] door_pos = {{-12.5f,-12.5f},{12.5f,-12.5f},{12.5f,12.5f},{-12.5f,12.5f},{0,0}};
	public static float[,] merchant_pos = {{24.5f,0},{-24.5f,0},{0,-24.5f},{0,24.5f}};
	public static float[,] montem_pos = {{24.5f,12.25f},{24.5f,-12.25f},{-24.5f,12.25f},{-24.5f,-12.25f},{12.25f,24.5f},{-12.25f,24.5f},{12.25f,-24.5f},{-12.25f,-24.5f},
		{-12.25f,0},{0,12.25f},{12.25f,0},{0,-12.25f},{8.2f,8.2f},{-8.2f,8.2f},{-8.2f,-8.2f},{8.2f,-8.2f}};
	//Stage Objects
	public GameObject door_down;
	public GameObject door_up;
	public GameObject merchant;
	public GameObject monster1;
	public GameObject monster2;
	public GameObject item;
	public GameObject banshee;
	int x_col, z_col;
	float x_scale, z_scale;

	// Use this for initialization
	void Start () {
		//set object at random position
		chara = GameObject.Find("Chara");
		chara.transform.eulerAngles = new Vector3(0,0,1.0f);
		if(ui_text.final){
			ui_text.TEXT = "Hurry up!";
		}else if(ui_text.enter){
			if(ui_text.FLOOR==1)
				ui_text.TEXT = "Welcome, Evan the Wanderer!"; 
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
		// Each of these draws excludes its upper bound, so i is 0 to 3 and j is 0 to 4.
		int i = Random.Range(0,4);//character position
		int j = Random.Range(0,5);//door position
		// k is 0 to 2, so the fourth merchant_pos row is never used.
		int k = Random.Range(0,3);//merchant position
		// The merchant appears only when m is 1 and enter is true, a one-in-two chance on entry.
		int m = Random.Range(0,2);//merchant appear
		// x_col and z_col pick which column feeds x and which feeds z; x_scale and z_scale scale
		// and flip them per NUM layout, e.g. NUM 3 puts row {24.5,-24.5} at x = -39.2, z = -14.7.
		if(ui_text.NUM == 1){
			x_col=0;
			z_col=1;
			x_scale=1f;
			z_scale=1f;
		}else if (ui_text.NUM == 2){
			x_col=0;
			z_col=1;
			x_scale=1f;
			z_scale=-1f;
		}else if (ui_text.NUM == 3){
			x_col=1;
			z_col=0;
			x_scale=1.6f;
			z_scale=-0.6f;
		}else if (ui_text.NUM == 4){
			x_col=1;
			z_col=0;
			x_scale=1.6f;
			z_scale=0.6f;
		}
		GetComponent<spawn_Pos>().set_position();
		chara.transform.position = new Vector3(chara_pos[i,x_col]*x_scale, 0, chara_pos[i,z_col]*z_scale);
		Instantiate(door_down, new Vector3(door_pos[j,x_col]*x_scale, 0, door_pos[j,z_col]*z_scale), transform.rotation);
		// The up door takes the next door slot, wrapping 4 to 0, so it never shares the down
		// door's slot. For example, j 2 puts down at row 2 and up at row 3.
		if(j==4)
			Instantiate(door_up, new Vector3(door_pos[0,x_col]*x_scale, 0, door_pos[0,z_col]*z_scale), transform.rotation);
		else 
			Instantiate(door_up, new Vector3(door_pos[j+1,x_col]*x_scale, 0, door_pos[j+1,z_col]*z_scale), transform.rotation);
		if(m == 1 && ui_text.enter)
			Instantiate(merchant, new Vector3(merchant_pos[k,x_col]*x_scale, 0, merchant_pos[k,z_col]*z_scale), transform.rotation);
		// In final mode every slot gets a banshee at raw, unscaled coordinates. On entry, each
		// slot is empty, monster1, monster2 or an item, one chance in four each.
		for(int l=0;l<montem_pos.GetLength(0);l++){
			if(ui_text.final)
				Instantiate(banshee, new Vector3(montem_pos[l,0], 0, montem_pos[l,1]), transform.rotation);
			else if(ui_text.enter){
				int t = Random.Range(0,4);
				if(t==0){	
					continue;
				}else if(t==1){	
					Instantiate(monster1, new Vector3(montem_pos[l,x_col]*x_scale, 0, montem_pos[l,z_col]*z_scale), transform.rotation);
				}else if(t==2){
					Instantiate(monster2, new Vector3(montem_pos[l,x_col]*x_scale, 0, montem_pos[l,z_col]*z_scale), transform.rotation);
				}else if(t==3){
					Instantiate(item, new Vector3(montem_pos[l,x_col]*x_scale, 0, montem_pos[l,z_col]*z_scale), transform.rotation);
				}	
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
