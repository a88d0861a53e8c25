// Stand-in for the LeanTween tween library: move, scale and delayed-call tweens kept in a list on
// one runner object ("LeanTween") and advanced every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutSine, easeSpring }

public static class LeanTween
{
    private static LeanTweenRunner runner;

    public static LTDescr move(RectTransform rt, Vector3 to, float time)
    {
        return Add(new LTDescr(rt, rt, rt.localPosition, to, time, true));
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(new LTDescr(go, go.transform, go.transform.localScale, to, time, false));
    }

    public static LTDescr delayedCall(float delay, Action callback)
    {
        return Add(new LTDescr(null, null, Vector3.zero, Vector3.zero, delay, false).setOnComplete(callback));
    }

    // A scene load destroys the runner; the next tween then makes a new one in the current scene.
    private static LTDescr Add(LTDescr tween)
    {
        if (runner == null) runner = new GameObject("LeanTween").AddComponent<LeanTweenRunner>();
        runner.Add(tween);
        return tween;
    }
}

public class LeanTweenRunner : MonoBehaviour
{
    private readonly List<LTDescr> tweens = new List<LTDescr>();

    internal void Add(LTDescr tween) { tweens.Add(tween); }

    // Iterates over a copy, since callbacks may start new tweens.
    private void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tween.Step()) continue;
            tweens.Remove(tween);
            tween.Complete();
        }
    }
}

public class LTDescr
{
    private readonly UnityEngine.Object owner;   // null for a delayed call
    private readonly Transform target;
    private readonly Vector3 from, to;
    private readonly float time;
    private readonly bool isMove;
    private float elapsed;
    private LeanTweenType ease = LeanTweenType.linear;
    private bool unscaled, pingPong;
    private Action onComplete;

    internal LTDescr(UnityEngine.Object owner, Transform target, Vector3 from, Vector3 to, float time, bool isMove)
    {
        this.owner = owner;
        this.target = target;
        this.from = from;
        this.to = to;
        this.time = time;
        this.isMove = isMove;
    }

    public LTDescr setEaseSpring() { ease = LeanTweenType.easeSpring; return this; }
    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setEaseLinear() { ease = LeanTweenType.linear; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { unscaled = ignore; return this; }
    public LTDescr setOnComplete(Action callback) { onComplete = callback; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    // Advances one frame; true when the tween is over (finished, or its target was destroyed).
    internal bool Step()
    {
        bool hasTarget = !ReferenceEquals(owner, null);
        if (hasTarget && owner == null) { onComplete = null; return true; }
        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (pingPong && time > 0f)
        {
            elapsed %= 2f * time;
            float p = elapsed / time;
            Set(Ease(p <= 1f ? p : 2f - p));
            return false;
        }
        if (elapsed < time) { Set(Ease(elapsed / time)); return false; }
        if (hasTarget) Write(to);
        return true;
    }

    internal void Complete()
    {
        if (onComplete != null) onComplete();
    }

    private void Set(float t)
    {
        if (!ReferenceEquals(owner, null)) Write(from + (to - from) * t);
    }

    private void Write(Vector3 value)
    {
        if (isMove) target.localPosition = value; else target.localScale = value;
    }

    private float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeInOutSine: return 0.5f - 0.5f * MathF.Cos(MathF.PI * t);
            // Overshoots, swings back and settles: 1 at t = 1.
            case LeanTweenType.easeSpring: float r = 1f - t; return 1f - MathF.Cos(2.5f * MathF.PI * t) * r * r * r;
            default: return t;
        }
    }
}
