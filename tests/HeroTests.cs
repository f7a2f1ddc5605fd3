/*
 * Checks the hero on a castle floor by running whole game frames through a shell made by NewRun or
 * Floor. Each test steers with text commands to that shell: frames advances time, press and
 * release work buttons, axis sets an input axis, and send delivers a named message to a named
 * object. Tests also write the game's static fields directly, then assert on those fields, on live
 * objects found by name and on HUD texts. Frame counts stand for time: the movement test shows 60
 * frames carrying the hero 20 units at charaSPEED 20, so 60 frames make one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static RunTests;

/// <summary>The hero on a castle floor after P1_1: stats, movement, attacks, skills, HUD, pickups, merchant.</summary>
public class HeroTests
{
    /// <summary>
    /// Starts a new run and walks through door_down. It then destroys every monster and loose item
    /// so nothing on the floor hits the hero or is picked up during a test.
    /// </summary>
    internal static Shell OnFloor()
    {
        var shell = NewRun();
        Through(shell, "door_down");
        // ToList takes the matches first, so the live set is not enumerated while objects are
        // destroyed.
        foreach (var g in Engine.Live().Where(g => g.name.StartsWith("monster") || g.name == "item(Clone)").ToList()) Object.Destroy(g);
        shell.Do("frames 1");
        return shell;
    }

    /// <summary>
    /// Looked up by name on each use rather than cached, so it gives whichever Chara is live in the
    /// current shell.
    /// </summary>
    internal static Transform Chara => GameObject.Find("Chara").transform;
    static Animator Body => GameObject.Find("Body").GetComponent<Animator>();
    /// <summary>
    /// Matches the whole name, so a spawned copy has to be counted as its prefab name plus
    /// "(Clone)".
    /// </summary>
    static int Count(string name) => Engine.Live().Count(g => g.name == name);

    [Fact]
    public void ExperienceLevelsUpOnceAFrameAndPointsAreSpentOnStats()
    {
        var shell = OnFloor();
        chara_stat.charaCurHP = 50;
        // 65 experience against a level-1 maximum of 30. After one frame: level 2, 35 left,
        // maximum 34, HP 50+10. After the next: level 3, 1 left, maximum 43, HP 70. One level is
        // taken per frame even though 65 would cover both at once.
        chara_stat.charaCurEXP = 30 + 34 + 1;
        shell.Do("frames 1");
        Assert.Equal((2, 60, 35, 34), (chara_stat.charaLV, chara_stat.charaCurHP, chara_stat.charaCurEXP, chara_stat.charaMaxEXP));
        shell.Do("frames 1");
        Assert.Equal((3, 70, 1, 43), (chara_stat.charaLV, chara_stat.charaCurHP, chara_stat.charaCurEXP, chara_stat.charaMaxEXP));
        Assert.StartsWith("Level Up!", ui_text.TEXT);
        // Two levels give two points, spent on STR and then on VIT. The VIT point also restores 10
        // HP, which takes HP from 70 to 80.
        shell.Do("press SelectSTR");
        shell.Do("frames 1");
        Assert.Equal("Stat Up! (STR+1)", ui_text.TEXT);
        shell.Do("press SelectVIT");
        shell.Do("frames 1");
        Assert.Equal("Stat Up! (VIT+1, Restore 10 HP)", ui_text.TEXT);
        Assert.Equal((1, 1, 80), (chara_stat.charaSTR, chara_stat.charaVIT, chara_stat.charaCurHP));
        // No point is left, so the DEX press changes nothing and DEX stays 0.
        shell.Do("press SelectDEX");
        shell.Do("frames 1");
        Assert.Equal(0, chara_stat.charaDEX);
        Assert.Equal((130, 60, 5, 5), (chara_stat.charaMaxHP, chara_stat.charaMaxMP, chara_stat.minDMG_OHW, chara_stat.maxDMG_OHW));
        Assert.Equal((10f, 20, 150), (chara_stat.charaCRIT, chara_stat.charaSPEED, chara_stat.charaROT));
    }

    [Fact]
    public void MovementWalksTurnsAndFreezesDuringAFloorMove()
    {
        var shell = OnFloor();
        // Facing yaw 0, Vertical walks along +z: 60 frames at speed 20 give exactly 20 units.
        Chara.eulerAngles = Vector3.zero;
        Vector3 start = Chara.position;
        shell.Do("axis Vertical 1");
        shell.Do("frames 60");
        Assert.Equal(start.z + 20f, Chara.position.z, 2);
        shell.Do("axis Vertical 0");
        // a quarter turn: the walk, the skill 3 dash and the arrows go the way he faces
        shell.Do("axis Horizontal 1");
        // At charaROT 150 degrees a second, 36 frames (0.6 s) turn exactly 90 degrees, so walking
        // then moves along +x only.
        shell.Do("frames 36");
        Assert.Equal(90f, Chara.eulerAngles.y, 1);
        shell.Do("axis Horizontal 0");
        start = Chara.position;
        shell.Do("axis Vertical 1");
        shell.Do("frames 30");
        shell.Do("axis Vertical 0");
        Assert.Equal(start.x + 10f, Chara.position.x, 2);
        Assert.Equal(start.z, Chara.position.z, 2);
        shell.Do("press Shoot");
        // The first bolt leaves after 1/6 s (10 frames), so 11 frames make sure one exists. It
        // flies along +x and keeps its z.
        shell.Do("frames 11");
        shell.Do("release Shoot");
        var arrow = GameObject.Find("arrow(Clone)").transform;
        start = arrow.position;
        shell.Do("frames 6");
        Assert.Equal(start.z, arrow.position.z, 2);
        Assert.True(arrow.position.x > start.x + 1f);
        // With skill3 raised, the dash carries the hero 6 units along his facing in 6 frames.
        chara_attack.skill3 = true;
        start = Chara.position;
        shell.Do("frames 6");
        Assert.Equal(start.x + 6f, Chara.position.x, 2);
        chara_attack.skill3 = false;
        // While downWorld is set the hero must not move, even with Vertical held. The positions
        // are compared as two-decimal text because Vector3 has no equality operator here.
        ui_fade.downWorld = true;
        start = Chara.position;
        shell.Do("axis Vertical 1");
        shell.Do("frames 5");
        Assert.Equal(start.ToString(), Chara.position.ToString());
    }

    [Fact]
    public void WalkAnimationFollowsVertical()
    {
        var shell = OnFloor();
        // Vertical is pressed as a button here, not set as an axis: the walk flag follows the
        // button.
        shell.Do("press Vertical");
        shell.Do("frames 1");
        Assert.True(Body.GetBool("walkChk"));
        shell.Do("release Vertical");
        shell.Do("frames 1");
        Assert.False(Body.GetBool("walkChk"));
    }

    [Fact]
    public void AttackSwingsAndShootFiresEveryThirdOfASecond()
    {
        var shell = OnFloor();
        shell.Do("press Attack");
        shell.Do("frames 1");
        Assert.True(Body.GetBool("attackChk"));
        shell.Do("press Shoot");
        // Holding Attack keeps Shoot from firing, so 30 frames make no bolts.
        shell.Do("frames 30");
        Assert.Equal(0, Count("arrow(Clone)"));
        shell.Do("release Attack");
        shell.Do("frames 50");
        // first shot after 1/6 s, then every 1/3 s: at 0.17, 0.5, 0.83 s; each lives 1 s
        Assert.Equal(3, Count("arrow(Clone)"));
        shell.Do("release Shoot");
        // Each bolt lives 1 s; 61 frames after the last shot at 0.83 s, all are gone.
        shell.Do("frames 61");
        Assert.Equal(0, Count("arrow(Clone)"));
    }

    [Fact]
    public void SkillsSpendMpOrSayNotEnoughAndRaiseTheirCoolFlags()
    {
        var shell = OnFloor();
        // 10 MP is too little for skill 1 but exactly pays for skill 2, which leaves 0 MP.
        chara_stat.charaCurMP = 10;
        shell.Do("press Skill1");
        shell.Do("frames 1");
        Assert.Equal("Not Enough MP!", ui_text.TEXT);
        Assert.False(chara_attack.skill1);

        shell.Do("press Skill2");
        shell.Do("frames 1");
        Assert.Equal((0, 2), (chara_stat.charaCurMP, chara_stat.skillSPEED));
        // skillSPEED stays 2 for at least 291 frames and is back to 1 by 311 (about 5.2 s), when
        // the cooldown flag rises.
        shell.Do("frames 290");
        Assert.True(chara_attack.skill2);
        shell.Do("frames 20");
        Assert.Equal(1, chara_stat.skillSPEED);
        Assert.True(chara_attack.skill2_cool);

        chara_stat.charaCurMP = 50;
        ui_merchant.merchant_skill3 = 2;
        // The sentry is still there after 701 frames and gone by 731, with merchant_skill3 at 2.
        shell.Do("press Skill5");
        shell.Do("frames 1");
        Assert.Equal(1, Count("sentry(Clone)"));
        shell.Do("frames 700");
        Assert.Equal(1, Count("sentry(Clone)"));
        shell.Do("frames 30");
        Assert.Equal(0, Count("sentry(Clone)"));
        Assert.True(chara_attack.skill5_cool);
    }

    [Fact]
    public void HealAndManaSkillsWorkOnlyBelowTheMaximum()
    {
        var shell = OnFloor();
        // At full HP and MP, skills 7 and 8 do nothing and start no cooldown. Below the maximum
        // they fill HP to 100 and MP to 50.
        shell.Do("press Skill7");
        shell.Do("press Skill8");
        shell.Do("frames 1");
        Assert.False(chara_attack.skill7_cool);
        Assert.False(chara_attack.skill8_cool);
        shell.Do("release Skill7");
        shell.Do("release Skill8");
        chara_stat.charaCurHP = 30;
        chara_stat.charaCurMP = 5;
        shell.Do("press Skill7");
        shell.Do("press Skill8");
        shell.Do("frames 1");
        Assert.Equal((100, 50), (chara_stat.charaCurHP, chara_stat.charaCurMP));
        Assert.True(chara_attack.skill7_cool && chara_attack.skill8_cool);
    }

    [Fact]
    public void SkillCooldownCountsDownDrainsAndFrees()
    {
        var shell = OnFloor();
        shell.Do("press Skill4");
        // 21 frames give the three multi-arrows and start the cooldown.
        shell.Do("frames 21");
        Assert.Equal(3, Count("multi_arrow(Clone)"));
        Assert.True(chara_attack.skill4_cool);
        shell.Do("frames 1");
        // The label counts whole seconds down: "3" at frame 22, "2" at frame 92. At the end the
        // cooldown flag drops, the s4_cool overlay is destroyed and the label empties.
        Assert.Equal("3", Text("s4"));
        shell.Do("frames 70");
        Assert.Equal("2", Text("s4"));
        Assert.InRange(GameObject.Find("s4_cool").GetComponent<Image>().fillAmount, 0.6f, 0.7f);
        shell.Do("frames 140");
        Assert.False(chara_attack.skill4_cool);
        Assert.Null(GameObject.Find("s4_cool"));
        Assert.Equal("", Text("s4"));
    }

    [Fact]
    public void EquipmentShowsOneSwordAndOneCrossbowWithTheirRanges()
    {
        var shell = OnFloor();
        // Only the chosen sword and crossbow models stay live, each with one HUD icon. Icons list
        // sword then crossbow, and cb_min mirrors minCB.
        chara_equip.ohw_num = 3;
        chara_equip.cb_num = 2;
        chara_stat.minCB = 5;
        shell.Do("frames 1");
        Assert.Equal(new[] { "sword_3" }, Engine.Live().Where(g => g.tag == "sword").Select(g => g.name));
        Assert.Equal(new[] { "crossbow_2" }, Engine.Live().Where(g => g.name.StartsWith("crossbow_")).Select(g => g.name));
        Assert.Equal(new[] { "sd3", "cb2" }, Engine.Live().Where(g => g.name.Length == 3 && (g.name.StartsWith("sd") || g.name.StartsWith("cb"))).Select(g => g.name));
        Assert.Equal("5", Text("cb_min"));
    }

    [Fact]
    public void PenaltiesRunOnlyInsideTheDungeon()
    {
        // In town, 610 frames (just over 10 s) change nothing. On a floor the same span costs 1 HP
        // and 2 points and gives 5 MP.
        var shell = NewRun();
        chara_stat.charaCurMP = 40;
        chara_stat.charaPOINT = 10;
        shell.Do("frames 610");
        Assert.Equal((100, 40, 10), (chara_stat.charaCurHP, chara_stat.charaCurMP, chara_stat.charaPOINT));
        Through(shell, "door_down");
        chara_stat.charaCurHP = 100;
        chara_stat.charaCurMP = 40;
        chara_stat.charaPOINT = 10;
        shell.Do("frames 610");
        Assert.Equal((99, 45, 8), (chara_stat.charaCurHP, chara_stat.charaCurMP, chara_stat.charaPOINT));
    }

    [Fact]
    public void HitFlashFadesAndRearms()
    {
        var shell = OnFloor();
        var flash = GameObject.Find("Damaged").GetComponent<Renderer>().material;
        // The hit overlay is clear until damaged is set. 4 frames later it is at 0.98 alpha, and
        // within 200 frames the flag is cleared again.
        Assert.Equal(0f, flash.color.a);
        chara_damaged.damaged = true;
        shell.Do("frames 4");
        Assert.Equal(0.98f, flash.color.a, 3);
        shell.Do("frames 200");
        Assert.False(chara_damaged.damaged);
    }

    [Fact]
    public void HudMirrorsTheStats()
    {
        var shell = OnFloor();
        // With maximum HP 100 and a level-1 experience maximum of 30, 25 HP and 15 experience fill
        // the bars to 0.25 and 0.5.
        chara_stat.charaCurHP = 25;
        chara_stat.charaCurEXP = 15;
        shell.Do("frames 1");
        Assert.Equal("25", Text("curhp"));
        Assert.Equal("100", Text("maxhp"));
        Assert.Equal(0.25f, GameObject.Find("hpbar").GetComponent<Slider>().value, 3);
        Assert.Equal(0.5f, GameObject.Find("expbar").GetComponent<Slider>().value, 3);
    }

    [Fact]
    public void CamerasFollowTheHead()
    {
        var shell = OnFloor();
        // Facing +x, the camera sits 10 units behind the head and 2 above it, turned the same way.
        // The minimap camera sits 20 above the head.
        Chara.eulerAngles = new Vector3(0, 90, 0);
        shell.Do("frames 1");
        Vector3 head = GameObject.Find("CharaHeadPos").transform.position;
        Vector3 cam = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(head.x - 10f, cam.x, 2);
        Assert.Equal(head.y + 2f, cam.y, 2);
        Assert.Equal(head.z, cam.z, 2);
        Assert.Equal(90f, GameObject.Find("Main Camera").transform.eulerAngles.y, 1);
        Assert.Equal(head.y + 20f, GameObject.Find("MinimapCamera").transform.position.y, 2);
    }

    [Fact]
    public void ItemGivesAWeaponOrAPotionWithItsMessageAndPoints()
    {
        var shell = OnFloor();
        var seen = new System.Collections.Generic.HashSet<string>();
        // Each pickup draws at random. All seven first-line messages must turn up in 60 pickups,
        // and each pickup adds 10 points and destroys the item.
        for (int i = 0; i < 60; i++)
        {
            // HP is reset to 50 each round so a potion's +10 shows as exactly 60.
            chara_stat.charaCurHP = 50;
            var it = Object.Instantiate(Prefabs.item, Chara.position, Quaternion.identity);
            int points = chara_stat.charaPOINT;
            shell.Do("send item(Clone) OnTriggerEnter Chara");
            shell.Do("frames 1");
            Assert.Null(GameObject.Find("item(Clone)"));
            Assert.Equal(points + 10, chara_stat.charaPOINT);
            string kind = ui_text.TEXT.Split('\n')[0];
            seen.Add(kind);
            if (kind == "Restore 10 HP & 5 MP!") Assert.Equal(60, chara_stat.charaCurHP);
            else if (kind == "Get a Sword!") Assert.Equal((1, 4, 4), (chara_equip.ohw_num, chara_stat.minOHW, chara_stat.maxOHW));
            else if (kind == "Get a Dagger!") Assert.True(chara_equip.ohw_num == 3 && chara_stat.minOHW <= 2 && chara_stat.maxOHW >= 6);
            else if (kind == "Get a Hand Crossbow!") Assert.True(chara_equip.cb_num == 3 && chara_stat.minCB <= 2 && chara_stat.maxCB >= 6);
        }
        Assert.Equal(7, seen.Count);
    }

    [Fact]
    public void OrbsCountTheFinalKeyEndsTheRunAndFloor32Lifts()
    {
        // On floor 32, taking the orb adds 1 orb and 100 points and shows its message. It also
        // lifts the hero to y 100.
        var shell = Floor("I2", "I", 32);
        GameObject.Find("Chara").transform.position = new Vector3(8, 0, -16);
        shell.Do("send orb(Clone) OnTriggerEnter Chara");
        shell.Do("frames 1");
        Assert.Equal((1, 100, true), (ui_text.ORB, chara_stat.charaPOINT, orb.get_orb));
        Assert.Equal("Get Orb!", ui_text.TEXT);
        Assert.Equal(100f, Chara.position.y);
        Assert.Null(GameObject.Find("orb(Clone)"));

        shell = Floor("H5", "H", 40);
        // No frame is run: the key's message, the final flag and the orb count are already set by
        // the time the message handler returns.
        shell.Do("send final_orb OnTriggerEnter Chara");
        Assert.Equal("Get Diablo's Key!", ui_text.TEXT);
        Assert.True(ui_text.final);
        Assert.Equal(0, ui_text.ORB);
    }

    [Fact]
    public void MerchantSellsAtRisingPricesOnlyWhatCanBeUsed()
    {
        var shell = OnFloor();
        Object.Instantiate(Prefabs.merchant, Chara.position, Quaternion.identity);
        // Three frames let the merchant set up its buttons before they are clicked.
        shell.Do("frames 3");
        ui_text.GOLD = 100;
        // At full HP the heal button takes no gold.
        shell.Do("send heal OnClick");
        Assert.Equal(100, ui_text.GOLD);
        chara_stat.charaCurHP = 50;
        shell.Do("send heal OnClick");
        shell.Do("send heal OnClick");
        // Two heals add 10 HP each and cost 80 in all, leaving 20 gold. That is too little for a
        // third heal, so the third click changes nothing.
        Assert.Equal((70, 20), (chara_stat.charaCurHP, ui_text.GOLD));
        shell.Do("send heal OnClick");
        Assert.Equal((70, 20), (chara_stat.charaCurHP, ui_text.GOLD));
        // Crit costs exactly the 20 gold left. Speed then finds 0 gold and is not bought.
        shell.Do("send crit OnClick");
        shell.Do("send speed OnClick");
        Assert.Equal((1, 0, 0), (ui_merchant.merchant_crit, ui_merchant.merchant_speed, ui_text.GOLD));
        shell.Do("frames 1");
        // After a frame the heal price shows 100G, one crit is counted, and CRIT has risen from 10
        // to 11.
        Assert.Equal("100G", Text("heal_price"));
        Assert.Equal("1", Text("crit_count"));
        Assert.Equal(11f, chara_stat.charaCRIT);
    }
}
