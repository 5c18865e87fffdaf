/*
 * Shows progress by setting the body's width to that fraction of the container's width, keeping
 * the container's height; 0.4 of 300 gives 120.
 */
using UnityEngine;

namespace StreamGame.Gui.Util.ProgressBars
{
    public class HorizontalProgressBar : ProgressBar
    {
        public RectTransform BodyTransform;
        public RectTransform BodyContainerTransform;

        protected override void OnProgressChanged(float progress)
        {
            BodyTransform.sizeDelta = new Vector2(BodyContainerTransform.sizeDelta.x * progress,
                BodyContainerTransform.sizeDelta.y);
        }
    }
}
