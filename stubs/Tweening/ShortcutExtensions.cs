// Stand-in for part of DOTween: the shortcut tweens on engine and UI objects (each targets its object).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Tweens localScale to endValue.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Create(() => target.localScale, v => target.localScale = v, endValue, duration, LerpVector3)
                .SetTarget(target);
        }

        /// <summary>Tweens the rotation (Euler angles in degrees, world space) to endValue.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Create(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpVector3)
                .SetTarget(target);
        }

        /// <summary>Kills the running tweens whose target is this component (completing them first if asked).</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillByTarget(target, complete);
        }

        /// <summary>Tweens the group's alpha to endValue.</summary>
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Create(() => target.alpha, v => target.alpha = v, endValue, duration, LerpFloat)
                .SetTarget(target);
        }

        /// <summary>Tweens the alpha of the graphic's color to endValue.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Create(() => target.color.a, v =>
                {
                    Color c = target.color;
                    c.a = v;
                    target.color = c;
                }, endValue, duration, LerpFloat)
                .SetTarget(target);
        }

        /// <summary>Tweens the alpha of the image's color to endValue.</summary>
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return ((Graphic) target).DOFade(endValue, duration);
        }

        /// <summary>Tweens the alpha of the text's color to endValue.</summary>
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return ((Graphic) target).DOFade(endValue, duration);
        }

        /// <summary>Tweens anchoredPosition to endValue; with snapping the values are rounded to whole numbers.</summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Create(() => target.anchoredPosition, v =>
                {
                    if (snapping) v = new Vector2(MathF.Round(v.x), MathF.Round(v.y));
                    target.anchoredPosition = v;
                }, endValue, duration, LerpVector2)
                .SetTarget(target);
        }

        private static float LerpFloat(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        private static Vector2 LerpVector2(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        private static Vector3 LerpVector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }
}
