/*
 * One tooltip line for a single technology level, showing its label, its description and the cost
 * of reaching it, coloured active or inactive by the tooltip.
 */
using StreamGame.Localization;
using StreamGame.Technologies;

using UnityEngine;
using TMPro;

namespace StreamGame.Gui.Technologies
{
    public class TechnologyTooltipRow : MonoBehaviour
    {
        public LocalizedText LevelText, DescriptionText;

        public GameObject Cost;

        public TMP_Text CostText;

        public Color LevelColor, DescriptionColor, InactiveColor;

        public void SetProperties(bool active, bool costVisible)
        {
            LevelText.TextColor = active ? LevelColor : InactiveColor;
            DescriptionText.TextColor = active ? DescriptionColor : InactiveColor;
            Cost.SetActive(costVisible);
        }

        public void SetTechnology(Technology technology, int level)
        {
            LevelText.SetTextId("gui_technologies_tooltip_level", level);
            DescriptionText.SetTextId("tech_" + technology.Id + "_level_" + level);
            // level is 1-based while CostPerLevel is 0-based, so level 1 shows CostPerLevel[0].
            CostText.text = technology.CostPerLevel[level - 1].ToString();
        }
    }
}
