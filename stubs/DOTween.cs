// Small working replacement for the DOTween library, which NuGet does not serve: only the members
// that src/ calls. Tweens move their value over game time, stepped by the host after each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly double start = Host.now;
        readonly float duration;
        readonly Action<float> apply;
        readonly object target;
        /// <summary>
        /// With no SetEase a tween here moves linearly, unlike DOTween, whose default ease is
        /// OutQuad.
        /// </summary>
        Ease ease;
        Action onComplete;

        internal Tween(float duration, Action<float> apply, object target = null)
        {
            this.duration = duration;
            this.apply = apply;
            this.target = target;
            running.Add(this);
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static void Kill(object target) => running.RemoveAll(t => t.target == target);

        internal static void Step()
        {
            foreach (Tween t in running.ToArray())
            {
                float p = (float)Math.Min((Host.now - t.start) / t.duration, 1);
                t.apply(t.ease == Ease.OutBack ? OutBack(p) : p);
                if (p < 1) continue;
                running.Remove(t);
                t.onComplete?.Invoke();
            }
        }

        // Passes 1 before it settles there.
        static float OutBack(float p)
        {
            const float s = 1.70158f;
            p -= 1;
            return p * p * ((s + 1) * p + s) + 1;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            return new Tween(duration, p => target.volume = from + (endValue - from) * p, target);
        }

        // Stops the target's tweens where they stand, without their OnComplete.
        public static void DOKill(this Component target) => Tween.Kill(target);

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(duration, p => target.localScale = from + (Vector3.one * endValue - from) * p, target);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, Action callback) => new Tween(delay, p => { }).OnComplete(callback);
    }
}
