/*
 * Each time this object starts, it sets the status text, moves the object named Chara to the
 * origin with a fixed rotation, and fills eight fixed spots around the origin at random with
 * nothing, one of two monsters, or an item.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
	GameObject chara;
	public GameObject monster1;
	public GameObject monster2;
	public GameObject item;
	private float[,] pos = new float[8, 2] { { 30f, 30f }, { 30f, -30f }, { -30f, 30f }, { -30f, -30f }, { 30f, 0f }, { -30f, 0f }, { 0f, 30f }, { 0f, -30f } };

	void Start()
	{
		ui_text.TEXT = "Next Floor";

		chara = GameObject.Find("Chara");
		chara.transform.position = new Vector3(0f, 0f, 0f);
		chara.transform.eulerAngles = new Vector3(0, 0, 1);

		for (int i = 0; i < pos.GetLength(0); i++)
		{
			// Integer Random.Range excludes its upper bound, so this yields 0 to 3, each about a
			// quarter of the time: empty, monster1, monster2 or item at height 0.
			int monster_or_item = Random.Range(0, 4); //monster, item의 비율(1:2:1)
			if (monster_or_item == 0) //비움
			{
				continue;
			}
			else if (monster_or_item == 1) //몬스터1
			{
				Instantiate(monster1, new Vector3(pos[i, 0], 0, pos[i, 1]), transform.rotation);
			}
			else if (monster_or_item == 2) //몬스터2
			{
				Instantiate(monster2, new Vector3(pos[i, 0], 0, pos[i, 1]), transform.rotation);
			}
			else if (monster_or_item == 3) //아이템
			{
				Instantiate(item, new Vector3(pos[i, 0], 0, pos[i, 1]), transform.rotation);
			}
		}
	}

    private void Update()
    {
        
    }

}
