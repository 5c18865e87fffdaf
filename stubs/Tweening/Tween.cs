// Stand-in for part of DOTween: the base of tweeners and sequences (state, delay, callbacks, control).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A tween or a sequence. It plays on creation, waits its delay, moves over its duration on the
    /// frames (DOTween's runner advances it by Time.deltaTime), fires OnUpdate each step and
    /// OnComplete at the end, and is then killed. A tween appended to a Sequence is played by it.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal Ease easeType = Ease.OutQuad;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal bool isActive = true;
        internal bool isComplete;
        internal Sequence sequenceParent;
        internal float sequenceStart;

        private float _delayElapsed;
        private bool _started;

        internal Tween()
        {
        }

        /// <summary>Length of the tween, its own delay excluded.</summary>
        public abstract float Duration();

        /// <summary>Delay plus duration: the time the tween takes inside a sequence.</summary>
        internal float FullDuration => delay + Duration();

        /// <summary>True while the tween is alive, not paused and not complete.</summary>
        public bool IsPlaying()
        {
            return isActive && isPlaying && !isComplete;
        }

        /// <summary>
        /// Sends the tween to its end and fires its OnUpdate and OnComplete, then kills it. For a
        /// sequence, withCallbacks also fires the callbacks of its parts on the way; otherwise they
        /// are skipped. Tweens inside a sequence are controlled by the sequence and ignore this.
        /// </summary>
        public void Complete(bool withCallbacks = false)
        {
            if (!isActive || isComplete || sequenceParent != null) return;
            GotoEnd(true, withCallbacks);
            KillInternal();
        }

        /// <summary>Kills the tween (completing it first if asked): it stops and never moves again.</summary>
        public void Kill(bool complete = false)
        {
            if (!isActive || sequenceParent != null) return;
            if (complete) Complete();
            KillInternal();
        }

        /// <summary>A yield instruction that keeps a coroutine waiting until the tween completes or is killed.</summary>
        public CustomYieldInstruction WaitForCompletion()
        {
            return new TweenCompletionWait(this);
        }

        /// <summary>Reads start values; runs once, when the tween first moves after its delay.</summary>
        internal virtual void Startup()
        {
        }

        /// <summary>Moves the body by dt; returns the unused time if it reached its end, else -1.</summary>
        internal abstract float AdvanceBody(float dt);

        /// <summary>Puts the body at its end; nestedCallbacks says whether parts fire their callbacks.</summary>
        internal abstract void JumpBodyToEnd(bool nestedCallbacks);

        /// <summary>
        /// Advances the tween by dt: first the delay, then the body. Returns the unused time if the
        /// tween completed in this step, else -1. A dead tween returns dt at once.
        /// </summary>
        internal float Advance(float dt)
        {
            if (!isActive || isComplete) return dt;
            if (_delayElapsed < delay)
            {
                float left = delay - _delayElapsed;
                if (dt < left)
                {
                    _delayElapsed += dt;
                    return -1f;
                }
                _delayElapsed = delay;
                dt -= left;
            }
            if (!EnsureStarted()) return dt;
            float unused = AdvanceBody(dt);
            if (!isActive) return dt;
            Fire(onUpdate);
            if (unused >= 0f)
            {
                isComplete = true;
                Fire(onComplete);
            }
            return unused;
        }

        /// <summary>Puts the tween at its end at once; callbacks says whether its own callbacks fire.</summary>
        internal void GotoEnd(bool callbacks, bool nestedCallbacks)
        {
            if (!isActive || isComplete) return;
            _delayElapsed = delay;
            if (!EnsureStarted()) return;
            JumpBodyToEnd(nestedCallbacks);
            isComplete = true;
            if (!isActive) return;
            if (callbacks)
            {
                Fire(onUpdate);
                Fire(onComplete);
            }
        }

        /// <summary>Marks the tween dead and drops it (and a sequence's parts) from the running list.</summary>
        internal virtual void KillInternal()
        {
            isActive = false;
            isPlaying = false;
            DOTween.Unregister(this);
        }

        private bool EnsureStarted()
        {
            if (_started) return true;
            _started = true;
            Startup();
            return isActive;
        }

        /// <summary>Fires a callback; like DOTween's safe mode, an error in it is logged, not thrown.</summary>
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was caught: " + e);
            }
        }
    }

    internal sealed class TweenCompletionWait : CustomYieldInstruction
    {
        private readonly Tween _tween;

        public TweenCompletionWait(Tween tween)
        {
            _tween = tween;
        }

        public override bool keepWaiting => _tween.isActive && !_tween.isComplete;
    }
}
