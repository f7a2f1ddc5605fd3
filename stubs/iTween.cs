// iTween stand-in: a small working replacement, written from src/'s calls, of the third-party tween
// library's Hash, MoveBy and RotateBy. It runs as a component on the target, so the frame loop drives it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool rotate;
    Vector3 amount, from;
    float time = 1f, delay, elapsed;
    string easeType = "easeOutExpo", loopType = "none";

    /// <summary>Key, value pairs into a Hashtable.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the object by x, y, z over "time" seconds after "delay".</summary>
    public static void MoveBy(GameObject target, Hashtable args) => Add(target, args, false, 1f);

    /// <summary>Turns the object by x, y, z whole turns over "time" seconds after "delay".</summary>
    public static void RotateBy(GameObject target, Hashtable args) => Add(target, args, true, 360f);

    static void Add(GameObject target, Hashtable args, bool rotate, float scale)
    {
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.amount = new Vector3(Number(args, "x") * scale, Number(args, "y") * scale, Number(args, "z") * scale);
        if (args.ContainsKey("time")) tween.time = Number(args, "time");
        tween.delay = Number(args, "delay");
        if (args.ContainsKey("easeType")) tween.easeType = (string)args["easeType"];
        if (args.ContainsKey("loopType")) tween.loopType = (string)args["loopType"];
    }

    static float Number(Hashtable args, string key) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f;

    void Start()
    {
        from = rotate ? transform.localEulerAngles : transform.localPosition;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float run = (elapsed - delay) / time;
        float t;
        if (loopType == "pingPong")
        {
            float leg = run % 2f;
            t = leg <= 1f ? Ease(leg) : Ease(2f - leg);
        }
        else if (loopType == "loop")
            t = Ease(run % 1f);
        else
        {
            t = Ease(Mathf.Clamp01(run));
            if (run >= 1f) Destroy(this);
        }
        Vector3 value = from + amount * t;
        if (rotate) transform.localEulerAngles = value;
        else transform.localPosition = value;
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case "linear":
                return t;
            case "easeInOutExpo":
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
            case "easeInOutBack":
                const float s = 1.70158f * 1.525f;
                return t < 0.5f
                    ? (2f * t) * (2f * t) * ((s + 1f) * 2f * t - s) / 2f
                    : ((2f * t - 2f) * (2f * t - 2f) * ((s + 1f) * (2f * t - 2f) + s) + 2f) / 2f;
            default: // easeOutExpo, iTween's default
                return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }
}
