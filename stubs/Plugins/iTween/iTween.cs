// Stand-in for the iTween tweening plugin, written for this project from how src/ calls it:
// ValueTo, ScaleTo, MoveTo and RotateTo with the keys time, easetype, loopType (loop, pingPong),
// onupdate, oncomplete, oncompletetarget and islocal, read without regard to case. The tween is
// a component on its object and dies with it; callbacks go by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Value, Scale, Move, Rotate }

    Kind kind;
    Hashtable args;
    float duration, elapsed;
    bool pingPongBack;
    Vector3 from, to;
    bool started;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) h[e.Key] = e.Value;
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = h;
        t.duration = h.ContainsKey("time") ? Convert.ToSingle(h["time"]) : 1f;
        t.Begin();
    }

    bool IsLocal { get { return args.ContainsKey("islocal") && Convert.ToBoolean(args["islocal"]); } }

    Vector3 Current
    {
        get
        {
            switch (kind)
            {
                case Kind.Scale: return transform.localScale;
                case Kind.Move: return IsLocal ? transform.localPosition : transform.position;
                case Kind.Rotate: return IsLocal ? transform.localEulerAngles : transform.eulerAngles;
            }
            return Vector3.zero;
        }
    }

    void Begin()
    {
        if (kind == Kind.Value)
        {
            // Reads from and to only as single numbers, while iTween's ValueTo also tweens
            // Vector2, Vector3, Color and Rect values.
            from = new Vector3(Convert.ToSingle(args["from"]), 0, 0);
            to = new Vector3(Convert.ToSingle(args["to"]), 0, 0);
        }
        else
        {
            from = Current;
            // Only the x, y and z keys set the goal here. A position, scale or rotation key, which
            // iTween accepts as a Vector3, is ignored, so those axes stay where they are.
            to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
        }
        started = true;
    }

    float Axis(string key, float current) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current; }

    void Update()
    {
        if (!started) return;
        elapsed += Time.deltaTime;
        float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        float e = Ease(args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo", pingPongBack ? 1 - p : p);
        Apply(new Vector3(Mathf.LerpUnclamped(from.x, to.x, e), Mathf.LerpUnclamped(from.y, to.y, e), Mathf.LerpUnclamped(from.z, to.z, e)));
        if (p < 1) return;
        string loop = args.ContainsKey("looptype") ? args["looptype"].ToString() : "none";
        if (loop.Equals("loop", StringComparison.OrdinalIgnoreCase)) { elapsed = 0; return; }
        if (loop.Equals("pingPong", StringComparison.OrdinalIgnoreCase)) { elapsed = 0; pingPongBack = !pingPongBack; return; }
        started = false;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            var target = args.ContainsKey("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
            if (target != null) target.SendMessage(args["oncomplete"].ToString());
        }
    }

    void Apply(Vector3 v)
    {
        switch (kind)
        {
            case Kind.Value:
                if (args.ContainsKey("onupdate")) gameObject.SendMessage(args["onupdate"].ToString(), v.x);
                break;
            case Kind.Scale: transform.localScale = v; break;
            case Kind.Move: if (IsLocal) transform.localPosition = v; else transform.position = v; break;
            case Kind.Rotate: if (IsLocal) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
        }
    }

    static float Ease(string type, float t)
    {
        const float s = 1.70158f;
        switch (type.ToLowerInvariant())
        {
            case "linear": return t;
            case "easeinquad": return t * t;
            case "easeoutquad": return -t * (t - 2);
            case "easeoutcubic": t -= 1; return t * t * t + 1;
            case "easeinback": return t * t * ((s + 1) * t - s);
            case "easeoutback": t -= 1; return t * t * ((s + 1) * t + s) + 1;
            case "easeoutbounce":
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + .75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + .9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + .984375f;
            // Any ease type not listed above, easeInOutSine or spring for example, falls back to
            // this easeOutExpo curve in this stub, while iTween gives each of its ease types its
            // own curve.
            default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }
}
