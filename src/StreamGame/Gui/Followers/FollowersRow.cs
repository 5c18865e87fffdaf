/*
 * Shows one psychotype's name, description, icon, follower count and percentage in the followers
 * list. The psychotype comes from injection, and the icon sprites are loaded into a static array
 * shared by all rows.
 */
using System.Linq;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.Util;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Followers
{
    public class FollowersRow : MonoBehaviour
    {
        [Zenject.PostInject]
        private void OnCreate(Psychotype psychotype)
        {
            PsychotypeText.SetTextId("psychotype_" + psychotype);
            PsychotypeDescriptionText.SetTextId("psychotype_" + psychotype + "_description");

            // The icon array is indexed by the psychotype's enum value.
            PekatypeIcon.sprite = _iconsPerPsychotype[(int)psychotype];
        }

        private void Awake()
        {
            if(_iconsPerPsychotype == null)
                _iconsPerPsychotype = EnumHelper<Psychotype>.All
                        .Select(psychotype => Resources.Load<Sprite>("Pekatypes/" + psychotype + "Large")).ToArray();
        }

        public void SetFollowersCount(float count, float percent)
        {
            // Count is rounded to no decimals and grouped with GuiHelper's number format; the
            // percent is shown as given.
            FollowersCountText.text = count.ToString("#,0", GuiHelper.SpaceSeparatedNumbefFormatInfo);
            FollowersPercentText.text = percent + "%";
        }

        /// <summary>
        /// Static, so only the first row's Awake loads the sprites and later rows reuse them.
        /// </summary>
        private static Sprite[] _iconsPerPsychotype;

        public Image PekatypeIcon;
        public LocalizedText PsychotypeText;
        public TMP_Text FollowersCountText;
        public TMP_Text FollowersPercentText;
        public LocalizedText PsychotypeDescriptionText;
    }
}
