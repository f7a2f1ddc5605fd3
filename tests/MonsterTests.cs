/*
 * Exercises monsters, bosses and their shots by spawning prefabs near the hero, stepping the shell
 * a counted number of frames, and then reading animator flags, positions, HP and the shared static
 * game state. Collisions are either sent as messages through the shell or produced by real contact
 * during the frames. Several tests first clear tagged monsters so that only the boss or object
 * under test acts. The helpers and the floor setup come from HeroTests and RunTests through the
 * static usings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static HeroTests;
using static RunTests;

/// <summary>Monsters and bosses: AI, health and damage, ranged attacks, bosses, projectiles, lava, sentry.</summary>
public class MonsterTests
{
    /// <summary>
    /// Places a copy of the prefab dz units along z from the hero's current position. The tests
    /// rely on this fixed offset when they later compare z positions or count distances.
    /// </summary>
    static GameObject Near(GameObject prefab, float dz) =>
        Object.Instantiate(prefab, Chara.position + new Vector3(0, 0, dz), Quaternion.identity);

    static Animator Anim(GameObject g) => g.GetComponent<Animator>();
    static int Count(string name) => Engine.Live().Count(g => g.name == name);
    /// <summary>
    /// Takes the last HPbar clone that Engine.Live lists. In tests with a single monster, that is
    /// the monster's bar.
    /// </summary>
    static float Bar() => Engine.Live().Last(g => g.name == "HPbar(Clone)").GetComponent<Slider>().value;

    [Fact]
    public void MonstersChaseAttackStandAndBombsStopThenDie()
    {
        // The monster 40 ahead lies outside detection range, while the one 20 ahead does not.
        // After 60 frames the chaser should have closed 5 units to z+15 and be close but not yet
        // attacking.
        var shell = OnFloor();
        var far = Near(Prefabs.monster, 40);
        var chaser = Near(Prefabs.monster, 20);
        shell.Do("frames 60");
        Assert.False(Anim(far).GetBool("findChk"));
        Assert.Equal(Chara.position.z + 40, far.transform.position.z, 2);
        Assert.True(Anim(chaser).GetBool("findChk"));
        Assert.False(Anim(chaser).GetBool("attackChk"));
        Assert.Equal(Chara.position.z + 15, chaser.transform.position.z, 1);
        shell.Do("frames 150");
        Assert.True(Anim(chaser).GetBool("attackChk"));

        // A bomb spawned 2 units away must halt its agent within 2 frames, then finish by dying
        // within 120 frames rather than attacking.
        var bomb = Near(Prefabs.monster_bomb, 2);
        shell.Do("frames 2");
        Assert.True(bomb.GetComponent<NavMeshAgent>().isStopped);
        Assert.False(Anim(bomb).GetBool("deathChk"));
        shell.Do("frames 120");
        Assert.True(Anim(bomb).GetBool("deathChk"));
        Assert.False(Anim(bomb).GetBool("attackChk"));
    }

    [Fact]
    public void ArrowsAndSwordsHurtAndAKillPaysOnce()
    {
        var shell = OnFloor();
        var monster = Near(Prefabs.monster, 40);
        Near(Prefabs.arrow, -40);
        shell.Do("frames 1");
        shell.Do("send monster(Clone) OnTriggerEnter arrow(Clone)");
        shell.Do("frames 2");
        // Exactly one damage number must exist: -4 for a plain hit or -8 for a critical one.
        string shown = Engine.Live().Where(g => g.name == "Damage(Clone)" || g.name == "CritDamage(Clone)").Single().GetComponent<Text>().text;
        Assert.Contains(shown, new[] { "-4", "-8" });
        // The bar is read as a fraction of 30 HP. For example, a shown value of "-4" gives (30 -
        // 4) / 30 ≈ 0.867.
        Assert.Equal((30f + int.Parse(shown)) / 30f, Bar(), 3);

        // a plain sword touch does nothing; during Attack it hurts
        float before = Bar();
        // Without the attack flag set, sword contact has no effect. The second send, after the
        // attack flag and 30 frames, is the one expected to lower the bar.
        shell.Do("send monster(Clone) OnTriggerStay sword_1");
        shell.Do("frames 2");
        Assert.Equal(before, Bar());
        chara_attack.attack = true;
        shell.Do("frames 30");
        shell.Do("send monster(Clone) OnTriggerStay sword_1");
        shell.Do("frames 2");
        Assert.True(Bar() < before);
        chara_attack.attack = false;

        // A high DEX, applied over one frame, makes the multi-arrow hits lethal. HP is set to 50
        // so the test can check that the kill leaves the hero's HP alone.
        chara_stat.charaDEX = 100;
        shell.Do("frames 1");
        chara_stat.charaCurHP = 50;
        shell.Do("send monster(Clone) OnTriggerEnter multi_arrow(Clone)");
        Near(Prefabs.multi_arrow, -40);
        shell.Do("send monster(Clone) OnTriggerEnter multi_arrow(Clone)");
        shell.Do("frames 30");
        Assert.True(Anim(monster).GetBool("deathChk"));
        // Two lethal hits land, yet EXP, gold and points each rise by 10 only once.
        Assert.Equal((10, 10, 10), (chara_stat.charaCurEXP, ui_text.GOLD, chara_stat.charaPOINT));
        Assert.Equal(50, chara_stat.charaCurHP);
        Assert.StartsWith("Get a Point! (point : 10)", ui_text.TEXT);
        // the dead monster waits for its removal without touching its removed bar
        Assert.Equal("", Errors(shell, "frames 220"));
        Assert.Null(GameObject.Find("monster(Clone)"));
    }

    [Fact]
    public void ShieldReflectsHitsOntoTheHeroAndTheBossKillOpensTheExits()
    {
        var shell = Floor("C5", "C", 5);
        // The ToList copy lets the loop destroy objects while it walks the live set. Clearing the
        // floor's monsters leaves only the boss and the hero.
        foreach (var g in Engine.Live().Where(g => g.tag == "monster").ToList()) Object.Destroy(g);
        Near(Prefabs.arrow, -40);
        shell.Do("frames 1");
        int hp = chara_stat.charaCurHP;
        monster_boss.defence = true;
        shell.Do("send boss1(Clone) OnTriggerEnter arrow(Clone)");
        shell.Do("frames 1");
        // With the shield up, the arrow's 4 damage goes to the hero instead. The boss bar stays
        // full and the exits stay hidden.
        Assert.Equal(hp - 4, chara_stat.charaCurHP);
        Assert.Equal(1f, Bar());
        Assert.Null(GameObject.FindWithTag("door_ocean"));

        monster_boss.defence = false;
        // DEX 400 makes one arrow kill the boss. The next checks expect the ocean and down doors
        // to appear on that same frame step.
        chara_stat.charaDEX = 400;
        shell.Do("frames 1");
        shell.Do("send boss1(Clone) OnTriggerEnter arrow(Clone)");
        shell.Do("frames 2");
        Assert.True(Anim(GameObject.Find("boss1(Clone)")).GetBool("deathChk"));
        Assert.NotNull(GameObject.FindWithTag("door_ocean"));
        Assert.NotNull(GameObject.FindWithTag("door_down"));
    }

    [Fact]
    public void ElementalArrowHurtsWithinTen()
    {
        var shell = OnFloor();
        Near(Prefabs.monster, 40);
        shell.Do("frames 1");
        // The arrow is placed 5 units from the monster at z+40, inside the ten-unit reach named by
        // the test.
        Near(Prefabs.elemental_arrow, 45);
        shell.Do("frames 3");
        Assert.True(Bar() < 1f);
    }

    [Fact]
    public void ContactCostsDamageLessVitOnceUntilTheFlashEnds()
    {
        var shell = OnFloor();
        Near(Prefabs.monster, 40);
        shell.Do("frames 1");
        // With VIT 4 the first contact is expected to leave HP at 94. The immediate repeat falls
        // inside the flash and changes nothing.
        chara_stat.charaVIT = 4;
        shell.Do("send monster(Clone) OnTriggerEnter Chara");
        Assert.Equal(94, chara_stat.charaCurHP);
        shell.Do("send monster(Clone) OnTriggerEnter Chara");
        Assert.Equal(94, chara_stat.charaCurHP);
        // After the flash (250 frames), VIT 10 makes the contact report "Blocked!" and leaves HP
        // unchanged.
        shell.Do("frames 250");
        chara_stat.charaVIT = 10;
        shell.Do("send monster(Clone) OnTriggerEnter Chara");
        Assert.Equal("Blocked!", ui_text.TEXT);
        Assert.Equal(94, chara_stat.charaCurHP);
    }

    [Fact]
    public void ForceMonstersHurtByDistanceOnACooldown()
    {
        var shell = OnFloor();
        var force = Near(Prefabs.monster_force, 4);
        // Speed 0 keeps the force monster at distance 4, so each hit comes only from the timed
        // area effect. The first costs 10 HP on frame 1, the next lands between frames 59 and 63,
        // and it costs 10 HP again.
        force.GetComponent<NavMeshAgent>().speed = 0;
        shell.Do("frames 1");
        Assert.Equal(90, chara_stat.charaCurHP);
        Assert.Equal(1, Count("effect(Clone)"));
        shell.Do("frames 58");
        Assert.Equal(90, chara_stat.charaCurHP);
        shell.Do("frames 4");
        Assert.Equal(80, chara_stat.charaCurHP);
        shell.Do("frames 62");
        // One effect should remain alive at this point.
        Assert.Equal(0, Count("effect(Clone)") - 1);
    }

    [Fact]
    public void RangedMonstersShootWhileAttackingAndShotsLastOneSecond()
    {
        var shell = OnFloor();
        var range = Near(Prefabs.monster_range, 10);
        // Speed 0 pins the ranged monster. Its first shot is expected between frames 59 and 61
        // after spawning.
        range.GetComponent<NavMeshAgent>().speed = 0;
        shell.Do("frames 59");
        Assert.Equal(0, Count("monster_arrow(Clone)"));
        shell.Do("frames 2");
        Assert.Equal(1, Count("monster_arrow(Clone)"));
        var shot = GameObject.Find("monster_arrow(Clone)").transform;
        float z = shot.position.z;
        shell.Do("frames 30");
        Assert.Equal(1, Count("monster_arrow(Clone)"));
        // it flies at the hero, and reaching him costs its damage less VIT once
        Assert.True(shot.position.z < z - 10f);
        chara_stat.charaVIT = 4;
        int hp = chara_stat.charaCurHP;
        shell.Do("send monster_arrow(Clone) OnTriggerEnter Chara");
        shell.Do("send monster_arrow(Clone) OnTriggerEnter Chara");
        // Two sends from the same shot cost 6 HP in total with VIT 4, so only one hit counts.
        Assert.Equal(hp - 6, chara_stat.charaCurHP);
        Object.Destroy(range);
        // Once the shooter is destroyed, no new shot replaces the old one. The old shot must then
        // expire within 61 frames.
        shell.Do("frames 61");
        Assert.Equal(0, Count("monster_arrow(Clone)"));
    }

    [Fact]
    public void FloatingNumbersRiseFadeAndGoAndEffectsSink()
    {
        var shell = OnFloor();
        var number = Object.Instantiate(Prefabs.Damage);
        var text = number.GetComponent<Text>();
        shell.Do("frames 5");
        // Checked after exactly five frames, the number has lost alpha and gained height. It is
        // removed within 85 frames.
        Assert.Equal(0.95f, text.color.a, 3);
        Assert.Equal(0.25f, number.transform.position.y, 3);
        shell.Do("frames 80");
        Assert.Null(GameObject.Find("Damage(Clone)"));

        var effect = Object.Instantiate(Prefabs.effect);
        shell.Do("frames 30");
        // The effect sinks below -2 within 30 frames and is removed within the next 31.
        Assert.True(effect.transform.position.y < -2f);
        shell.Do("frames 31");
        Assert.Null(GameObject.Find("effect(Clone)"));

        Object.Instantiate(Prefabs.CritDamage);
        // A floor move in progress does not remove a CritDamage number on its first frame.
        ui_fade.downWorld = true;
        shell.Do("frames 1");
        Assert.NotNull(GameObject.Find("CritDamage(Clone)"));
    }

    [Fact]
    public void NumbersAreRemovedTwoSecondsIntoAFloorMove()
    {
        var shell = OnFloor();
        var bar = Object.Instantiate(Prefabs.HPbar);
        bar.transform.parent = GameObject.Find("MonsterUI").transform;
        // Setting downWorld starts a floor move. The parented bar survives 119 frames and is gone
        // by 121.
        ui_fade.downWorld = true;
        shell.Do("frames 119");
        Assert.False(bar == null);
        shell.Do("frames 2");
        Assert.True(bar == null);
    }

    /// <summary>
    /// Runs a boss floor for 2000 frames with the hero made practically unkillable. Each frame it
    /// records which patterns ran, which patterns spawned new arrow_boss objects, which texts
    /// appeared and whether a shield showed up. It also checks the agent's destination on every
    /// frame.
    /// </summary>
    static void BossCycle(string scene, int floor, string boss, bool shield)
    {
        var shell = Floor(scene, "C", floor);
        foreach (var g in Engine.Live().Where(g => g.tag == "monster").ToList()) Object.Destroy(g);
        chara_stat.charaCurHP = 1000000;
        var b = GameObject.Find(boss + "(Clone)");
        var patterns = new List<int>();
        var texts = new HashSet<string>();
        var fired = new HashSet<int>();
        bool shieldSeen = false;
        for (int i = 0; i < 2000; i++)
        {
            int before = Engine.Live().Count(g => g.tag == "arrow_boss");
            shell.Do("frames 1");
            int p = b.GetComponent<monster_boss>().num_pattern;
            // Consecutive repeats are collapsed, so patterns holds the order of pattern changes,
            // not per-frame samples.
            if (patterns.Count == 0 || patterns[patterns.Count - 1] != p) patterns.Add(p);
            if (Engine.Live().Count(g => g.tag == "arrow_boss") > before) fired.Add(p);
            texts.Add(ui_text.TEXT);
            shieldSeen |= monster_boss.defence && GameObject.Find("shield") != null;
            var agent = b.GetComponent<NavMeshAgent>();
            // When the static state is 0 the boss should target its own position and stand still;
            // otherwise it chases the hero. The comparison uses string forms, so differences below
            // Vector3's printed precision pass.
            if (monster_boss.state == 0) Assert.Equal(b.transform.position.ToString(), agent.destination.ToString());
            else Assert.Equal(Chara.position.ToString(), agent.destination.ToString());
        }
        // The first four changes must run 1, 2, 3 and then wrap back to 1.
        Assert.Equal(new[] { 1, 2, 3, 1 }, patterns.Take(4));
        // A shielded boss spawns arrows only in patterns 1 and 2. The other bosses fire in all
        // three.
        Assert.Equal(shield ? new[] { 1, 2 } : new[] { 1, 2, 3 }, fired.OrderBy(p => p));
        // Assert.Subset takes the superset first, so all three countdown and activation texts must
        // have appeared at least once.
        Assert.Subset(texts, new HashSet<string> { "Next Skill in 5...", "Next Skill in 1...", "Boss Skill Activate!" });
        Assert.Equal(shield, shieldSeen);
    }

    [Fact]
    public void FirstBossCyclesThreePatterns() => BossCycle("C5", 5, "boss1", false);

    [Fact]
    public void SecondBossCyclesThreePatternsWithItsShield() => BossCycle("C10", 10, "boss2", true);

    [Fact]
    public void ThirdBossCyclesThreePatterns() => BossCycle("C15", 15, "boss3", false);

    [Fact]
    public void BossesTakeTheirChaserWhenTheyDie()
    {
        // Two boss floors share the same check: the boss's chaser is found alive, then removed by
        // the killing hit.
        foreach (var (scene, dungeon, floor, boss) in new[] { ("C15", "C", 15, "boss3"), ("H5", "H", 40, "final_boss") })
        {
            var shell = Floor(scene, dungeon, floor);
            chara_stat.charaCurHP = 1000000;
            // The lookup is null except on H5. The null-conditional call makes the override below
            // apply only to the final boss.
            var final = GameObject.Find("final_boss(Clone)")?.GetComponent<final_boss>();
            for (int i = 0; i < 2000 && GameObject.Find("chaser(Clone)") == null; i++)
            {
                // Each frame the activation text shows, the final boss's pattern is set to 7. The
                // loop expects that pattern to produce a chaser within its limit.
                if (final != null && ui_text.TEXT == "Boss Skill Activate!") final.num_pattern = 7;
                shell.Do("frames 1");
            }
            Assert.NotNull(GameObject.Find("chaser(Clone)"));
            // DEX 600 makes a single arrow lethal to either boss.
            chara_stat.charaDEX = 600;
            Near(Prefabs.arrow, -40);
            shell.Do("frames 1");
            shell.Do("send " + boss + "(Clone) OnTriggerEnter arrow(Clone)");
            shell.Do("frames 2");
            Assert.True(Anim(GameObject.Find(boss + "(Clone)")).GetBool("deathChk"));
            Assert.Null(GameObject.Find("chaser(Clone)"));
        }
    }

    [Fact]
    public void BossShotsRiseUnderTheChasersAndTheSweepTurnsItsSpawnPoint()
    {
        var shell = Floor("C10", "C", 10);
        chara_stat.charaCurHP = 1000000;
        var boss = GameObject.Find("boss2(Clone)").GetComponent<monster_boss>();
        GameObject shot = null;
        for (int i = 0; i < 2000 && shot == null; i++)
        {
            shell.Do("frames 1");
            // Waits for the first arrow_boss that exists while boss2 is in pattern 1.
            if (boss.num_pattern == 1) shot = Engine.Live().FirstOrDefault(g => g.tag == "arrow_boss");
        }
        Vector3 start = shot.transform.position;
        // A chaser must stand on the ground (y 0) directly under the shot's starting point.
        Assert.Contains(Engine.Live(), g => g.name == "chaser(Clone)" && g.transform.position.ToString() == new Vector3(start.x, 0, start.z).ToString());
        shell.Do("frames 30");
        // After 30 frames the shot has risen exactly 10 units straight up.
        Assert.Equal(new Vector3(start.x, start.y + 10f, start.z).ToString(), shot.transform.position.ToString());

        shell = Floor("C5", "C", 5);
        chara_stat.charaCurHP = 1000000;
        boss = GameObject.Find("boss1(Clone)").GetComponent<monster_boss>();
        // One frame after pattern 2 begins, the sweep's pos1 turns 20 degrees over 10 frames, or 2
        // per frame. The result is taken mod 360, since eulerAngles wraps.
        for (int i = 0; i < 2000 && boss.num_pattern != 2; i++) shell.Do("frames 1");
        shell.Do("frames 1");
        Transform pos1 = boss.pos1.transform;
        float yaw = pos1.eulerAngles.y;
        shell.Do("frames 10");
        Assert.Equal((yaw + 20f) % 360f, pos1.eulerAngles.y, 1);
        // Arrows spawned during the sweep carry more than one yaw, which shows the turning spawn
        // point is being used.
        Assert.True(Engine.Live().Where(g => g.tag == "arrow_boss").Select(g => g.transform.eulerAngles.y).Distinct().Count() > 1);
    }

    [Fact]
    public void FinalBossFiresEachOfNinePatternsThenDrawsAnother()
    {
        var drawn = new HashSet<int>();
        for (int pattern = 1; pattern <= 9; pattern++)
        {
            // Each of the nine runs loads a fresh final-boss floor with its own seed. This lets
            // the later draw of a new pattern vary between runs.
            var shell = Floor("H5", "H", 40, seed: pattern);
            foreach (var g in Engine.Live().Where(g => g.tag == "monster" || g.tag == "monster_force").ToList()) Object.Destroy(g);
            chara_stat.charaCurHP = 1000000;
            var b = GameObject.Find("final_boss(Clone)").GetComponent<final_boss>();
            for (int i = 0; i < 400 && ui_text.TEXT != "Boss Skill Activate!"; i++) shell.Do("frames 1");
            Assert.Equal("Boss Skill Activate!", ui_text.TEXT);
            // Overrides the drawn pattern right at activation. The loop then watches while that
            // pattern holds, for up to 300 frames.
            b.num_pattern = pattern;
            bool acted = false;
            for (int i = 0; i < 300 && b.num_pattern == pattern; i++)
            {
                int before = Engine.Live().Count(g => g.tag == "arrow_boss");
                shell.Do("frames 1");
                // A pattern counts as acting if it spawns boss arrows or raises the final boss's
                // defence.
                acted |= Engine.Live().Count(g => g.tag == "arrow_boss") > before || final_boss.defence;
            }
            Assert.True(acted, "pattern " + pattern);
            shell.Do("frames 400");
            // After 400 more frames a new pattern in 1..9 has been drawn. Across the nine seeds,
            // the drawn values must include at least two different numbers.
            Assert.InRange(b.num_pattern, 1, 9);
            drawn.Add(b.num_pattern);
        }
        Assert.True(drawn.Count > 1);
    }

    [Fact]
    public void BossArrowsFlyByTheirBossValueSpinAndExpire()
    {
        var shell = OnFloor();
        chara_stat.charaCurHP = 1000;
        // All five arrow kinds start at x 100, so none reaches the hero during the flight checks
        // and HP stays at 1000.
        var arrows = new[] { Prefabs.boss_forward, Prefabs.boss_diagonal, Prefabs.boss_down, Prefabs.boss_spin, Prefabs.boss_up }
            .Select(p => Object.Instantiate(p, new Vector3(100, 0, 0), Quaternion.identity)).ToArray();
        shell.Do("frames 60");
        // After 60 frames each has moved 20 units along its direction. Forward goes +z, diagonal
        // goes -y and +z, down goes -y, spin goes +z and up goes +y.
        Assert.Equal(new Vector3(100, 0, 20).ToString(), arrows[0].transform.position.ToString());
        Assert.Equal(new Vector3(100, -20, 20).ToString(), arrows[1].transform.position.ToString());
        Assert.Equal(new Vector3(100, -20, 0).ToString(), arrows[2].transform.position.ToString());
        Assert.Equal(new Vector3(100, 0, 20).ToString(), arrows[3].transform.position.ToString());
        // The spin arrow turns 600 degrees over 60 frames in the negative direction. That wraps to
        // 360 - 240 = 120 on z.
        Assert.Equal(360f - 600f % 360f, arrows[3].transform.eulerAngles.z, 1);
        Assert.Equal(new Vector3(100, 20, 0).ToString(), arrows[4].transform.position.ToString());
        Assert.Equal(1000, chara_stat.charaCurHP);
        // Hitting the hero destroys the forward arrow by the next frame. All remaining arrows have
        // expired 600 frames after spawning.
        arrows[0].SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Chara")));
        shell.Do("frames 1");
        Assert.Null(GameObject.Find("boss_forward(Clone)"));
        shell.Do("frames 540");
        Assert.Equal(0, Engine.Live().Count(g => g.tag == "arrow_boss"));

        var near = Object.Instantiate(Prefabs.boss_up, Chara.position, Quaternion.identity);
        shell.Do("frames 10");
        // An up arrow placed on the hero costs 10 or 11 HP over 10 frames.
        Assert.InRange(chara_stat.charaCurHP, 989, 990);
    }

    [Fact]
    public void LavaBurnsOnContactThenWaitsForANewOne()
    {
        var shell = Floor("H1", "H", 36);
        chara_stat.charaCurHP = 200;
        // Each burn costs 50 HP and leaves one effect. A second contact sent during the wait, plus
        // 70 frames without new contact, cause no further loss.
        shell.Do("send lava OnCollisionStay Chara");
        shell.Do("frames 1");
        Assert.Equal(150, chara_stat.charaCurHP);
        Assert.Equal(1, Count("effect(Clone)"));
        shell.Do("send lava OnCollisionStay Chara");
        shell.Do("frames 30");
        Assert.Equal(150, chara_stat.charaCurHP);
        shell.Do("frames 40");
        Assert.Equal(150, chara_stat.charaCurHP);
        // A fresh contact after the wait burns again, taking HP from 150 to 100.
        shell.Do("send lava OnCollisionStay Chara");
        shell.Do("frames 1");
        Assert.Equal(100, chara_stat.charaCurHP);
    }

    [Fact]
    public void SentryFiresEveryThirdOfASecondAndPullsMonsters()
    {
        var shell = OnFloor();
        var s = Object.Instantiate(Prefabs.sentry, Chara.position, Quaternion.identity);
        // The first sentry arrow appears between frames 9 and 11, and a second after 20 more
        // frames.
        shell.Do("frames 9");
        Assert.Equal(0, Count("sentry_arrow(Clone)"));
        shell.Do("frames 2");
        Assert.Equal(1, Count("sentry_arrow(Clone)"));
        shell.Do("frames 20");
        Assert.Equal(2, Count("sentry_arrow(Clone)"));
        var monster = Near(Prefabs.monster, 40);
        monster.GetComponent<NavMeshAgent>().speed = 0;
        // A monster entering the sentry's trigger is pushed at -2000 along z, back toward the
        // sentry placed on the hero. Its speed is 0 so the agent doesn't add motion.
        shell.Do("send sentry(Clone) OnTriggerEnter monster(Clone)");
        Assert.Equal(-2000f, monster.GetComponent<Rigidbody>().velocity.z, 1);
    }
}
