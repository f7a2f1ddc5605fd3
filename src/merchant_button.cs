/*
 * Shop button whose effect depends on its GameObject's name. "heal" and "mana" restore HP or MP,
 * and the other named buttons each raise one ui_merchant counter. A purchase takes the button's
 * current price from the shared ui_text.GOLD, adds one to the button's own purchase count and
 * raises its price by 40. Update redraws the count and price labels every frame, so they follow
 * each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class merchant_button : MonoBehaviour {
    int inch;
    int gold;
    public Text inchant;
    public Text myText;
    bool not;

    void Start () {
        inch = 0;
        gold = 20;
        not = false;
    }
    
    void Update () {
        // Heal and mana buttons have no purchase-count label, so inchant is left untouched for
        // them.
        if(gameObject.name != "heal" && gameObject.name != "mana")
            inchant.GetComponent<Text>().text = inch.ToString();

        myText.GetComponent<Text>().text = gold.ToString() + "G";
    }

    public void OnClick()
    {
        // A purchase needs price ≤ gold; if the player has less gold, the click does nothing at
        // all.
        if (gold <= ui_text.GOLD)
        {
            if (gameObject.name == "heal")
            {
                // Heals by 10, capped at the maximum: with max 100, current 95 becomes 100, while
                // current 100 sets not so the click is free.
                if (chara_stat.charaCurHP <= (chara_stat.charaMaxHP - 10))
                    chara_stat.charaCurHP += 10;
                else if (chara_stat.charaCurHP < chara_stat.charaMaxHP)
                    chara_stat.charaCurHP = chara_stat.charaMaxHP;
                else if (chara_stat.charaCurHP == chara_stat.charaMaxHP)
                    not = true;
            }
            else if (gameObject.name == "mana")
            {
                if (chara_stat.charaCurMP <= (chara_stat.charaMaxMP - 5))
                    chara_stat.charaCurMP += 5;
                else if (chara_stat.charaCurMP < chara_stat.charaMaxMP)
                    chara_stat.charaCurMP = chara_stat.charaMaxMP;
                else if (chara_stat.charaCurMP == chara_stat.charaMaxMP)
                    not = true;
            }
            else if (gameObject.name == "crit")
            {
                ui_merchant.merchant_crit++;
            }

            else if (gameObject.name == "speed")
            {
                ui_merchant.merchant_speed++;
            }

            else if (gameObject.name == "skill1")
            {
                ui_merchant.merchant_skill1++;
            }

            else if (gameObject.name == "skill2")
            {
                ui_merchant.merchant_skill2++;
            }

            else if (gameObject.name == "skill3")
            {
                ui_merchant.merchant_skill3++;
            }

            else if (gameObject.name == "skill4")
            {
                ui_merchant.merchant_skill4++;
            }

            // not is true only when HP or MP was already full. No gold is taken then, and the flag
            // is reset so the next click charges again.
            if (!not)
            {
                ui_text.GOLD -= gold;
                inch++;
                // Each purchase raises the price: 20, then 60, then 100.
                gold += 40;
            }
            else
            {
                not = false;
            }
        }
    }
}
