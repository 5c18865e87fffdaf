// Stand-in for part of DOTween: the easing kinds the project uses and their formulas.
using System;

namespace DG.Tweening
{
    /// <summary>Easing kinds. OutQuad is the default of every tweener.</summary>
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        OutQuad,
        InCirc,
        OutBounce
    }

    internal static class EaseFormulas
    {
        /// <summary>Maps the share of time passed (0 to 1) to the share of the change applied.</summary>
        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - MathF.Cos(t * MathF.PI / 2f);
                case Ease.OutSine:
                    return MathF.Sin(t * MathF.PI / 2f);
                case Ease.InCirc:
                    return 1f - MathF.Sqrt(1f - t * t);
                case Ease.OutBounce:
                    return OutBounce(t);
                case Ease.OutQuad:
                default:
                    return t * (2f - t);
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
