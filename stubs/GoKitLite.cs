// Stand-in for the GoKitLite tween library: a small working replacement written from its callers.
// Its tweens step in its Update, once each frame of the engine stand-in; ids start at 1.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoKitLiteEasing
{
    public static class Quadratic
    {
        public static float EaseIn(float t) => t * t;
        public static float EaseOut(float t) => t * (2f - t);
    }
}

public class GoKitLite : MonoBehaviour
{
    public class Tween
    {
        internal int id;
        internal Transform target;
        internal float duration, delay, elapsed;
        internal Vector3 from, to;
        internal bool relative, started;
        internal Func<float, float> easing;
        internal Action<Transform> onComplete;

        public Tween setCompletionHandler(Action<Transform> handler) { onComplete = handler; return this; }
        public int getId() => id;
    }

    static GoKitLite _instance;
    public static GoKitLite instance => _instance ?? (_instance = new GameObject("GoKitLite").AddComponent<GoKitLite>());

    readonly List<Tween> _tweens = new List<Tween>();
    int _lastId;

    /// Scales to the target after the delay; with isRelative the target is a factor of the scale
    /// the transform has when the tween begins.
    public Tween scaleTo(Transform target, float duration, Vector3 targetScale, float delay, Func<float, float> easing, bool isRelative = false)
    {
        Tween tween = new Tween { id = ++_lastId, target = target, duration = duration, to = targetScale, delay = delay, easing = easing, relative = isRelative };
        _tweens.Add(tween);
        return tween;
    }

    /// Stops the tween; with complete it first jumps to its end and calls its handler.
    public void stopTween(int id, bool complete)
    {
        Tween tween = _tweens.Find(t => t.id == id);
        if (tween != null && complete) Step(tween, tween.delay + tween.duration);
        _tweens.Remove(tween);
    }

    void Update()
    {
        foreach (Tween tween in _tweens.ToArray()) Step(tween, tween.elapsed + Time.deltaTime);
    }

    void Step(Tween tween, float elapsed)
    {
        tween.elapsed = elapsed;
        if (elapsed < tween.delay) return;
        if (!tween.started)
        {
            tween.started = true;
            tween.from = tween.target.localScale;
            if (tween.relative) tween.to = Vector3.Scale(tween.from, tween.to);
        }
        float progress = Mathf.Min((elapsed - tween.delay) / tween.duration, 1f);
        tween.target.localScale = tween.from + (tween.to - tween.from) * tween.easing(progress);
        if (progress >= 1f && _tweens.Remove(tween)) tween.onComplete?.Invoke(tween.target);
    }

    void OnDestroy() { _instance = null; }
}
