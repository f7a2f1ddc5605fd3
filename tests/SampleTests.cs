/*
 * Each test drives a Shell whose text commands load a scene, advance frames and send messages to
 * named objects, then checks transforms, Animator flags and the lists that Engine records for GUI
 * lines and opened URLs. Engine's fields are static and shared by every test, so test
 * parallelization is turned off for the assembly.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SampleTests
{
    /// <summary>
    /// Output goes to TextWriter.Null and is discarded; every test except the title one starts from
    /// the scene loaded here.
    /// </summary>
    static Shell Run(string scene)
    {
        var shell = new Shell(TextWriter.Null);
        shell.Do("load " + scene);
        return shell;
    }

    /// <summary>
    /// GameObject.Find gives null for a missing name, so a typo here fails with a
    /// NullReferenceException rather than an assertion.
    /// </summary>
    static Vector3 Pos(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void TitleFadesOutThenHidesAndStartLoadsTheRun()
    {
        string asked = null;
        var shell = new Shell(TextWriter.Null);
        var builder = Engine.sceneBuilder;
        // Wraps the current scene builder so the test can record which scene name is requested
        // while the load still goes ahead.
        Engine.sceneBuilder = name => { asked = name; return builder(name); };
        var fade = GameObject.Find("Fade").GetComponent<Image>();
        shell.Do("frames 50");
        // After 50 frames the fade's alpha is about halfway, and by frame 110 the Fade object is
        // gone.
        Assert.InRange(fade.color.a, 0.45f, 0.55f);
        shell.Do("frames 60");
        Assert.Null(GameObject.Find("Fade"));
        shell.Do("send StartButton OnClick");
        shell.Do("frames 1");
        Assert.Equal("P1_1", asked);
    }

    [Fact]
    public void MoveSamplePingPongsTwoOnX()
    {
        var shell = Run("Samples");
        float x = Pos("MoveBox").x;
        shell.Do("frames 6");
        // The first 6 frames leave the box where it started; the next 60 move it 2 units along x,
        // and the 60 after that bring it back.
        Assert.Equal(x, Pos("MoveBox").x, 3);
        shell.Do("frames 60");
        Assert.Equal(x + 2, Pos("MoveBox").x, 2);
        shell.Do("frames 60");
        Assert.Equal(x, Pos("MoveBox").x, 2);
    }

    [Fact]
    public void RotateSampleTurnsAQuarterOnXAndBack()
    {
        var shell = Run("Samples");
        shell.Do("frames 24");
        // localRotation.x is a quaternion component, so 0 means no turn about x, while
        // eulerAngles.x is checked in degrees.
        Assert.Equal(0f, GameObject.Find("RotateBox").transform.localRotation.x, 3);
        shell.Do("frames 60");
        Assert.Equal(90f, GameObject.Find("RotateBox").transform.eulerAngles.x, 1);
        shell.Do("frames 60");
        Assert.Equal(0f, GameObject.Find("RotateBox").transform.localRotation.x, 3);
    }

    [Fact]
    public void SampleInfoDrawsItsLinesAndOpensTheAddressOnlyOnClick()
    {
        var shell = Run("Samples");
        shell.Do("frames 2");
        Assert.Equal(3, Engine.guiLines.Count);
        Assert.Equal("[http://itween.pixelplacement.com]", Engine.guiLines[2]);
        Assert.Empty(Engine.openedURLs);
        // A click on any other GUI text must open nothing.
        shell.Do("gui something else");
        Assert.Empty(Engine.openedURLs);
        shell.Do("gui http://itween.pixelplacement.com");
        Assert.Equal(new[] { "http://itween.pixelplacement.com" }, Engine.openedURLs);
    }

    [Fact]
    public void ModelTestScriptsOpenLiftSpinAndWalk()
    {
        var shell = Run("Samples");
        shell.Do("frames 1");
        var door = GameObject.Find("Door").GetComponent<Animator>();
        shell.Do("send Door OnMouseDown");
        Assert.True(door.GetBool("open"));
        shell.Do("send Door OnMouseDown");
        Assert.False(door.GetBool("open"));

        shell.Do("frames 89");
        // At frame 90 the platform's height follows sin(time)/2 + 0.5, which stays between 0 and
        // 1.
        Assert.Equal(Mathf.Sin(Time.time) / 2 + 0.5f, Pos("Platform").y, 3);
        Assert.Equal(135f, GameObject.Find("Slime").transform.eulerAngles.y, 1);
        Assert.True(Pos("Slime").x > 1f);
        shell.Do("frames 150");
        // 240 frames: the spinner has turned 1200 degrees, the slime a whole circle back to its start
        Assert.Equal(120f, GameObject.Find("Spinner").transform.eulerAngles.y, 1);
        Assert.Equal(0f, Pos("Slime").x, 1);
        Assert.Equal(-10f, Pos("Slime").z, 1);
    }

    [Fact]
    public void PlayerJumpsOnceUntilLandedAndAQuarterSecondPassed()
    {
        var shell = Run("Samples");
        shell.Do("frames 1");
        var player = GameObject.Find("Player");
        var anim = player.GetComponent<Animator>();
        var body = player.GetComponent<Rigidbody>();
        shell.Do("send Player OnMouseDown");
        Assert.True(anim.GetBool("jump"));
        Assert.Equal(4f, body.velocity.y, 3);
        shell.Do("send Player OnMouseDown");
        // A second click while airborne leaves the velocity at 4.
        Assert.Equal(4f, body.velocity.y, 3);
        shell.Do("send Player OnCollisionEnter Door");
        Assert.True(anim.GetBool("land"));
        Assert.False(anim.GetBool("jump"));
        shell.Do("frames 10");
        shell.Do("send Player OnMouseDown");
        Assert.Equal(4f, body.velocity.y, 3);
        // 10 frames after landing is too soon to jump, but 16 frames is enough; the result of 8
        // shows the jump adds 4 to the upward velocity already there.
        shell.Do("frames 6");
        shell.Do("send Player OnMouseDown");
        Assert.Equal(8f, body.velocity.y, 3);
        Assert.True(anim.GetBool("jump"));
    }
}
