/*
 * Keeps a monster's hit points, its floating health bar and damage numbers, and pays rewards when
 * it dies. Weapon triggers and a nearby elemental arrow store a rolled amount in dmg. The next
 * Update applies it once, possibly doubled as a critical hit, shows it under MonsterUI and zeroes
 * dmg. For boss-tagged monsters, a raised defence flag turns the hit onto the player's HP instead.
 * When HP first drops to 0 or below, it sets deathChk, grants EXP, gold and points, and heals the
 * player.
 */
using UnityEngine;
using UnityEngine.UI;

public class monster_base : MonoBehaviour {

    GameObject chara;
    GameObject root;
    Slider hpbar;
    Text damage, critdamage;
    public Slider HPbar;
    public Text Damage, CritDamage;
    public GameObject headpos;
    public GameObject damagepos;
    public int maxHP;
    public int EXP;
    public int GOLD;
    public int POINT;
    int HP;
    int dmg;
    float distance;
    public static bool crit = false;
    bool death;
    /// <summary>
    /// damaged and wait form a 0.4-second window after each shown hit, during which a sword held in
    /// contact deals no new damage.
    /// </summary>
    bool damaged;
    float wait;
    int crit_num;

    void Start () {

        chara = GameObject.Find("Chara");
        root = GameObject.Find("MonsterUI");

        HP = maxHP;

        // Each monster gets its own copy of the HPbar prefab, parented to the MonsterUI object
        // found by name.
        hpbar = Instantiate(HPbar);
        hpbar.transform.parent = root.transform;
    }
	
	void Update () {

        // Once dead, the health bar is gone (destroyed below) and the monster only waits for its
        // own removal.
        if (death)
        {
            return;
        }

        hpbar.value = (float)HP / maxHP;
        hpbar.transform.position = headpos.transform.position;
        // Reapplied every frame, so the bar keeps this size under its parent.
        hpbar.transform.localScale = new Vector3(0.25f, 0.3f, 1);

        if (dmg != 0)
        {
            // crit_num runs from 0 to 100, and a hit is critical when crit_num is at most
            // charaCRIT. So charaCRIT 10 gives 11 chances in 101, about 11 percent.
            crit_num = Random.Range(0, 101);

            if (this.tag == "monster_boss" || this.tag == "final_boss")
            {
                // Either static flag counts, so every boss-tagged monster passes damage back while
                // either class's shield is up. Such a hit shows no number and does not start the
                // damaged window.
                if(monster_boss.defence || final_boss.defence)
                {
                    chara_stat.charaCurHP -= dmg;
                    dmg = 0;
                }
                else if (crit_num <= chara_stat.charaCRIT)
                {
                    // Doubling before subtracting means the shown critical number, for example 2
                    // times 7 = 14, is the HP actually lost.
                    dmg = dmg * 2;
                    HP -= dmg;

                    critdamage = Instantiate(CritDamage);
                    critdamage.transform.parent = root.transform;
                    critdamage.transform.position = damagepos.transform.position;
                    critdamage.transform.localScale = new Vector3(0.4f, 0.4f, 2);
                    critdamage.text = "-" + dmg.ToString();
                    dmg = 0;

                    damaged = true;
                }
                else
                {
                    HP -= dmg;

                    damage = Instantiate(Damage);
                    damage.transform.parent = root.transform;
                    damage.transform.position = damagepos.transform.position;
                    damage.transform.localScale = new Vector3(0.2f, 0.2f, 1);
                    damage.text = "-" + dmg.ToString();
                    dmg = 0;

                    damaged = true;
                }
            }
            else
            {
                if(crit_num <= chara_stat.charaCRIT)
                {
                    dmg = dmg * 2;
                    HP -= dmg;

                    critdamage = Instantiate(CritDamage);
                    critdamage.transform.parent = root.transform;
                    critdamage.transform.position = damagepos.transform.position;
                    critdamage.transform.localScale = new Vector3(0.4f, 0.4f, 2);
                    critdamage.text = "-" + dmg.ToString();
                    dmg = 0;

                    damaged = true;
                }
                else
                {
                    HP -= dmg;

                    damage = Instantiate(Damage);
                    damage.transform.parent = root.transform;
                    damage.transform.position = damagepos.transform.position;
                    damage.transform.localScale = new Vector3(0.2f, 0.2f, 1);
                    damage.text = "-" + dmg.ToString();
                    dmg = 0;

                    damaged = true;
                }
            }
        }

        if (damaged)
        {
            if(wait < 0.4f)
            {
                wait += Time.deltaTime;
            }
            else
            {
                damaged = false;
                wait = 0;
            }
        }

        // HP stays at 0 or below after death; the death flag keeps the rewards and healing below
        // to the first of those frames.
        if (HP <= 0 && !death)
        {
            death = true;
            GetComponent<Animator>().SetBool("deathChk", true);

            if (this.tag == "monster_boss" || this.tag == "final_boss")
            {
                // Set for either boss tag.
                spawn_Boss.death = true;
            }

            chara_stat.charaCurEXP += EXP;

            // Heals by charaSTR up to charaMaxHP. With a maximum of 100 and STR 15, HP 80 becomes
            // 95 and HP 90 becomes 100; HP already above the maximum is left as is.
            if(chara_stat.charaCurHP <= (chara_stat.charaMaxHP - chara_stat.charaSTR))
            {
                chara_stat.charaCurHP += chara_stat.charaSTR;
            }
            else if(chara_stat.charaCurHP <= chara_stat.charaMaxHP)
            {
                chara_stat.charaCurHP = chara_stat.charaMaxHP;
            }

            ui_text.GOLD += GOLD;
            chara_stat.charaPOINT += POINT;
            ui_text.TEXT = "Get a Point! (point : " + POINT + ")" + "\n" + "Restore HP! (" + chara_stat.charaSTR + " HP)";
        }

        if (GetComponent<Animator>().GetBool("deathChk"))
        {
            Destroy(this.gameObject, 4);
            Destroy(hpbar.gameObject);
        }

        // Every frame this looks up an object tagged elemental_arrow, if one flies. Within 10 units
        // it deals 1..charaDEX+merchant_skill4+1 damage, with the upper bound excluded.
        GameObject elemental = GameObject.FindWithTag("elemental_arrow");
        distance = elemental == null ? float.MaxValue : Vector3.Distance(elemental.transform.position, transform.position);

        // This runs on every frame the arrow stays in range. A value set here waits for the next
        // Update, and a trigger hit in between replaces it.
        if(distance < 10)
        {
            dmg = Random.Range(1, chara_stat.charaDEX + ui_merchant.merchant_skill4 + 2);
        }
    }

    /// <summary>
    /// Only stores a rolled amount in dmg, which Update applies. Integer Random.Range excludes its
    /// top, so an arrow deals minDMG_CB to maxDMG_CB inclusive, and multi and sentry arrows reach
    /// twice that maximum.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (!GetComponent<Animator>().GetBool("deathChk"))
        {
            if (col.tag == "arrow")
            {
                dmg = Random.Range(chara_stat.minDMG_CB, chara_stat.maxDMG_CB + 1);
            }
            if (col.tag == "multi_arrow")
            {
                dmg = Random.Range(chara_stat.minDMG_CB, chara_stat.maxDMG_CB * 2 + 1);
            }
            if (col.tag == "sentry_arrow")
            {
                dmg = Random.Range(chara_stat.minDMG_CB, chara_stat.maxDMG_CB * 2 + 1);
            }
            if (col.tag == "sword")
            {
                // An entering sword hits here only during skill1 (2x) or skill3 (3x), with skill1
                // winning if both are set; plain swings are handled in OnTriggerStay.
                if (chara_attack.skill1)
                {
                    dmg = Random.Range(chara_stat.minDMG_OHW * 2, chara_stat.maxDMG_OHW * 2 + 1);
                }
                else if (chara_attack.skill3)
                {
                    dmg = Random.Range(chara_stat.minDMG_OHW * 3, chara_stat.maxDMG_OHW * 3 + 1);
                }
            }
        }
    }

    /// <summary>
    /// Not gated on deathChk, but once death is set Update returns before reading dmg, so the
    /// amount is never applied.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "sword")
        {
            // The damaged check limits a blade held in contact to one hit per 0.4-second window;
            // skill2 doubles the range.
            if (chara_attack.attack && !chara_attack.shoot && !damaged)
            {
                if (chara_attack.skill2)
                {
                    dmg = Random.Range(chara_stat.minDMG_OHW * 2, chara_stat.maxDMG_OHW * 2 + 1);
                }
                else
                {
                    dmg = Random.Range(chara_stat.minDMG_OHW, chara_stat.maxDMG_OHW + 1);
                }
            }
        }
    }
}
