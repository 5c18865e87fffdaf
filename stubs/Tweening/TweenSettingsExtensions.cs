// Stand-in for part of DOTween: the chainable settings and play controls (they return the tween's own type).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>Sets the easing (OutQuad if never set).</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.easeType = ease;
            return t;
        }

        /// <summary>Waits this many seconds before the tween starts moving.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.sequenceParent == null) t.delay = delay < 0f ? 0f : delay;
            return t;
        }

        /// <summary>Sets the object the tween belongs to (DOTween.Complete and DOKill find tweens by it).</summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null) t.target = target;
            return t;
        }

        /// <summary>Sets (replaces) the callback fired when the tween completes.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        /// <summary>Sets (replaces) the callback fired each time the tween moves.</summary>
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Plays (resumes) a paused tween.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.isActive) t.isPlaying = true;
            return t;
        }

        /// <summary>Pauses the tween where it is.</summary>
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.isActive) t.isPlaying = false;
            return t;
        }
    }
}
