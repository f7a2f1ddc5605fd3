// The scenes of the start program, built as the game's scenes hold them: names, tags, components,
// inspector values and children. Prefabs (Prefabs.cs) are held outside the scene.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The builder of a scene by name, or null where there is none.</summary>
    public static Action Builder(string name)
    {
        Match m = Regex.Match(name, @"^([COJIMH])(\d+)(?:-([1-4]))?$");
        if (m.Success)
        {
            string d = m.Groups[1].Value;
            int n = int.Parse(m.Groups[2].Value);
            bool layout = m.Groups[3].Success;
            if (d == "C" && layout && n >= 1 && n <= 14 && n % 5 != 0) return Castle;
            if (!layout && (d == "C" && (n == 5 || n == 10 || n == 15) || d == "H" && n == 5)) return () => Boss(d, n);
            if (!layout && (d == "O" || d == "J") && n >= 1 && n <= 5) return () => TerrainFloor(d);
            if (!layout && d == "I" && n >= 1 && n <= 7) return IceAge;
            if (!layout && (d == "M" && n <= 3 || d == "H" && n <= 4) && n >= 1) return () => Sub(d);
            return null;
        }
        switch (name)
        {
            case "Start": return Title;
            case "Samples": return Samples;
            case "P1_1": return Run;
            case "Death":
            case "Victory": return Points;
            case "Test": return Training;
            case "Spawn": return SpawnFloor;
        }
        return null;
    }

    internal static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static T Ui<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static void Title()
    {
        var canvas = Obj("Canvas");
        var fade = Ui<Image>("Fade", canvas.transform);
        fade.color = new Color(0, 0, 0, 1);
        var start = Obj("StartButton", canvas.transform).AddComponent<start_scene>();
        start.fade = fade;
    }

    static void Samples()
    {
        Obj("MoveBox", x: -4).AddComponent<MoveSample>();
        Obj("RotateBox", x: 4).AddComponent<RotateSample>();
        Obj("Info").AddComponent<SampleInfo>();
        var door = Obj("Door", z: 5);
        door.AddComponent<Animator>();
        door.AddComponent<OpenAnimTest>();
        Obj("Platform", x: -8).AddComponent<PlatformLiftTest>();
        var player = Obj("Player", x: 8);
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerJumpTest>();
        Obj("Spinner", z: -5).AddComponent<RotateScript>();
        Obj("Slime", z: -10).AddComponent<SlimeMoveTest>();
    }

    /// <summary>P1_1: the objects that live for the whole run, then the start room's door down.</summary>
    static void Run()
    {
        Hero();
        Obj("Main Camera").AddComponent<camera>();
        Obj("MinimapCamera").AddComponent<minimap>();
        Interface();
        var sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        var s = sound.AddComponent<SoundManager>();
        foreach (var clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            clip.SetValue(s, new AudioClip(clip.Name));
        SceneDoor("door_down", 0, 10);
    }

    static void Hero()
    {
        var chara = Obj("Chara", tag: "Player", z: -10);
        chara.AddComponent<Collider>();
        chara.AddComponent<chara_stat>();
        chara.AddComponent<chara_move>();
        var penalty = chara.AddComponent<chara_penalty>();
        penalty.hunger = 10f;
        penalty.restore = 2f;
        penalty.point = 5f;
        Obj("CharaHeadPos", chara.transform, y: 2);

        var body = Obj("Body", chara.transform);
        body.AddComponent<Animator>();
        var attack = body.AddComponent<chara_attack>();
        attack.crossbow = Obj("crossbow", body.transform, x: 0.5f, y: 5f, z: 1f);
        attack.arrow = Prefabs.arrow;
        attack.multi_arrow = Prefabs.multi_arrow;
        attack.sentry_skill = Prefabs.sentry;
        attack.elemental_arrow = Prefabs.elemental_arrow;
        attack.skill1_eff = Obj("skill1_eff", body.transform);
        attack.skill2_eff = Obj("skill2_eff", body.transform);
        attack.skill3_eff = Obj("skill3_eff", body.transform);
        attack.skill7_eff = Obj("skill7_eff", body.transform);
        attack.skill8_eff = Obj("skill8_eff", body.transform);
        attack.mp1 = 20;
        attack.mp2 = 10;
        attack.mp3 = 15;
        attack.mp4 = 10;
        attack.mp5 = 20;
        attack.mp6 = 15;
        body.AddComponent<chara_animate>();
        var equip = body.AddComponent<chara_equip>();
        equip.ohw_1 = Weapon("sword_1", body, "sword");
        equip.ohw_2 = Weapon("sword_2", body, "sword");
        equip.ohw_3 = Weapon("sword_3", body, "sword");
        equip.cb_1 = Weapon("crossbow_1", body, null);
        equip.cb_2 = Weapon("crossbow_2", body, null);
        equip.cb_3 = Weapon("crossbow_3", body, null);

        var damaged = Obj("Damaged", chara.transform);
        damaged.AddComponent<Renderer>();
        damaged.AddComponent<chara_damaged>();
    }

    static GameObject Weapon(string name, GameObject body, string tag)
    {
        var w = Obj(name, body.transform, tag, x: 1);
        w.AddComponent<Collider>();
        return w;
    }

    static void Interface()
    {
        var ui = Obj("UI");
        var init = ui.AddComponent<ui_init>();
        Transform root = ui.transform;

        init.charaUI = Obj("charaUI", root);
        var c = init.charaUI.AddComponent<ui_chara>();
        Transform ct = init.charaUI.transform;
        c.level = Ui<Text>("level", ct);
        c.curhp = Ui<Text>("curhp", ct);
        c.curmp = Ui<Text>("curmp", ct);
        c.curexp = Ui<Text>("curexp", ct);
        c.maxhp = Ui<Text>("maxhp", ct);
        c.maxmp = Ui<Text>("maxmp", ct);
        c.maxexp = Ui<Text>("maxexp", ct);
        c.str = Ui<Text>("str", ct);
        c.dex = Ui<Text>("dex", ct);
        c.vit = Ui<Text>("vit", ct);
        c.men = Ui<Text>("men", ct);
        c.hpbar = Ui<Slider>("hpbar", ct);
        c.mpbar = Ui<Slider>("mpbar", ct);
        c.expbar = Ui<Slider>("expbar", ct);

        init.TextUI = Obj("TextUI", root);
        var t = init.TextUI.AddComponent<ui_text>();
        t.text = Ui<Text>("text", init.TextUI.transform);
        t.floor = Ui<Text>("floor", init.TextUI.transform);
        t.gold = Ui<Text>("gold", init.TextUI.transform);

        init.Minimap = Obj("Minimap", root);

        init.MerchantUI = Obj("MerchantUI", root);
        init.MerchantUI.AddComponent<ui_merchant>();
        foreach (string name in new[] { "heal", "mana", "crit", "speed", "skill1", "skill2", "skill3", "skill4" })
        {
            var button = Obj(name, init.MerchantUI.transform);
            var b = button.AddComponent<merchant_button>();
            if (name != "heal" && name != "mana") b.inchant = Ui<Text>(name + "_count", button.transform);
            b.myText = Ui<Text>(name + "_price", button.transform);
        }

        init.SkillUI = Obj("SkillUI", root);
        var s = init.SkillUI.AddComponent<ui_skill>();
        Transform st = init.SkillUI.transform;
        s.s1_cool = Ui<Image>("s1_cool", st);
        s.s2_cool = Ui<Image>("s2_cool", st);
        s.s3_cool = Ui<Image>("s3_cool", st);
        s.s4_cool = Ui<Image>("s4_cool", st);
        s.s5_cool = Ui<Image>("s5_cool", st);
        s.s6_cool = Ui<Image>("s6_cool", st);
        s.s7_cool = Ui<Image>("s7_cool", st);
        s.s8_cool = Ui<Image>("s8_cool", st);
        s.s1 = Ui<Text>("s1", st);
        s.s2 = Ui<Text>("s2", st);
        s.s3 = Ui<Text>("s3", st);
        s.s4 = Ui<Text>("s4", st);
        s.s5 = Ui<Text>("s5", st);
        s.s6 = Ui<Text>("s6", st);
        s.s7 = Ui<Text>("s7", st);
        s.s8 = Ui<Text>("s8", st);

        init.IntroUI = Obj("IntroUI", root);

        init.EquipUI = Obj("EquipUI", root);
        var e = init.EquipUI.AddComponent<ui_equip>();
        Transform et = init.EquipUI.transform;
        e.sd_max = Ui<Text>("sd_max", et);
        e.sd_min = Ui<Text>("sd_min", et);
        e.cb_max = Ui<Text>("cb_max", et);
        e.cb_min = Ui<Text>("cb_min", et);
        e.sd1 = Obj("sd1", et);
        e.sd2 = Obj("sd2", et);
        e.sd3 = Obj("sd3", et);
        e.cb1 = Obj("cb1", et);
        e.cb2 = Obj("cb2", et);
        e.cb3 = Obj("cb3", et);

        init.FadeUI = Obj("FadeUI", root);
        var f = init.FadeUI.AddComponent<ui_fade>();
        f.fade = Ui<Image>("fade", init.FadeUI.transform);
        f.fade.color = new Color(0, 0, 0, 1);

        init.MonsterUI = Obj("MonsterUI", root);
        init.MonsterUI.AddComponent<ui_monster>();
    }

    /// <summary>A door that stands in the scene, tagged by where it leads.</summary>
    static GameObject SceneDoor(string tag, float x, float z)
    {
        var d = Obj(tag, tag: tag, x: x, z: z);
        d.AddComponent<Collider>();
        d.AddComponent<door>();
        return d;
    }

    static void Castle()
    {
        var spawn = Obj("spawn");
        var s = spawn.AddComponent<spawn_Base>();
        spawn.AddComponent<spawn_Pos>();
        s.door_down = Prefabs.door_down;
        s.door_up = Prefabs.door_up;
        s.merchant = Prefabs.merchant;
        s.monster1 = Prefabs.monster;
        s.monster2 = Prefabs.monster_range;
        s.item = Prefabs.item;
        s.banshee = Prefabs.banshee;
        Obj("door_updown").AddComponent<door_updown>();
    }

    static void Boss(string dungeon, int floor)
    {
        var spawn = Obj("spawn");
        var s = spawn.AddComponent<spawn_Boss>();
        spawn.AddComponent<spawn_Pos>();
        s.door = SceneDoor(dungeon == "H" ? "door_castle" : floor == 5 ? "door_ocean" : floor == 10 ? "door_iceage" : "door_hell", 0, 20);
        s.door_down = SceneDoor("door_down", 20, 0);
        s.door_up = SceneDoor("door_up", -20, 0);
        var merchant = Obj("merchant", x: 0, z: -20);
        merchant.AddComponent<Collider>();
        merchant.AddComponent<merchant>();
        s.merchant = merchant;
        s.monster1 = Prefabs.monster;
        s.monster2 = dungeon == "H" ? Prefabs.monster_force : Prefabs.monster_range;
        s.item = Prefabs.item;
        s.boss = dungeon == "H" ? Prefabs.final_boss : floor == 5 ? Prefabs.boss1 : floor == 10 ? Prefabs.boss2 : Prefabs.boss3;
        s.banshee = Prefabs.banshee;
        if (dungeon == "H") Orb("final_orb");
        else if (floor == 15) Orb("orb");
    }

    static void Orb(string tag)
    {
        var o = Obj(tag, tag: tag, x: 12, z: 12);
        o.AddComponent<Collider>();
        o.AddComponent<orb>().pt = 100;
    }

    static void TerrainFloor(string dungeon)
    {
        Obj("Terrain").AddComponent<Terrain>().height = (x, z) => 5f + x * 0.1f;
        var spawn = Obj("spawn");
        var s = spawn.AddComponent<spawn_terrain>();
        spawn.AddComponent<spawn_Pos>();
        s.door = dungeon == "O" ? Prefabs.door_castle : Prefabs.door_ocean;
        s.door_jungle = Prefabs.door_jungle;
        s.door_down = Prefabs.door_down;
        s.door_up = Prefabs.door_up;
        s.merchant = Prefabs.merchant;
        s.monster1 = Prefabs.monster;
        s.monster2 = Prefabs.monster_bomb;
        s.item = Prefabs.item;
        s.orb = Prefabs.orb;
    }

    static void IceAge()
    {
        var spawn = Obj("spawn");
        var s = spawn.AddComponent<spawn_IceAge>();
        spawn.AddComponent<spawn_Pos>();
        s.door = Prefabs.door_castle;
        s.door_mine = Prefabs.door_mine;
        s.door_down = Prefabs.door_down;
        s.door_up = Prefabs.door_up;
        s.merchant = Prefabs.merchant;
        s.monster1 = Prefabs.monster_range;
        s.monster2 = Prefabs.monster_force;
        s.item = Prefabs.item;
        s.orb = Prefabs.orb;
    }

    static void Sub(string dungeon)
    {
        var spawn = Obj("spawn");
        var s = spawn.AddComponent<spawn_Sub>();
        spawn.AddComponent<spawn_Pos>();
        s.door = dungeon == "M" ? Prefabs.door_iceage : Prefabs.door_castle;
        s.door_down = Prefabs.door_down;
        s.door_up = Prefabs.door_up;
        s.merchant = Prefabs.merchant;
        s.monster1 = dungeon == "M" ? Prefabs.monster_force : Prefabs.monster_bomb;
        s.monster2 = Prefabs.monster_range;
        s.item = Prefabs.item;
        s.orb = Prefabs.orb;
        s.banshee = Prefabs.banshee;
        if (dungeon == "H")
        {
            var lava = Obj("lava", y: -1);
            lava.AddComponent<Collider>();
            lava.AddComponent<hell_lava>().effect = Prefabs.effect;
        }
    }

    static void Points()
    {
        var canvas = Obj("PointUI");
        canvas.AddComponent<ui_point>().pt = Ui<Text>("point", canvas.transform);
    }

    static void Training()
    {
        var t = Obj("test_spawn").AddComponent<test_spawn>();
        t.monster1 = Prefabs.monster;
        t.monster2 = Prefabs.monster_range;
        t.monster3 = Prefabs.monster_bomb;
        t.merchant = Prefabs.merchant;
    }

    static void SpawnFloor()
    {
        var s = Obj("SpawnManager").AddComponent<SpawnManager>();
        s.monster1 = Prefabs.monster;
        s.monster2 = Prefabs.monster_range;
        s.item = Prefabs.item;
    }
}
