// Stand-in for part of DOTween: a sequence plays appended tweens, intervals and callbacks one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Plays its parts in the order they were appended. An appended tween leaves independent
    /// running and is moved by the sequence; an interval waits; a callback fires when reached.
    /// (The stand-in does not ease a sequence's own timeline: SetEase on a sequence has no effect.)
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> _parts = new List<Tween>();
        private float _duration;
        private float _elapsed;
        private int _cursor;

        internal Sequence()
        {
        }

        public override float Duration()
        {
            return _duration;
        }

        /// <summary>Adds a tween at the end; it is played by this sequence from now on.</summary>
        public Sequence Append(Tween t)
        {
            if (t == null || t == this || !t.isActive || t.sequenceParent != null) return this;
            DOTween.Unregister(t);
            t.sequenceParent = this;
            t.isPlaying = true;
            AddPart(t);
            return this;
        }

        /// <summary>Adds a wait of the given length at the end.</summary>
        public Sequence AppendInterval(float interval)
        {
            AddPart(new IntervalTween(interval) { sequenceParent = this });
            return this;
        }

        /// <summary>Adds a callback at the end; it fires when the sequence reaches it.</summary>
        public Sequence AppendCallback(TweenCallback callback)
        {
            AddPart(new CallbackTween(callback) { sequenceParent = this });
            return this;
        }

        private void AddPart(Tween t)
        {
            t.sequenceStart = _duration;
            _parts.Add(t);
            _duration += t.FullDuration;
        }

        internal override float AdvanceBody(float dt)
        {
            float from = _elapsed;
            float to = _elapsed + dt;
            while (_cursor < _parts.Count && isActive)
            {
                Tween part = _parts[_cursor];
                float partStart = part.sequenceStart;
                float partEnd = partStart + part.FullDuration;
                float fed = from > partStart ? from : partStart;
                if (to >= partEnd)
                {
                    part.Advance(partEnd - fed);
                    // Rounding may leave a part a hair short of its end: it ends here all the same.
                    part.GotoEnd(true, true);
                    _cursor++;
                    continue;
                }
                if (to > partStart) part.Advance(to - fed);
                break;
            }
            _elapsed = to;
            if (_cursor < _parts.Count) return -1f;
            float unused = to - _duration;
            _elapsed = _duration;
            return unused < 0f ? 0f : unused;
        }

        internal override void JumpBodyToEnd(bool nestedCallbacks)
        {
            while (_cursor < _parts.Count && isActive)
            {
                Tween part = _parts[_cursor];
                _cursor++;
                part.GotoEnd(nestedCallbacks, nestedCallbacks);
            }
            _elapsed = _duration;
        }

        internal override void KillInternal()
        {
            base.KillInternal();
            foreach (Tween part in _parts) part.KillInternal();
        }
    }

    /// <summary>A wait inside a sequence.</summary>
    internal sealed class IntervalTween : Tween
    {
        private readonly float _duration;
        private float _elapsed;

        public IntervalTween(float duration)
        {
            _duration = duration < 0f ? 0f : duration;
        }

        public override float Duration()
        {
            return _duration;
        }

        internal override float AdvanceBody(float dt)
        {
            _elapsed += dt;
            if (_elapsed < _duration) return -1f;
            float unused = _elapsed - _duration;
            _elapsed = _duration;
            return unused;
        }

        internal override void JumpBodyToEnd(bool nestedCallbacks)
        {
            _elapsed = _duration;
        }
    }

    /// <summary>A callback inside a sequence: a part of no length whose OnComplete is the callback.</summary>
    internal sealed class CallbackTween : Tween
    {
        public CallbackTween(TweenCallback callback)
        {
            onComplete = callback;
        }

        public override float Duration()
        {
            return 0f;
        }

        internal override float AdvanceBody(float dt)
        {
            return dt;
        }

        internal override void JumpBodyToEnd(bool nestedCallbacks)
        {
        }
    }
}
