// Stand-in for the iTween tween library: each tween is an iTween component added to its target
// GameObject and advanced in its own Update (MoveTo, ScaleTo, RotateTo and PunchScale only).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBounce }
    public enum LoopType { none, pingPong }

    private enum Kind { Move, Scale, Rotate, Punch }

    // The punch rings as sin(Ring t) e^(-Damp t), divided by its first peak so it swells out by
    // exactly the amount before settling back.
    private const float Ring = 6f * MathF.PI, Damp = 6f;
    private static readonly float PunchPeak = PeakOfPunch();

    private Kind kind;
    private readonly float?[] axis = new float?[3];   // the "x", "y", "z" values; null where not given
    private float duration = 1f, delay, waited, elapsed;
    private EaseType ease = EaseType.linear;
    private LoopType loop = LoopType.none;
    private bool isLocal, running;
    private Vector3 from, to;                           // for a punch, "to" holds the amount

    public static Hashtable Hash(params object[] args)
    {
        // The real iTween.Hash logs an error and returns null for an odd number of arguments. This
        // stub throws instead.
        if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash takes key, value pairs.");
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

    private static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        string[] names = { "x", "y", "z" };
        for (int i = 0; i < 3; i++)
            if (args[names[i]] != null) tween.axis[i] = Convert.ToSingle(args[names[i]]);
        if (args["time"] != null) tween.duration = Convert.ToSingle(args["time"]);
        if (args["delay"] != null) tween.delay = Convert.ToSingle(args["delay"]);
        // The real library also accepts an ease type given by name as a string. This cast throws
        // on a string.
        if (args["easetype"] != null) tween.ease = (EaseType)args["easetype"];
        if (args["looptype"] != null) tween.loop = (LoopType)args["looptype"];
        if (args["islocal"] != null) tween.isLocal = (bool)args["islocal"];
    }

    private void Update()
    {
        float dt = Time.deltaTime;
        if (!running)
        {
            waited += dt;
            if (waited < delay) return;
            Begin();
            elapsed = waited - delay;
        }
        else elapsed += dt;

        if (loop == LoopType.pingPong && duration > 0f)
        {
            elapsed %= 2f * duration;
            float p = elapsed / duration;
            Apply(Ease(p <= 1f ? p : 2f - p));
        }
        else if (elapsed < duration) Apply(Ease(elapsed / duration));
        else
        {
            Write(kind == Kind.Punch ? from : to);
            if (loop == LoopType.none) Destroy(this);
        }
    }

    // Reads the start value now, after the delay, and works out the end value from it.
    private void Begin()
    {
        running = true;
        from = Read();
        to = new Vector3(Goal(0, from.x), Goal(1, from.y), Goal(2, from.z));
    }

    private float Goal(int i, float start)
    {
        if (!axis[i].HasValue) return kind == Kind.Punch ? 0f : start;
        float goal = axis[i].Value;
        return kind == Kind.Rotate ? start + Mathf.DeltaAngle(start, goal) : goal;
    }

    private void Apply(float t)
    {
        if (kind == Kind.Punch) Write(from + to * Punch(t));
        else Write(from + (to - from) * t);
    }

    private Vector3 Read()
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move: return isLocal ? t.localPosition : t.position;
            case Kind.Rotate: return isLocal ? t.localEulerAngles : t.eulerAngles;
            default: return t.localScale;
        }
    }

    private void Write(Vector3 value)
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Move: if (isLocal) t.localPosition = value; else t.position = value; break;
            case Kind.Rotate: if (isLocal) t.localEulerAngles = value; else t.eulerAngles = value; break;
            default: t.localScale = value; break;
        }
    }

    private float Ease(float t)
    {
        if (ease != EaseType.easeInOutBounce) return t;
        return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) * 0.5f : (1f + BounceOut(2f * t - 1f)) * 0.5f;
    }

    // Four falling arcs, each lower than the last, landing at 1.
    private static float BounceOut(float t)
    {
        const float k = 7.5625f, w = 2.75f;
        if (t < 1f / w) return k * t * t;
        if (t < 2f / w) { t -= 1.5f / w; return k * t * t + 0.75f; }
        if (t < 2.5f / w) { t -= 2.25f / w; return k * t * t + 0.9375f; }
        t -= 2.625f / w;
        return k * t * t + 0.984375f;
    }

    private static float Punch(float t) { return MathF.Sin(Ring * t) * MathF.Exp(-Damp * t) / PunchPeak; }

    private static float PeakOfPunch()
    {
        float t = MathF.Atan(Ring / Damp) / Ring;
        return MathF.Sin(Ring * t) * MathF.Exp(-Damp * t);
    }
}
