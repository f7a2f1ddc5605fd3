// The scenes of the start program, built as the game's scenes hold them: names, tags, components,
// inspector values and children. Prefabs are held outside the scene.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The builder of a scene by name, or null where there is none.</summary>
    public static Action Builder(string name)
    {
        switch (name)
        {
            case "Start": return Title;
            case "Samples": return Samples;
        }
        return null;
    }

    static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static T Ui<T>(string name, Transform parent) where T : Graphic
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
}
