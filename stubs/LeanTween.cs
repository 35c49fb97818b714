// Working replacement of the LeanTween tween library: the calls the game's scripts make. Tweens run
// over game time from a hidden runner object, and a finished tween leaves exactly its target value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutBack, easeInOutElastic }

public class LTDescr
{
    internal Transform target;
    internal Vector3 from, to;
    internal Action<Transform, Vector3> apply;
    internal float time, passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal int loopCount;
    internal bool pingPong, destroyOnComplete, paused;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setLoopCount(int loops) { loopCount = loops; return this; }
    /// <summary>
    /// This always gives an endless ping-pong and replaces any loop count set before; LeanTween
    /// keeps an earlier nonzero count and uses -1 only when none was set.
    /// </summary>
    public LTDescr setLoopPingPong() { pingPong = true; loopCount = -1; return this; }
    public LTDescr setDestroyOnComplete(bool doesDestroy) { destroyOnComplete = doesDestroy; return this; }

    // Returns false when the tween has ended.
    internal bool Step(float deltaTime)
    {
        passed += deltaTime;
        if (passed < time)
        {
            apply(target, from + (to - from) * Ease(passed / time));
            return true;
        }
        apply(target, to);
        if (loopCount == 0 || loopCount == 1)
        {
            if (destroyOnComplete) UnityEngine.Object.Destroy(target.gameObject);
            return false;
        }
        if (loopCount > 1) loopCount--;
        if (pingPong) (from, to) = (to, from);
        else apply(target, from);
        passed = 0;
        return true;
    }

    float Ease(float t)
    {
        const float back = 1.70158f * 1.525f;
        switch (ease)
        {
            case LeanTweenType.easeInOutBack:
                t *= 2;
                if (t < 1) return 0.5f * (t * t * ((back + 1) * t - back));
                t -= 2;
                return 0.5f * (t * t * ((back + 1) * t + back) + 2);
            case LeanTweenType.easeInOutElastic:
                float wave = (float)Math.Sin((20 * t - 11.125) * (2 * Math.PI) / 4.5);
                return t < 0.5f ? -(float)Math.Pow(2, 20 * t - 10) * wave / 2 : (float)Math.Pow(2, -20 * t + 10) * wave / 2 + 1;
            default:
                return t;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rect, Vector3 to, float time)
    {
        // This tweens localPosition, whereas LeanTween.move on a RectTransform tweens
        // anchoredPosition3D, so the two can differ for an anchored element.
        return Add(rect, rect.localPosition, to, time, (t, v) => t.localPosition = v);
    }

    public static LTDescr scale(RectTransform rect, Vector3 to, float time)
    {
        return Add(rect, rect.localScale, to, time, (t, v) => t.localScale = v);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Vector3 position = gameObject.transform.localPosition;
        return Add(gameObject.transform, position, new Vector3(to, position.y, position.z), time,
            (t, v) => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z));
    }

    public static bool isTweening(RectTransform rect)
    {
        return tweens.Any(t => t.target == rect);
    }

    public static void pause(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens.Where(t => t.target != null && t.target.gameObject == gameObject)) tween.paused = true;
    }

    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(t => t.target != null && t.target.gameObject == gameObject);
    }

    static LTDescr Add(Transform target, Vector3 from, Vector3 to, float time, Action<Transform, Vector3> apply)
    {
        if (runner == null)
        {
            tweens.Clear();
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToList())
        {
            if (tween.target == null || (!tween.paused && !tween.Step(Time.deltaTime))) tweens.Remove(tween);
        }
    }
}
