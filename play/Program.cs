// The start program: it does the engine's part for the scripts in src/, building each scene's
// objects (Scenes.cs), running frames and taking typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        var shell = new Shell(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null) shell.Do(line);
    }
}

/// <summary>Reads the commands of the start: frames, press, release, axis, send, gui, load, show, list.</summary>
public class Shell
{
    public const float Frame = 1f / 60f;
    readonly TextWriter output;
    static Dictionary<FieldInfo, object> initial;

    /// <summary>A new run, in the title scene.</summary>
    public Shell(TextWriter output)
    {
        this.output = output;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        NewRun();
        Engine.Reset();
        Engine.sceneBuilder = Scenes.Builder;
        Engine.Load("Start");
    }

    /// <summary>The scripts' static fields as a newly started program holds them, like Unity's domain reload.</summary>
    static void NewRun()
    {
        var fields = typeof(Shell).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t))
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        object Copy(object v) => v is Array a ? a.Clone() : v;
        if (initial == null) initial = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
        else foreach (var f in initial) f.Key.SetValue(null, Copy(f.Value));
    }

    public void Do(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : "";
        switch (w.Length == 0 ? "frames" : w[0])
        {
            case "frames":
                int n = w.Length > 1 ? int.Parse(w[1]) : 1;
                for (int i = 0; i < n; i++) Engine.Step(Frame);
                break;
            case "press": Input.Press(w[1]); break;
            case "release": Input.Release(w[1]); break;
            case "axis": Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
            case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            case "gui":
                Engine.guiClick = rest;
                Engine.Step(Frame);
                break;
            case "load":
                if (!Engine.Load(rest)) output.WriteLine($"scene {rest} cannot be built");
                break;
            case "show": Show(); break;
            case "list": List(); break;
            default: output.WriteLine("unknown command: " + w[0]); break;
        }
    }

    void Send(string target, string message, string party)
    {
        GameObject o = GameObject.Find(target), p = party == null ? null : GameObject.Find(party);
        if (o == null || (party != null && p == null))
        {
            output.WriteLine($"no object {(o == null ? target : party)}");
            return;
        }
        object arg = null;
        if (p != null && message.StartsWith("OnTrigger")) arg = p.GetComponent<Collider>() ?? p.AddComponent<Collider>();
        else if (p != null && message.StartsWith("OnCollision")) arg = new Collision(p);
        o.SendMessage(message, arg);
    }

    void Show()
    {
        output.WriteLine("scene " + Engine.sceneName);
        foreach (var g in Engine.Live())
            foreach (var t in g.GetComponents<Text>())
                output.WriteLine($"{g.name}: {t.text.Replace("\n", "\\n")}");
        foreach (var l in Engine.guiLines) output.WriteLine("gui " + l.Replace("\n", "\\n"));
        foreach (var a in Engine.Live().SelectMany(g => g.GetComponents<AudioSource>()).Where(a => a.isPlaying && a.clip != null))
            output.WriteLine("playing " + a.clip.name);
    }

    void List()
    {
        foreach (var g in Engine.Live())
        {
            string s = $"{g.name} [{g.tag}] pos {g.transform.position} rot {g.transform.eulerAngles}";
            foreach (var c in g.GetComponents<Component>())
            {
                if (c is Animator an && an.Bools.Any()) s += " anim{" + string.Join(",", an.Bools.Select(b => $"{b.Key}={b.Value}")) + "}";
                if (c is Image im) s += $" fill {im.fillAmount:0.00} alpha {im.color.a:0.00}";
                if (c is Slider sl) s += $" value {sl.value:0.00}";
                if (c is Renderer r) s += $" alpha {r.material.color.a:0.00}";
            }
            output.WriteLine(s);
        }
    }
}
