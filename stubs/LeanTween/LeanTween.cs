// Stand-in for the LeanTween tween library, written from the game's calls: scale and move tweens,
// moves along a cubic Bezier, two eases, ping-pong loops and facing along the path. Tweens advance
// once a frame on PlayerLoop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeInSine, easeInOutQuad }

public class LTBezierPath
{
    readonly Vector3[] points;

    /// <summary>Points in the order start, end control, start control, end.</summary>
    public LTBezierPath(Vector3[] points) => this.points = points;

    /// <summary>
    /// Reads only the first four points, so a longer path follows its first segment only;
    /// LeanTween's own LTBezierPath joins every group of four points into one path.
    /// </summary>
    public Vector3 point(float t)
    {
        float u = 1 - t;
        return points[0] * (u * u * u) + points[2] * (3 * u * u * t) + points[1] * (3 * u * t * t) + points[3] * (t * t * t);
    }
}

public class LTDescr
{
    internal GameObject target;
    internal float time, passed;
    internal Action<float> apply;
    internal LeanTweenType ease;
    internal int pingPongLoops;
    internal bool orientToPath2d;

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setLoopPingPong(int loops)
    {
        pingPongLoops = loops;
        return this;
    }

    public LTDescr setOrientToPath2d(bool orient)
    {
        orientToPath2d = orient;
        return this;
    }

    /// <summary>Advances by deltaTime; false once the tween has ended.</summary>
    internal bool Step()
    {
        passed += Time.deltaTime;
        float length = pingPongLoops > 0 ? time * 2 * pingPongLoops : time;
        float cycle = Math.Min(passed, length) / time;
        float t = cycle - (int)cycle;
        if (passed >= length) t = pingPongLoops > 0 ? 0 : 1;
        else if (pingPongLoops > 0 && (int)cycle % 2 == 1) t = 1 - t;
        apply(Ease(t));
        return passed < length;
    }

    float Ease(float t) => ease switch
    {
        LeanTweenType.easeInSine => 1 - MathF.Cos(t * MathF.PI / 2),
        LeanTweenType.easeInOutQuad => t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2,
        _ => t,
    };
}

public static class LeanTween
{
    static List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        var from = gameObject.transform.localScale;
        return Add(gameObject, time, f => gameObject.transform.localScale = from + (to - from) * f);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        var from = gameObject.transform.position;
        return Add(gameObject, time, f => gameObject.transform.position = from + (to - from) * f);
    }

    public static LTDescr move(GameObject gameObject, Vector3[] path, float time)
    {
        var bezier = new LTBezierPath(path);
        LTDescr tween = null;
        tween = Add(gameObject, time, f =>
        {
            var point = bezier.point(f);
            var direction = point - gameObject.transform.position;
            if (tween.orientToPath2d && direction.magnitude > 1e-6f)
                gameObject.transform.rotation = Quaternion.AngleAxis(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg, Vector3.forward);
            gameObject.transform.position = point;
        });
        return tween;
    }

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        var tween = new LTDescr { target = target, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    internal static void Step()
    {
        foreach (var tween in tweens.ToList())
            if (!tween.target || !tween.Step()) tweens.Remove(tween);
    }
}
