/*
 * Deals a monster's damage to the character in two ways. An object tagged monster_force hurts the
 * character while within damage_range, once per cooldown cycle and without subtracting charaVIT.
 * Any other tag hurts on trigger contact with the Player, less charaVIT, but only while
 * chara_damaged.damaged is false.
 */
using UnityEngine;

public class monster_damage : MonoBehaviour {

    public int damage;
    public GameObject effect;

    public float damage_cool;
    public float damage_range;

    GameObject chara;

    Transform monstertr;
    Transform playertr;

    float distance;

    float cooldown;

    void Start()
    {
        chara = GameObject.Find("Chara");

        monstertr = GetComponent<Transform>();
        playertr = chara.GetComponent<Transform>();

        // The cooldown starts full, so the first frame in range hits at once.
        cooldown = damage_cool;
    }

    void Update()
    {
        distance = Vector3.Distance(playertr.position, monstertr.position);

        if (!GetComponent<Animator>().GetBool("deathChk"))
        {
            if (tag == "monster_force" && distance <= damage_range)
            {
                // Exact equality holds because the reset below assigns damage_cool itself. With
                // damage_cool 1 at 60 frames a second, the cycle runs: a hit, about 60 frames
                // counting down, one reset frame, then the next hit. The count runs only in range,
                // so stepping out pauses it.
                if (cooldown == damage_cool)
                {
                    chara_stat.charaCurHP -= damage;
                    Instantiate(effect, new Vector3(playertr.position.x, playertr.position.y, playertr.position.z), transform.rotation);
                    cooldown -= Time.deltaTime;
                }
                else if (cooldown <= 0)
                {
                    cooldown = damage_cool;
                }
                else
                {
                    cooldown -= Time.deltaTime;
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(tag != "monster_force")
        {
            if (col.tag == "Player")
            {
                if (chara_damaged.damaged == false)
                {
                    // For example, damage 10 against charaVIT 4 takes 6 HP, while damage 3 against
                    // charaVIT 5 shows Blocked!.
                    if (damage - chara_stat.charaVIT > 0)
                    {
                        chara_stat.charaCurHP -= damage - chara_stat.charaVIT;
                    }
                    else
                    {
                        ui_text.TEXT = "Blocked!";
                    }

                    // Set for blocked hits too.
                    chara_damaged.damaged = true;
                }
            }
        }
        
    }
}
