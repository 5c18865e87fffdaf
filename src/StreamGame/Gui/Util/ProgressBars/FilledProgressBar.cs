/*
 * Shows progress by setting the Image's fillAmount to the clamped 0 to 1 fraction.
 */
using UnityEngine.UI;

namespace StreamGame.Gui.Util.ProgressBars
{
    public class FilledProgressBar : ProgressBar
    {
        public Image Body;

        protected override void OnProgressChanged(float progress)
        {
            Body.fillAmount = progress;
        }
    }
}
