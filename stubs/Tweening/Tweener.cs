// Stand-in for part of DOTween: a tweener moves one value from where it is at start-up to an end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>A tween that moves one value (through a getter and a setter) to an end value.</summary>
    public abstract class Tweener : Tween
    {
        internal float duration;
        internal float elapsed;

        internal Tweener()
        {
        }

        public override float Duration()
        {
            return duration;
        }
    }

    /// <summary>A tweener of values of type T, interpolated by the given lerp.</summary>
    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> _getter;
        private readonly DOSetter<T> _setter;
        private readonly T _endValue;
        private readonly Func<T, T, float, T> _lerp;
        private T _startValue;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            _getter = getter ?? throw new ArgumentNullException(nameof(getter));
            _setter = setter ?? throw new ArgumentNullException(nameof(setter));
            _endValue = endValue;
            _lerp = lerp;
            this.duration = duration < 0f ? 0f : duration;
        }

        internal override void Startup()
        {
            if (!TargetAlive()) return;
            try
            {
                _startValue = _getter();
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        internal override float AdvanceBody(float dt)
        {
            elapsed += dt;
            if (elapsed >= duration)
            {
                float unused = elapsed - duration;
                elapsed = duration;
                Apply(_endValue);
                return unused;
            }
            Apply(_lerp(_startValue, _endValue, EaseFormulas.Evaluate(easeType, elapsed / duration)));
            return -1f;
        }

        internal override void JumpBodyToEnd(bool nestedCallbacks)
        {
            elapsed = duration;
            Apply(_endValue);
        }

        private void Apply(T value)
        {
            if (!TargetAlive()) return;
            try
            {
                _setter(value);
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        /// <summary>Like DOTween's safe mode, a tween whose engine-object target was destroyed dies quietly.</summary>
        private bool TargetAlive()
        {
            if (target is UnityEngine.Object unityObject && unityObject == null)
            {
                KillInternal();
                return false;
            }
            return true;
        }

        private void Fail(Exception e)
        {
            Debug.LogWarning("DOTween: a tween's target or value could not be reached, so the tween was killed: " + e.Message);
            KillInternal();
        }
    }
}
