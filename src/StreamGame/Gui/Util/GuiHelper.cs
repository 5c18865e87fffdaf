/*
 * Static GUI helpers: a colour for each item rarity, a number format that uses spaces as group
 * separators, and a rich-text block describing a list of modifiers, with each line coloured by
 * whether the modifier is negative.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using StreamGame.Items;
using StreamGame.Localization;
using StreamGame.Modifiers;

using UnityEngine;

namespace StreamGame.Gui.Util
{
    public static class GuiHelper
    {
        private static readonly Color _commonColor = new Color32(0, 0x66, 0xCC, 0xFF);
        private static readonly Color _epicColor = new Color32(0x99, 0x33, 0xCC, 0xFF);
        private static readonly Color _legendaryColor = new Color32(0xFF, 0x93, 0x06, 0xFF);
        private static readonly NumberFormatInfo _nfi;

        public static NumberFormatInfo SpaceSeparatedNumbefFormatInfo { get { return _nfi; } }

        static GuiHelper()
        {
            // The invariant culture's format is read-only, so a clone is changed; with "N0" it
            // turns 1234567 into "1 234 567".
            _nfi = (NumberFormatInfo) CultureInfo.InvariantCulture.NumberFormat.Clone();
            _nfi.NumberGroupSeparator = " ";
        }

        public static Color GetRarityColor(ItemRarity rarity)
        {
            switch (rarity)
            {
                case ItemRarity.Common:
                    return _commonColor;
                case ItemRarity.Epic:
                    return _epicColor;
                case ItemRarity.Legendary:
                    return _legendaryColor;
                default:
                    // Any other rarity falls back to white.
                    return Color.white;
            }
        }

        public static string GetModifiersText(IList<IModifier> modifiers)
        {
            var allDescriptions = new StringBuilder();
            var ltf = new LocalizedTextFormatter();
            for (var i = 0; i < modifiers.Count; ++i)
            {
                var modifier = modifiers[i];
                var description = LocalizationManager.Get.GetString(modifier.Text);
                // Modifiers without a localized string are skipped entirely.
                if (string.IsNullOrEmpty(description))
                {
                    continue;
                }
                allDescriptions.Append("<color=");
                allDescriptions.Append(modifier.IsNegative ? "red" : "#66FF33FF");
                allDescriptions.Append(">");
                // The localized string serves as a composite format filled with the modifier's
                // parameters, using LocalizedTextFormatter as the format provider.
                allDescriptions.AppendFormat(ltf, description, modifier.FormatParams.ToArray());
                allDescriptions.Append("</color>");
                // A line break follows every entry except the one at the last index.
                if (i < modifiers.Count - 1)
                {
                    allDescriptions.AppendLine();
                }
            }
            return allDescriptions.ToString();
        }
    }
}
