// Stand-in for LeanTween's LTDescr: one running tween - what it changes, from where to where, over
// how long, after what delay and along which ease.
using System;
using UnityEngine;

public class LTDescr
{
    /// <summary>Seconds to wait before the tween starts.</summary>
    public float delay;

    internal GameObject gameObject;
    internal float time;
    internal LeanTweenType tweenType = LeanTweenType.linear;
    internal Func<Vector3> read;
    internal Action<Vector3> write;
    /// <summary>Turns the target into the end point to tween towards, given the start (rotations take the short way).</summary>
    internal Func<Vector3, Vector3, Vector3> endFrom = (from, to) => to;
    internal Vector3 from, to, end;
    bool hasFrom, started;
    float elapsed;

    public LTDescr setEase(LeanTweenType easeType)
    {
        tweenType = easeType;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setFrom(Vector3 from)
    {
        this.from = from;
        hasFrom = true;
        return this;
    }

    /// <summary>Advances the tween by one frame; true when it has reached its target.</summary>
    internal bool Step(float deltaTime)
    {
        elapsed += deltaTime;
        if (elapsed < delay - 0.0001f) return false;
        if (!started)
        {
            started = true;
            if (!hasFrom) from = read();
            end = endFrom(from, to);
        }
        float passed = elapsed - Mathf.Max(0f, delay);
        float ratio = time <= 0f ? 1f : Mathf.Clamp01(passed / time);
        if (ratio >= 1f - 0.0001f)
        {
            write(to);
            return true;
        }
        write(from + (end - from) * Ease(tweenType, ratio));
        return false;
    }

    static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeOutCirc:
                t -= 1f;
                return Mathf.Sqrt(1f - t * t);
            case LeanTweenType.easeOutBounce:
                const float k = 7.5625f, d = 2.75f;
                if (t < 1f / d) return k * t * t;
                if (t < 2f / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
                if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
                t -= 2.625f / d;
                return k * t * t + 0.984375f;
            default:
                return t;
        }
    }
}
