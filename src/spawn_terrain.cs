/*
 * Builds an outdoor floor on the active Terrain when the scene starts. It follows the same steps
 * as the underground floor: message and HP/MP restore, spawn_Pos.set_position, then the character,
 * doors, an optional merchant and random monsters or items. Every object's height comes from
 * Terrain.SampleHeight at its x and z, plus the terrain's own y offset and 0.1, so it rests just
 * above the ground. Floor numbers pick the special cases: orbs on 20 and 25, the entry door on 16
 * and 21, and a jungle door on 19.
 */
using UnityEngine;
using UnityEngine.UI;

public class spawn_terrain : MonoBehaviour {
    GameObject chara;
    public GameObject door;
    public GameObject door_jungle;
    public GameObject door_down;
    public GameObject door_up;
    public GameObject merchant;
    public GameObject monster1;
    public GameObject monster2;
    public GameObject item;
    public GameObject orb;

    public static float[,] door_pos;
    public static float[,] merchant_pos;
    public static float[,] montem_pos;


    public static float[] height;
    /// <summary>
    /// Ground height of the current spawn slot, computed again for each row in the loop.
    /// </summary>
    float y;

    void Start()
    {
        chara = GameObject.Find("Chara");
        chara.transform.eulerAngles = new Vector3(0, 0.0f, 1);
        
        if (ui_text.final)
            ui_text.TEXT = "Hurry up!";
        else if (ui_text.enter)
        {
            if (ui_text.DUNGEON == "O" && ui_text.FLOOR == 16)
                ui_text.TEXT = "Welcome to the Ocean!\n(Restore HP, MP)";
            else if (ui_text.DUNGEON == "J" && ui_text.FLOOR == 21)
                ui_text.TEXT = "Welcome to the Jungle!\n(Restore HP, MP)";
            else
                ui_text.TEXT = "Next Floor\n(Restore HP, MP)";

            // 층 이동 시 HP, MP 회복
            if (chara_stat.charaCurHP <= (chara_stat.charaMaxHP - 10))
                chara_stat.charaCurHP += 10;
            else if (chara_stat.charaCurHP <= chara_stat.charaMaxHP)
                chara_stat.charaCurHP = chara_stat.charaMaxHP;

            if (chara_stat.charaCurMP <= (chara_stat.charaMaxMP - 5))
                chara_stat.charaCurMP += 5;
            else if (chara_stat.charaCurMP <= chara_stat.charaMaxMP)
                chara_stat.charaCurMP = chara_stat.charaMaxMP;
        }
        else
        {
            ui_text.TEXT = "But nobody came...";
        }
        
        int rand = Random.Range(0, 3);
        int merchant_rand = Random.Range(0, 2);
        
        GetComponent<spawn_Pos>().set_position();
        // SampleHeight returns a height relative to the terrain object, so the terrain's y is
        // added: a terrain at y = -5 with a sample of 7 puts the character at 2.1. The character
        // always starts at x = 0, z = 0.
        chara.transform.position = new Vector3(0, Terrain.activeTerrain.SampleHeight(
                    new Vector3(0.0f, 0.0f, 0.0f)) + Terrain.activeTerrain.transform.position.y + 0.1f, 0.0f);

        // Floors 20 and 25 get an orb in the first door slot, placed only on a normal entry.
        if (ui_text.FLOOR == 20 || ui_text.FLOOR == 25)
        {
            if (ui_text.enter)
                Instantiate(orb, new Vector3(door_pos[0, 0], Terrain.activeTerrain.SampleHeight(
                    new Vector3(door_pos[0, 0],0,door_pos[0, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f, door_pos[0, 1]),transform.rotation);
        }
        else if (!(ui_text.FLOOR==20 || ui_text.FLOOR==25)|| ui_text.enter)
            Instantiate(door_down, new Vector3(door_pos[0, 0], Terrain.activeTerrain.SampleHeight(
                new Vector3(door_pos[0, 0], 0, door_pos[0, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f, door_pos[0, 1]), transform.rotation);

        // Floors 16 and 21, greeted as the Ocean and Jungle entrances, get door in place of
        // door_up. The dungeon letter is not checked here.
        if (ui_text.FLOOR == 16 || ui_text.FLOOR == 21)
            Instantiate(door, new Vector3(door_pos[1, 0], Terrain.activeTerrain.SampleHeight(
                new Vector3(door_pos[1, 0], 0, door_pos[1, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f, door_pos[1, 1]), transform.rotation);
        else
            Instantiate(door_up, new Vector3(door_pos[1, 0], Terrain.activeTerrain.SampleHeight(
                new Vector3(door_pos[1, 0], 0, door_pos[1, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f, door_pos[1, 1]), transform.rotation);

        // Same one-in-two merchant chance as underground, with its height sampled at the chosen
        // row.
        if (merchant_rand == 1 && ui_text.enter)
            Instantiate(merchant, new Vector3(merchant_pos[rand, 0], Terrain.activeTerrain.SampleHeight(new Vector3(
                merchant_pos[rand, 0], 0, merchant_pos[rand, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f, merchant_pos[rand, 1]), transform.rotation);

        // Floor 19 also gets a jungle door at the fixed point x = 0, z = 100.
        if (ui_text.FLOOR == 19)
            Instantiate(door_jungle, new Vector3(0, Terrain.activeTerrain.SampleHeight(new Vector3(0, 0, 100)) + Terrain.activeTerrain.transform.position.y + 0.1f, 100), transform.rotation);

        for (int i = 0; i < montem_pos.GetLength(0); ++i)
        {
            // With final set, the spawn slots stay empty on terrain floors, and no banshee is
            // placed.
            if (ui_text.final)
                continue;
            else if (ui_text.enter)
            {
                int random = Random.Range(0, 4);

                // y is sampled before the roll, so it is computed even for slots that stay empty.
                y =  Terrain.activeTerrain.SampleHeight(new Vector3(montem_pos[i, 0], 0, montem_pos[i, 1])) + Terrain.activeTerrain.transform.position.y + 0.1f;

                if (random == 0)    // 몬스터가 나오지 않는 경우
                    continue;
                else if (random == 1)
                {
                    Instantiate(monster1, new Vector3(montem_pos[i,0],y,montem_pos[i,1]), transform.rotation);
                }
                else if (random == 2)
                {
                    Instantiate(monster2, new Vector3(montem_pos[i, 0], y, montem_pos[i, 1]), transform.rotation);
                }
                else if (random == 3)
                {
                    Instantiate(item, new Vector3(montem_pos[i, 0], y, montem_pos[i, 1]), transform.rotation);
                }

            }
        }
    }


    void Update()
    {

    }
}
