/*
 * Drives whole runs through the shell: starting from the title, walking through doors, loading
 * floor scenes directly with the static run state preset, and reading back scene names, HUD texts,
 * spawned objects and music. NewRun seeds Unity's Random before clicking Start, so layouts drawn
 * afterwards repeat for a given seed. Floor builds on NewRun and writes ui_text's dungeon, floor
 * and flags before loading, standing in for a real floor move. Through and the downWorld and
 * upWorld flags each run a move for 110 frames, enough for it to finish.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The run and its floors: P1_1, floor moves, every floor scene, music and the points screen.</summary>
public class RunTests
{
    /// <summary>A new run: title, Start button, P1_1.</summary>
    internal static Shell NewRun(int seed = 1)
    {
        // Shell output goes to TextWriter.Null, so only asserted state matters, not what the shell
        // prints.
        var shell = new Shell(TextWriter.Null);
        Random.InitState(seed);
        shell.Do("send StartButton OnClick");
        shell.Do("frames 2");
        return shell;
    }

    /// <summary>The hero touches the first door of that tag, and the floor move runs to its end.</summary>
    internal static void Through(Shell shell, string tag)
    {
        // Delivers a real collision message from the hero to the first object with that tag. The
        // 110 frames let the fade and scene load complete.
        GameObject.FindWithTag(tag).SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Chara")));
        shell.Do("frames 110");
    }

    /// <summary>Loads a floor scene as ui_fade would, with the run's state set for that floor.</summary>
    internal static Shell Floor(string scene, string dungeon, int floor, bool enter = true, int seed = 1, bool final = false)
    {
        var shell = NewRun(seed);
        ui_text.final = final;
        ui_text.DUNGEON = dungeon;
        ui_text.FLOOR = floor;
        ui_text.enter = enter;
        // Both enter flags are set before loading because the scene's spawners read them on start.
        // Passing enter false simulates a revisit.
        ui_init.enter = true;
        shell.Do("load " + scene);
        shell.Do("frames 2");
        return shell;
    }

    /// <summary>Runs one command and returns what the scripts' errors wrote to standard error meanwhile.</summary>
    internal static string Errors(Shell shell, string line)
    {
        // Standard error is swapped for a buffer only for the duration of one command, then put
        // back.
        var error = new StringWriter();
        var console = System.Console.Error;
        System.Console.SetError(error);
        shell.Do(line);
        System.Console.SetError(console);
        return error.ToString();
    }

    internal static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static int Count(string name) => Engine.Live().Count(g => g.name == name + "(Clone)");
    /// <summary>
    /// Counts every kind of spawn-slot occupant: the four monster kinds and items.
    /// </summary>
    static int Slots() => Count("monster") + Count("monster_range") + Count("monster_bomb") + Count("monster_force") + Count("item");
    static Vector3 Pos(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void RunStartsInTheCastleWithShuffledLayoutsAndTheHudShowsIt()
    {
        var shell = NewRun();
        Assert.Equal("P1_1", Engine.sceneName);
        Assert.Equal(("C", 0, 0, 0), (ui_text.DUNGEON, ui_text.FLOOR, ui_text.GOLD, ui_text.ORB));
        // Hell's table keeps 5 at index 4, while the ice-age table is some permutation of 1..7.
        Assert.Equal(5, ui_text.hell[4]);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, ui_text.iceage.OrderBy(n => n));
        Through(shell, "door_down");
        Assert.Equal("Castle - C1", Text("floor"));
        Assert.Equal("0", Text("gold"));
        Assert.Equal("Welcome, Evan the Wanderer!", Text("text"));
        // the label keeps the floor being left while the screen darkens
        GameObject.FindWithTag("door_down").SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Chara")));
        shell.Do("frames 20");
        Assert.Equal(2, ui_text.FLOOR);
        Assert.Equal("Castle - C1", Text("floor"));
    }

    [Fact]
    public void UiGroupsFollowIntroDungeonMerchantAndDeath()
    {
        var shell = NewRun();
        Assert.NotNull(GameObject.Find("IntroUI"));
        Assert.Null(GameObject.Find("charaUI"));
        Through(shell, "door_down");
        Assert.Null(GameObject.Find("IntroUI"));
        Assert.NotNull(GameObject.Find("charaUI"));
        Assert.Null(GameObject.Find("MerchantUI"));
        var merchant = Object.Instantiate(Prefabs.merchant, Pos("Chara"), Quaternion.identity);
        shell.Do("frames 2");
        Assert.NotNull(GameObject.Find("MerchantUI"));
        Assert.Null(GameObject.Find("charaUI"));
        Object.Destroy(merchant);
        shell.Do("frames 2");
        // Setting dead leaves only FadeUI among the checked UI groups.
        ui_fade.dead = true;
        shell.Do("frames 1");
        Assert.NotNull(GameObject.Find("FadeUI"));
        Assert.Null(GameObject.Find("charaUI"));
        Assert.Null(GameObject.Find("TextUI"));
        Assert.Null(GameObject.Find("MonsterUI"));
    }

    [Fact]
    public void DoorsMoveBetweenFloorsKeepingEachLayout()
    {
        var shell = NewRun();
        Through(shell, "door_down");
        string first = Engine.sceneName;
        // Castle floors pick one of four layouts, named "C<floor>-<1..4>".
        Assert.Matches(@"^C1-[1-4]$", first);
        Through(shell, "door_down");
        Assert.Matches(@"^C2-[1-4]$", Engine.sceneName);
        // Going back up restores the same layout. A revisited floor greets with "But nobody
        // came..." and spawns no slot occupants.
        Through(shell, "door_up");
        Assert.Equal(first, Engine.sceneName);
        Assert.Equal("But nobody came...", Text("text"));
        Assert.Equal(0, Slots());
    }

    [Fact]
    public void FadeLoadsBossFloorsAndDungeonLayoutsByTheirTables()
    {
        var shell = NewRun();
        Through(shell, "door_down");
        // Setting FLOOR to 4 before descending makes the move land on floor 5, the boss scene C5,
        // with NUM reset to 1.
        ui_text.FLOOR = 4;
        Through(shell, "door_down");
        Assert.Equal("C5", Engine.sceneName);
        Assert.Equal(1, ui_text.NUM);
        // a dungeon's floor takes its layout from the shuffled table on a first visit
        ui_text.DUNGEON = "I";
        ui_text.prevFloor = 5;
        ui_text.FLOOR = 27;
        ui_fade.downWorld = true;
        shell.Do("frames 110");
        // Ice-age floors index the shuffled table by floor minus 26. For example, floor 27 uses
        // iceage[1] (and mine's floor 30 uses iceage[4]).
        Assert.Equal("I" + ui_text.iceage[1], Engine.sceneName);
        // and its saved layout on a revisit
        ui_text.mList[28] = 3;
        ui_text.prevFloor = 27;
        ui_text.FLOOR = 28;
        ui_fade.downWorld = true;
        shell.Do("frames 110");
        Assert.Equal("I3", Engine.sceneName);
        Assert.False(ui_text.enter);
    }

    [Fact]
    public void UpDoorIsBlockedOnOrbFloorsWithoutTheOrb()
    {
        // C14-1 is loaded as floor 15. Without the orb, the up door only shows a message; with it,
        // FLOOR drops to 14 and an upward move starts.
        var shell = Floor("C14-1", "C", 15);
        shell.Do("frames 1");
        var chara = new Collision(GameObject.Find("Chara"));
        GameObject.FindWithTag("door_up").SendMessage("OnCollisionEnter", chara);
        Assert.Equal("You forgot something!", ui_text.TEXT);
        Assert.Equal(15, ui_text.FLOOR);
        Assert.False(ui_fade.upWorld);
        orb.get_orb = true;
        GameObject.FindWithTag("door_up").SendMessage("OnCollisionEnter", chara);
        Assert.Equal(14, ui_text.FLOOR);
        Assert.True(ui_fade.upWorld);
    }

    [Fact]
    public void LeavingTheCastleTopGivesVictoryOnlyWithTheFinalKey()
    {
        // Climbing above the castle's first floor ends the run in Death unless ui_text.final is
        // set, which leads to Victory.
        var shell = NewRun();
        Through(shell, "door_down");
        Through(shell, "door_up");
        Assert.Equal("Death", Engine.sceneName);

        shell = NewRun();
        Through(shell, "door_down");
        ui_text.final = true;
        Through(shell, "door_up");
        Assert.Equal("Victory", Engine.sceneName);
    }

    [Fact]
    public void HellDoorOpensWithFiveOrbs()
    {
        Floor("C15", "C", 15, enter: false);
        var chara = new Collision(GameObject.Find("Chara"));
        var hell = GameObject.FindWithTag("door_hell");
        // Four orbs leave the hell door inert. Five send the run to H36 with a downward move.
        ui_text.ORB = 4;
        hell.SendMessage("OnCollisionEnter", chara);
        Assert.Equal(("C", 15), (ui_text.DUNGEON, ui_text.FLOOR));
        ui_text.ORB = 5;
        hell.SendMessage("OnCollisionEnter", chara);
        Assert.Equal(("H", 36), (ui_text.DUNGEON, ui_text.FLOOR));
        Assert.True(ui_fade.downWorld);
    }

    [Fact]
    public void DeathLoadsTheDeathSceneEvenPastAScriptError()
    {
        var shell = NewRun();
        Through(shell, "door_down");
        chara_stat.charaCurHP = 0;
        shell.Do("frames 2");
        // the final run's banshees start while MonsterUI is hidden: each Start fails, as the console says
        ui_text.final = true;
        shell.Do("load C15");
        Assert.Contains("NullReferenceException: Object reference not set to an instance of an object. (monster_base.Start)", Errors(shell, "frames 110"));
        Assert.Equal("Death", Engine.sceneName);
    }

    [Fact]
    public void SlidingDoorMovesByLayoutOnceTheHeroIsNear()
    {
        // Layout 1 lowers the door by 5 and layout 2 raises it by 5. Both move only after the hero
        // stands at z 15.
        foreach (var (num, sign) in new[] { (1, -1), (2, 1) })
        {
            var shell = NewRun();
            ui_text.NUM = num;
            shell.Do("load C1-" + num);
            shell.Do("frames 5");
            Assert.Equal(0f, Pos("door_updown").y);
            GameObject.Find("Chara").transform.position = new Vector3(0, 0, 15);
            shell.Do("frames 30");
            Assert.Equal(sign * 5f, Pos("door_updown").y, 1);
        }
    }

    [Fact]
    public void CastleFloorPlacesHeroDoorsAndSlotsAndRestores()
    {
        var shell = NewRun();
        // Entering a floor brings HP from 50 to 60.
        chara_stat.charaCurHP = 50;
        Through(shell, "door_down");
        Assert.Equal(60, chara_stat.charaCurHP);
        Assert.Equal(1, Count("door_down"));
        Assert.Equal(1, Count("door_up"));
        Assert.NotEqual(Pos("door_down(Clone)"), Pos("door_up(Clone)"));
        Assert.InRange(Slots(), 1, 16);
        // every layout and every draw of the hero's corner builds
        for (int seed = 0; seed < 40; seed++)
        {
            // Forty seeds cycle NUM through 1..4 and reseed Random each time, so hero corners are
            // drawn with many values across all four layouts.
            ui_text.NUM = 1 + seed % 4;
            Random.InitState(seed);
            shell.Do("load C2-" + ui_text.NUM);
            shell.Do("frames 1");
            Vector3 p = Pos("Chara");
            // The hero's x must match some chara_pos entry in absolute value, either as is or
            // scaled by 1.6. For example, an entry of 10 accepts x of ±10 or ±16.
            Assert.Contains(spawn_Base.chara_pos.Cast<float>(), v => System.Math.Abs(System.Math.Abs(v) * 1.6f - System.Math.Abs(p.x)) < 0.01f || System.Math.Abs(System.Math.Abs(v) - System.Math.Abs(p.x)) < 0.01f);
        }
    }

    [Fact]
    public void FinalRunFillsEverySlotWithBanshees()
    {
        Floor("C3-2", "C", 3, final: true);
        // In the final run every one of the 16 slots holds a banshee, and the floor shows "Hurry
        // up!".
        Assert.Equal(16, Count("banshee"));
        Assert.Equal("Hurry up!", ui_text.TEXT);
    }

    [Fact]
    public void BossFloorHidesItsExitsUntilTheBossDies()
    {
        var shell = Floor("C5", "C", 5);
        Assert.Equal(1, Count("boss1"));
        Assert.Equal(16, Slots());
        Assert.Null(GameObject.FindWithTag("door_ocean"));
        Assert.Null(GameObject.FindWithTag("door_down"));
        // Raising the death flag reveals all three exits on the next frame, and the spawner clears
        // the flag again.
        spawn_Boss.death = true;
        shell.Do("frames 1");
        Assert.NotNull(GameObject.FindWithTag("door_ocean"));
        Assert.NotNull(GameObject.FindWithTag("door_down"));
        Assert.NotNull(GameObject.FindWithTag("door_up"));
        Assert.False(spawn_Boss.death);
    }

    [Fact]
    public void BossFloors15And40ShowNoDownDoorRevisitedOrAfterTheBoss()
    {
        // Revisiting C15 spawns no boss and shows the hell and up doors but no down door. After a
        // boss death, C15 and H5 show only an up door.
        Floor("C15", "C", 15, enter: false);
        Assert.Equal(0, Count("boss3"));
        Assert.NotNull(GameObject.FindWithTag("door_hell"));
        Assert.NotNull(GameObject.FindWithTag("door_up"));
        Assert.Null(GameObject.FindWithTag("door_down"));
        foreach (var (scene, dungeon, floor) in new[] { ("C15", "C", 15), ("H5", "H", 40) })
        {
            var shell = Floor(scene, dungeon, floor);
            spawn_Boss.death = true;
            shell.Do("frames 1");
            Assert.NotNull(GameObject.FindWithTag("door_up"));
            Assert.Null(GameObject.FindWithTag("door_down"));
        }
    }

    [Fact]
    public void TerrainFloorsStandOnTheTerrain()
    {
        Floor("O1", "O", 16);
        // Ocean floors stand on terrain at 5.1. The down door's height follows x with slope 0.1,
        // so a door at x 10 would sit at 6.1.
        Assert.Equal(5.1f, Pos("Chara").y, 3);
        Assert.Equal("Welcome to the Ocean!\n(Restore HP, MP)", ui_text.TEXT);
        Assert.Equal(1, Count("door_castle"));
        Vector3 down = Pos("door_down(Clone)");
        Assert.Equal(5.1f + down.x * 0.1f, down.y, 3);

        Floor("O2", "O", 19);
        Assert.Equal(100f, Pos("door_jungle(Clone)").z);
        Floor("J3", "J", 25);
        Assert.Equal(1, Count("orb"));
        Assert.Equal(0, Count("door_down"));
        Floor("J1", "J", 21);
        Assert.Equal(1, Count("door_ocean"));
    }

    [Fact]
    public void IceAgeFloorsStackSlotsInTiersWithOneMineDoorAtMost()
    {
        for (int seed = 0; seed < 10; seed++)
        {
            Floor("I1", "I", 26, seed: seed);
            // Ice-age heroes start at height 100. Items and the optional mine door sit on tiers 25
            // times the values in spawn_IceAge.height.
            Assert.Equal(100f, Pos("Chara").y);
            Assert.InRange(Count("door_mine"), 0, 1);
            Assert.Equal(1, Count("door_castle"));
            var heights = Engine.Live().Where(g => g.name == "item(Clone)" || g.name == "door_mine(Clone)")
                .Select(g => g.transform.position.y);
            Assert.All(heights, y => Assert.Contains(y, spawn_IceAge.height.Select(h => 25 * h)));
        }
        Floor("I2", "I", 32);
        Assert.Equal(1, Count("orb"));
        Assert.Equal(1, Count("door_up"));
    }

    [Fact]
    public void MineDoorLeadsBackToIceAgeFloor30ByItsTableOrItsSavedLayout()
    {
        var shell = Floor("M1", "M", 33);
        // The mine's door returns to floor 30. With no saved layout it uses iceage[4] as a first
        // visit; with mList[30] = 3 it loads I3 as a revisit.
        Through(shell, "door_iceage");
        Assert.Equal("I" + ui_text.iceage[4], Engine.sceneName);
        Assert.Equal("IceAge - I30", Text("floor"));
        Assert.True(ui_text.enter);
        shell = Floor("M1", "M", 33);
        ui_text.mList[30] = 3;
        Through(shell, "door_iceage");
        Assert.Equal("I3", Engine.sceneName);
        Assert.False(ui_text.enter);
    }

    [Fact]
    public void MineAndHellFloorsWelcomeAndHoldTheirOrb()
    {
        Floor("M1", "M", 33);
        Assert.Equal("Welcome to the Mine!\n(Restore HP, MP)", ui_text.TEXT);
        Assert.Equal(1, Count("door_iceage"));
        Assert.Equal(3, spawn_Sub.merchant_pos.GetLength(0));
        Floor("M2", "M", 35);
        Assert.Equal(1, Count("orb"));
        Assert.Equal(0, Count("door_down"));
        Floor("H1", "H", 36);
        Assert.Equal("Welcome to the Hell!\n(Restore HP, MP)", ui_text.TEXT);
        Assert.NotNull(GameObject.Find("lava"));
        Floor("H2", "H", 37, final: true);
        Assert.Equal(16, Count("banshee"));
    }

    [Fact]
    public void TrainingAndSpawnFloorsUseTheirFixedPlacements()
    {
        var shell = NewRun();
        shell.Do("load Test");
        shell.Do("frames 1");
        // The training scene uses fixed placements: hero at (0, 0, -40), merchant at (30, 0, -30)
        // and exactly three monsters.
        Assert.Equal(new Vector3(0, 0, -40).ToString(), Pos("Chara").ToString());
        Assert.Equal(new Vector3(30, 0, -30).ToString(), Pos("merchant(Clone)").ToString());
        Assert.Equal(3, Count("monster") + Count("monster_range") + Count("monster_bomb"));

        shell.Do("load Spawn");
        shell.Do("frames 1");
        Assert.Equal("Next Floor", ui_text.TEXT);
        Assert.Equal(Vector3.zero.ToString(), Pos("Chara").ToString());
        // Spawn-scene items all lie on the square with half-width 30 around the origin.
        foreach (var g in Engine.Live().Where(g => g.name == "item(Clone)"))
            Assert.Equal(30f, System.Math.Max(System.Math.Abs(g.transform.position.x), System.Math.Abs(g.transform.position.z)));
    }

    [Fact]
    public void MusicFollowsTheDungeonAndFloorWithoutRestarting()
    {
        var shell = NewRun();
        var audio = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        Assert.False(audio.isPlaying);
        Through(shell, "door_down");
        Assert.Equal("Castle", audio.clip.name);
        // A cleared clip stays null while dungeon and floor are unchanged, so the manager doesn't
        // restart or reassign its music every frame.
        audio.clip = null;
        shell.Do("frames 5");
        Assert.Null(audio.clip);
        // Floor 5 switches to Boss1, H40 to Boss4, and the ocean dungeon to Ocean.
        ui_text.FLOOR = 5;
        shell.Do("frames 1");
        Assert.Equal("Boss1", audio.clip.name);
        ui_text.DUNGEON = "H";
        ui_text.FLOOR = 40;
        shell.Do("frames 1");
        Assert.Equal("Boss4", audio.clip.name);
        ui_text.DUNGEON = "O";
        shell.Do("frames 1");
        Assert.Equal("Ocean", audio.clip.name);
        Assert.True(audio.isPlaying);

        // a new run from the title: P1_1's own manager goes, and the kept one plays on
        shell.Do("load Death");
        shell.Do("frames 2");
        shell.Do("load Start");
        shell.Do("send StartButton OnClick");
        shell.Do("frames 2");
        Assert.Single(Engine.Live(), g => g.name == "SoundManager");
        Assert.Equal("Ocean", audio.clip.name);
    }

    [Fact]
    public void PointsScreenShowsThePointsAndRemovesTheRun()
    {
        var shell = NewRun();
        chara_stat.charaPOINT = 42;
        // The Victory scene shows the points and removes the hero, both cameras and the UI root.
        shell.Do("load Victory");
        shell.Do("frames 2");
        Assert.Equal("42", Text("point"));
        Assert.Null(GameObject.Find("Chara"));
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Null(GameObject.Find("MinimapCamera"));
        Assert.Null(GameObject.Find("UI"));
    }
}
