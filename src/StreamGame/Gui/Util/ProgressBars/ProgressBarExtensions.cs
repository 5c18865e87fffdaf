/*
 * Animates a progress bar's Value toward a target with DOTween, redrawing the bar at every step
 * through the setter.
 */
using DG.Tweening;

namespace StreamGame.Gui.Util.ProgressBars
{
    public static class ProgressBarExtensions
    {
        public static Tweener DOValue(this ProgressBar progressBar, float value, float duration)
        {
            return DOTween.To(() => progressBar.Value, val => progressBar.Value = val, value, duration);
        }
    }
}
