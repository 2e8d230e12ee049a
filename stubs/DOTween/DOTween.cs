// Stand-in for the DOTween plug-in (DG.Tweening): float tweens and Transform.DOLocalMove that
// advance with the engine's frames. Not the plug-in; plain C# for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
    }

    public class Tweener
    {
        private readonly Action<float> apply;
        private readonly float duration;
        private float delay;
        private float elapsed;
        private Action onUpdate;
        private Action onComplete;
        internal bool killed;

        internal Tweener(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            DOTween.running.Add(this);
        }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        public Tweener OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        /// <summary>
        /// The ease is ignored and every tween moves linearly, unlike DOTween, whose tweens follow
        /// the chosen ease and default to OutQuad.
        /// </summary>
        public Tweener SetEase(Ease ease)
        {
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        /// <summary>Moves the tween on by dt; true while it still runs.</summary>
        internal bool Advance(float dt)
        {
            if (killed)
            {
                return false;
            }
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 1e-4f)
                {
                    return true;
                }
                dt = -delay;
                delay = 0;
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            if (t >= 1 - 1e-4f)
            {
                t = 1;
            }
            apply(t);
            onUpdate?.Invoke();
            if (t == 1)
            {
                killed = true;
                onComplete?.Invoke();
                return false;
            }
            return true;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween. A null tween is ignored.</summary>
        public static void Kill(this Tweener t, bool complete = false)
        {
            // The complete flag is ignored: the tween only stops where it is, unlike DOTween,
            // where Kill(true) first sets the end value and fires OnComplete.
            if (t != null)
            {
                t.killed = true;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> running = new List<Tweener>();

        static DOTween()
        {
            Engine.FrameSystems += () =>
            {
                foreach (var t in running.ToArray())
                {
                    if (!t.Advance(Time.deltaTime))
                    {
                        running.Remove(t);
                    }
                }
            };
            Engine.Resetting += running.Clear;
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = float.NaN;
            return new Tweener(p =>
            {
                if (float.IsNaN(start))
                {
                    start = getter();
                }
                setter(p < 1 ? start + (endValue - start) * p : endValue);
            }, duration);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            bool begun = false;
            return DOTween.To(() => 0f, p =>
            {
                if (!begun)
                {
                    start = target.localPosition;
                    begun = true;
                }
                target.localPosition = p < 1 ? start + (endValue - start) * p : endValue;
            }, 1f, duration);
        }
    }
}
