/*
 * Builds a flat underground floor when the scene starts. It sets the floor message and, on a
 * normal entry, restores some HP and MP. It then calls spawn_Pos.set_position before reading the
 * static position tables, moves the character, and places doors, an optional merchant and monsters
 * or items at y = 0. The shared ui_text flags decide the layout: final fills every spawn slot with
 * the banshee, enter rolls random contents, and with neither flag set no merchant or spawn-slot
 * contents appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class spawn_Sub : MonoBehaviour
{
    GameObject chara;
    public GameObject door;
    public GameObject door_down;
    public GameObject door_up;
    public GameObject merchant;
    public GameObject monster1;
    public GameObject monster2;
    public GameObject item;
    public GameObject orb;
    public GameObject banshee; // 던전 최종 몬스터
    /// <summary>
    /// Each row is one spawn point: column 0 is x and column 1 is z.
    /// </summary>
    public static float[,] chara_pos;
    public static float[,] door_pos;
    public static float[,] merchant_pos;
    public static float[,] montem_pos;

    void Start()
    {
        chara = GameObject.Find("Chara");
        chara.transform.eulerAngles = new Vector3(0, 0.0f, 1);
        
        if (ui_text.final)
            ui_text.TEXT = "Hurry up!";
        else if (ui_text.enter)
        {
            if (ui_text.DUNGEON == "M" && ui_text.FLOOR == 33)
                ui_text.TEXT = "Welcome to the Mine!\n(Restore HP, MP)";
            else if (ui_text.DUNGEON == "H" && ui_text.FLOOR == 36)
                ui_text.TEXT = "Welcome to the Hell!\n(Restore HP, MP)";
            else
                ui_text.TEXT = "Next Floor\n(Restore HP, MP)";

            // 층 이동 시 HP, MP 회복
            if (chara_stat.charaCurHP <= (chara_stat.charaMaxHP - 10))
                chara_stat.charaCurHP += 10;
            else if (chara_stat.charaCurHP <= chara_stat.charaMaxHP)
                chara_stat.charaCurHP = chara_stat.charaMaxHP;

            // MP rises by 5, capped at the maximum: with max 30, current 27 becomes 30.
            if (chara_stat.charaCurMP <= (chara_stat.charaMaxMP - 5))
                chara_stat.charaCurMP += 5;
            else if (chara_stat.charaCurMP <= chara_stat.charaMaxMP)
                chara_stat.charaCurMP = chara_stat.charaMaxMP;
        }
        else
        {
            ui_text.TEXT = "But nobody came...";
        }
        
        // Random.Range with int arguments leaves out the upper bound. rand picks one of three
        // merchant rows, and merchant_rand is 0 or 1, which gives the merchant a one-in-two
        // chance.
        int rand = Random.Range(0, 3);
        int merchant_rand = Random.Range(0, 2);
        
        // Runs before any of the position tables below is read.
        GetComponent<spawn_Pos>().set_position();
        chara.transform.position = new Vector3(chara_pos[0, 0], 0, chara_pos[0, 1]);
        
        // Mine floor 35 gets an orb in the first door slot in place of a down door, and only when
        // the floor is entered normally.
        if (ui_text.DUNGEON == "M" && ui_text.FLOOR == 35)
        {
                if (ui_text.enter)
                    Instantiate(orb, new Vector3(door_pos[0, 0], 0, door_pos[0, 1]), transform.rotation);         
        }
        else if (!(ui_text.FLOOR == 35 && !ui_text.enter))
            Instantiate(door_down, new Vector3(door_pos[0, 0], 0, door_pos[0, 1]), transform.rotation);
        
        // && binds tighter than ||, so this matches Mine floor 33 or Hell floor 36, the floors
        // greeted with "Welcome", which get door in place of door_up.
        if (ui_text.DUNGEON == "M" && ui_text.FLOOR == 33 || ui_text.DUNGEON == "H" && ui_text.FLOOR == 36)
            Instantiate(door, new Vector3(door_pos[1, 0], 0, door_pos[1, 1]), transform.rotation);
        else
            Instantiate(door_up, new Vector3(door_pos[1, 0], 0, door_pos[1, 1]), transform.rotation);

        if (merchant_rand == 1 && ui_text.enter)
            Instantiate(merchant, new Vector3(merchant_pos[rand, 0], 0, merchant_pos[rand, 1]), transform.rotation);

        // Each slot gets the banshee when final is set. Otherwise, with enter set, one roll of 0–3
        // leaves the slot empty or places monster1, monster2 or an item, each with a one-in-four
        // chance.
        for (int i = 0; i < montem_pos.GetLength(0); ++i)
        {
            if (ui_text.final)
            {
                Instantiate(banshee, new Vector3(montem_pos[i, 0], 0, montem_pos[i, 1]), transform.rotation);
            }
            else if (ui_text.enter)
            {
                int random = Random.Range(0, 4);
                if (random == 0)
                    continue;
                else if (random == 1)
                    Instantiate(monster1, new Vector3(montem_pos[i, 0], 0, montem_pos[i, 1]), transform.rotation);
                else if (random == 2)
                    Instantiate(monster2, new Vector3(montem_pos[i, 0], 0, montem_pos[i, 1]), transform.rotation);
                else if (random == 3)
                    Instantiate(item, new Vector3(montem_pos[i, 0], 0, montem_pos[i, 1]), transform.rotation);
            }
        }
    }

    void Update()
    {
    }
}
