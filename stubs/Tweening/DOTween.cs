// Stand-in for part of DOTween: the static entry point and the list of running tweens.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Creates tweens and keeps the running ones. A hidden GameObject "[DOTween]" with a runner
    /// component advances them every frame by Time.deltaTime; it is made on first need and made
    /// again if it was destroyed (the tweens of the old world are then dropped).
    /// </summary>
    public static class DOTween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        private static DOTweenComponent _runner;

        /// <summary>Makes the runner ready. Calling it is optional: tweens make it when needed.</summary>
        public static void Init()
        {
            EnsureRunner();
        }

        /// <summary>A new, empty sequence, playing.</summary>
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            Register(sequence);
            return sequence;
        }

        /// <summary>A tweener that moves a float through the getter and setter to endValue over duration seconds.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Create(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        /// <summary>Completes every running tween whose target is the given object; returns how many.</summary>
        public static int Complete(object target)
        {
            int count = 0;
            foreach (Tween t in Running.ToArray())
            {
                if (!ReferenceEquals(t.target, target) || !t.isActive || t.isComplete) continue;
                t.Complete();
                count++;
            }
            return count;
        }

        internal static Tweener Create<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            System.Func<T, T, float, T> lerp)
        {
            var tweener = new TweenerCore<T>(getter, setter, endValue, duration, lerp);
            Register(tweener);
            return tweener;
        }

        /// <summary>Kills every running tween whose target is the given object; returns how many.</summary>
        internal static int KillByTarget(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in Running.ToArray())
            {
                if (!ReferenceEquals(t.target, target) || !t.isActive) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        internal static void Register(Tween t)
        {
            EnsureRunner();
            Running.Add(t);
        }

        internal static void Unregister(Tween t)
        {
            Running.Remove(t);
        }

        /// <summary>One frame: advances every independent, playing tween; a tween that ends is killed.</summary>
        internal static void Step(float dt)
        {
            if (Running.Count == 0) return;
            foreach (Tween t in Running.ToArray())
            {
                if (!t.isActive || !t.isPlaying || t.isComplete || t.sequenceParent != null) continue;
                // As in DOTween's safe mode, a tween whose target object was destroyed is killed.
                if (t.target is Object destroyed && destroyed == null)
                {
                    t.KillInternal();
                    continue;
                }
                float unused = t.Advance(dt);
                if (unused >= 0f && t.isActive) t.KillInternal();
            }
        }

        private static void EnsureRunner()
        {
            if (_runner != null) return;
            if (!ReferenceEquals(_runner, null))
            {
                // The old runner was destroyed with its world: its tweens die with it.
                foreach (Tween t in Running.ToArray()) t.KillInternal();
                Running.Clear();
            }
            var go = new GameObject("[DOTween]");
            _runner = go.AddComponent<DOTweenComponent>();
        }
    }
}
