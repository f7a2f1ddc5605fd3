// The prefabs of the start program, held outside the scene as the game's prefab assets are; only
// their Instantiate copies join a scene. Inspector values are chosen once here.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Prefabs
{
    public static readonly GameObject effect = Engine.Prefab(() =>
    {
        var g = new GameObject("effect");
        g.AddComponent<monster_effect>();
        return g;
    });

    public static readonly GameObject HPbar = Engine.Prefab(() =>
    {
        var g = new GameObject("HPbar");
        g.AddComponent<Slider>();
        g.AddComponent<monster_ui_destroy>();
        return g;
    });

    public static readonly GameObject Damage = Number("Damage", false), CritDamage = Number("CritDamage", true);

    static GameObject Number(string name, bool crit) => Engine.Prefab(() =>
    {
        var g = new GameObject(name);
        var text = g.AddComponent<Text>();
        if (crit) g.AddComponent<monster_ui_crit>().dmg = text;
        else g.AddComponent<monster_ui_damage>().dmg = text;
        g.AddComponent<monster_ui_destroy>();
        return g;
    });

    public static readonly GameObject arrow = Arrow("arrow", "arrow", 60f, 0f, 0),
        multi_arrow = Arrow("multi_arrow", "multi_arrow", 60f, 0f, 0),
        sentry_arrow = Arrow("sentry_arrow", "sentry_arrow", 60f, 0f, 0),
        elemental_arrow = Arrow("elemental_arrow", "elemental_arrow", 30f, 0f, 0),
        monster_arrow = Arrow("monster_arrow", "monster_arrow", 40f, 0f, 0, 10),
        boss_forward = Arrow("boss_forward", "arrow_boss", 20f, 0f, 1),
        boss_diagonal = Arrow("boss_diagonal", "arrow_boss", 20f, 1f, 1),
        boss_down = Arrow("boss_down", "arrow_boss", 20f, 2f, 1),
        boss_spin = Arrow("boss_spin", "arrow_boss", 20f, 3f, 1),
        boss_up = Arrow("boss_up", "arrow_boss", 20f, 4f, 1);

    /// <summary>damage is an arrow_boss's, contact a monster_damage's for a ranged monster's shot.</summary>
    static GameObject Arrow(string name, string tag, float speed, float boss, int damage, int contact = 0) => Engine.Prefab(() =>
    {
        var g = new GameObject(name) { tag = tag };
        g.AddComponent<Collider>();
        var move = g.AddComponent<arrow_move>();
        move.arrowSpeed = speed;
        move.boss = boss;
        if (damage > 0) g.AddComponent<arrow_boss>().damage = damage;
        if (contact > 0)
        {
            g.AddComponent<Animator>();
            g.AddComponent<monster_damage>().damage = contact;
        }
        return g;
    });

    public static readonly GameObject sentry = Engine.Prefab(() =>
    {
        var g = new GameObject("sentry");
        g.AddComponent<Collider>();
        var s = g.AddComponent<sentry>();
        s.sentry_body = Child("sentry_body", g, 0, 0, 0);
        s.arrow = sentry_arrow;
        return g;
    });

    public static readonly GameObject door_down = Door("door_down"), door_up = Door("door_up"),
        door_jungle = Door("door_jungle"), door_mine = Door("door_mine"), door_castle = Door("door_castle"),
        door_ocean = Door("door_ocean"), door_iceage = Door("door_iceage");

    static GameObject Door(string tag) => Engine.Prefab(() =>
    {
        var g = new GameObject(tag) { tag = tag };
        g.AddComponent<Collider>();
        g.AddComponent<door>();
        return g;
    });

    public static readonly GameObject merchant = Engine.Prefab(() =>
    {
        var g = new GameObject("merchant");
        g.AddComponent<Collider>();
        g.AddComponent<merchant>();
        return g;
    });

    public static readonly GameObject item = Engine.Prefab(() =>
    {
        var g = new GameObject("item");
        g.AddComponent<Collider>();
        g.AddComponent<item>().pt = 10;
        return g;
    });

    public static readonly GameObject orb = Orb("orb"), final_orb = Orb("final_orb");

    static GameObject Orb(string tag) => Engine.Prefab(() =>
    {
        var g = new GameObject(tag) { tag = tag };
        g.AddComponent<Collider>();
        g.AddComponent<orb>().pt = 100;
        return g;
    });

    public static readonly GameObject monster = Monster("monster", "monster", 30, 3f, 0f),
        monster_range = Monster("monster_range", "monster", 20, 15f, 0f),
        monster_bomb = Monster("monster_bomb", "monster_bomb", 20, 3f, 2f),
        monster_force = Monster("monster_force", "monster_force", 40, 3f, 0f),
        banshee = Monster("banshee", "monster", 50, 3f, 0f);

    /// <summary>A monster: AI, health with its bar and numbers, contact damage, animator, agent, body, collider.</summary>
    static GameObject Monster(string name, string tag, int hp, float attackDistance, float bombCool) => Engine.Prefab(() =>
    {
        var g = Body(name, tag, hp, 10, 10, 10);
        var ai = g.AddComponent<monster_ai>();
        ai.find_distance = 30f;
        ai.attack_distance = attackDistance;
        ai.bomb_cool = bombCool;
        if (name == "monster_range")
        {
            var range = g.AddComponent<monster_range>();
            range.arrow = monster_arrow;
            range.crossbow = Child("crossbow", g, 0, 1, 1);
            range.arrowWait = 1f;
        }
        return g;
    });

    static GameObject Child(string name, GameObject parent, float x, float y, float z) =>
        Scenes.Obj(name, parent.transform, x: x, y: y, z: z);

    static GameObject Body(string name, string tag, int hp, int exp, int gold, int point)
    {
        var g = new GameObject(name) { tag = tag };
        g.AddComponent<Animator>();
        g.AddComponent<NavMeshAgent>().speed = 5f;
        g.AddComponent<Rigidbody>();
        g.AddComponent<Collider>();
        var b = g.AddComponent<monster_base>();
        b.HPbar = HPbar.GetComponent<Slider>();
        b.Damage = Damage.GetComponent<Text>();
        b.CritDamage = CritDamage.GetComponent<Text>();
        b.headpos = Child("head", g, 0, 3, 0);
        b.damagepos = Child("damagepos", g, 0, 2, 0);
        b.maxHP = hp;
        b.EXP = exp;
        b.GOLD = gold;
        b.POINT = point;
        var d = g.AddComponent<monster_damage>();
        d.damage = 10;
        d.effect = effect;
        d.damage_cool = 1f;
        d.damage_range = 5f;
        return g;
    }

    public static readonly GameObject chaser = Engine.Prefab(() => new GameObject("chaser"));

    // Each boss's arrows as its patterns use them: boss 1 rains diagonally from y 20, sweeps
    // forward and aims a spinning arrow between two; boss 2 rings forward, then spinning, and
    // rises under its chasers; boss 3 drops onto the hero, rings forward and aims a spinning ring.
    public static readonly GameObject boss1 = Boss(1, boss_diagonal, boss_forward, boss_spin, boss_forward),
        boss2 = Boss(2, boss_forward, boss_spin, boss_up, null), boss3 = Boss(3, boss_down, boss_forward, boss_spin, null);

    static GameObject Boss(int num, GameObject arrow1, GameObject arrow2, GameObject arrow3, GameObject arrow4) => Engine.Prefab(() =>
    {
        var g = Body("boss" + num, "monster_boss", 300, 100, 100, 500);
        var b = g.AddComponent<monster_boss>();
        b.num_boss = num;
        b.num_pattern = 1;
        b.patternLimit = 5f;
        b.waitLimit = 5f;
        b.arrow_pos = Child("arrow_pos", g, 0, 2, 0);
        b.arrow1 = arrow1;
        b.arrow2 = arrow2;
        b.arrow3 = arrow3;
        b.arrow4 = arrow4;
        GameObject[] pos = Ring(b.arrow_pos, 8);
        b.pos1 = pos[0]; b.pos2 = pos[1]; b.pos3 = pos[2]; b.pos4 = pos[3];
        b.pos5 = pos[4]; b.pos6 = pos[5]; b.pos7 = pos[6]; b.pos8 = pos[7];
        b.shield = Child("shield", g, 0, 0, 0);
        b.shield.SetActive(false);
        b.chaser = chaser;
        g.AddComponent<monster_ai_boss>();
        return g;
    });

    /// <summary>n children in a ring around the boss's arrow_pos, each turned to face outward, so they turn with it.</summary>
    static GameObject[] Ring(GameObject g, int n)
    {
        var pos = new GameObject[n];
        for (int i = 0; i < n; i++)
        {
            pos[i] = Child("pos" + (i + 1), g, 3 * Mathf.Sin(i * 2 * Mathf.PI / n), 0, 3 * Mathf.Sin(i * 2 * Mathf.PI / n + Mathf.PI / 2));
            pos[i].transform.localRotation = Quaternion.Euler(0, i * 360f / n, 0);
        }
        return pos;
    }

    public static readonly GameObject final_boss = Engine.Prefab(() =>
    {
        var g = Body("final_boss", "final_boss", 500, 200, 200, 1000);
        var b = g.AddComponent<final_boss>();
        b.num_pattern = 1;
        b.patternLimit = 5f;
        b.waitLimit = 5f;
        b.arrow_pos = Child("arrow_pos", g, 0, 2, 0);
        b.arrow_pos2 = Child("arrow_pos2", g, 0, 4, 0);
        b.arrow1 = boss_diagonal;
        b.arrow2 = boss_forward;
        b.arrow3 = boss_spin;
        b.arrow4 = boss_forward;
        b.arrow5 = boss_forward;
        b.arrow6 = boss_spin;
        b.arrow7 = boss_up;
        b.arrow8 = boss_down;
        b.arrow9 = boss_forward;
        b.arrow10 = boss_spin;
        GameObject[] pos = Ring(b.arrow_pos, 16);
        b.pos1 = pos[0]; b.pos2 = pos[1]; b.pos3 = pos[2]; b.pos4 = pos[3];
        b.pos5 = pos[4]; b.pos6 = pos[5]; b.pos7 = pos[6]; b.pos8 = pos[7];
        b.pos9 = pos[8]; b.pos10 = pos[9]; b.pos11 = pos[10]; b.pos12 = pos[11];
        b.pos13 = pos[12]; b.pos14 = pos[13]; b.pos15 = pos[14]; b.pos16 = pos[15];
        b.shield = Child("shield", g, 0, 0, 0);
        b.shield.SetActive(false);
        b.chaser = chaser;
        g.AddComponent<monster_ai_boss>();
        return g;
    });
}
