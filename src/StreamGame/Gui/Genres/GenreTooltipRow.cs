/*
 * Displays one psychotype in the genre tooltip: its localized name, its icon, and its share as a
 * percent and a progress bar, or "??", an empty bar and a half-transparent icon while it is
 * undiscovered.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.ProgressBars;
using StreamGame.Util;
using Zenject;
using StreamGame.Localization;

namespace StreamGame.Gui.Genres
{
    public class GenreTooltipRow : MonoBehaviour
    {
        /// <summary>
        /// Icons loaded once in Awake, indexed by the psychotype's integer value, which
        /// SetPsychotype relies on.
        /// </summary>
        private Sprite[] _iconPerPsychotype;

        public Image PekatypeIcon;
        public ProgressBar DistributionProgressBar;
        public TMP_Text DistributionPercentText;
        public LocalizedText PsychotypeNameText;

        #region Lifetime methods

        private void Awake()
        {
            if (_iconPerPsychotype == null)
                _iconPerPsychotype = EnumHelper<Psychotype>.All.Select(psychotype =>
                    Resources.Load<Sprite>("Pekatypes/" + psychotype)).ToArray();
        }

        #endregion

        #region Update methods

        public void SetPsychotype(Psychotype psychotype, bool discovered, float distribution)
        {
            PsychotypeNameText.SetTextId("psychotype_" + psychotype);
            // "P0" multiplies by 100 and rounds to a whole percent, so 0.256 shows as 26 with the
            // current culture's percent sign.
            DistributionPercentText.text = discovered ? distribution.ToString("P0") : "??";
            // The distribution is a fraction, so the bar's maximum is 1.
            DistributionProgressBar.ValueMax = 1f;
            DistributionProgressBar.Value = discovered ? distribution : 0f;
            PekatypeIcon.sprite = _iconPerPsychotype[(int)psychotype];
            if(!discovered) PekatypeIcon.color = PekatypeIcon.color.WithA(0.5f);
        }

        #endregion
    }
}
