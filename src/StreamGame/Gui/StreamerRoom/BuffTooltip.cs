/*
 * Fills a buff tooltip from the BuffListItem on the object that triggered it. Normally the
 * description is the buff's localized text; with DebugBuffs on, it shows the buff Id in cyan and,
 * if a localized string exists, that text on a second line. Modifiers are shown only when the buff
 * has some and does not hide them. The duration line is hidden when Duration is not positive;
 * otherwise it is refreshed through DurationChanged until the tooltip is destroyed.
 */
using StreamGame.GameRules;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using IInstantiator = Zenject.IInstantiator;

namespace StreamGame.Gui.StreamerRoom
{
    public class BuffTooltip : MonoBehaviour
    {
        private Buffs.IBuffInstance _buffInstance;
        
        public LocalizedText DurationText;
        public LocalizedText DescriptionText;
        public TMP_Text ModifiersText;

        [Zenject.PostInject]
        private void OnCreate(TooltipTrigger trigger)
        {
            BuffListItem item = trigger.GetComponent<BuffListItem>();
            _buffInstance = item.BuffInstance;

            if (!Rules.Get.DebugBuffs)
            {
                DescriptionText.SetTextId(_buffInstance.Buff.TextId);
            }
            else
            {
                string text = "<color=cyan>" + _buffInstance.Buff.Id + "</color>";
                // SetRawTextFormat fills the {0:id} placeholder with TextId; the placeholder is
                // added only when that id has a localized string.
                if (LocalizationManager.Get.GetString(_buffInstance.Buff.TextId) != null) text += "\n{0:id}";
                DescriptionText.SetRawTextFormat(text, _buffInstance.Buff.TextId);
            }
            
            if (!_buffInstance.Buff.HideModifiers && _buffInstance.Buff.Modifiers.Count > 0)
            {
                ModifiersText.text = GuiHelper.GetModifiersText(_buffInstance.Buff.Modifiers);
                ModifiersText.gameObject.SetActive(true);
            }

            if (_buffInstance.Duration > 0)
            {
                OnBuffDurationChanged();
            }
            else
            {
                DurationText.gameObject.SetActive(false);
            }

            _buffInstance.DurationChanged += OnBuffDurationChanged;
        }

        private void OnDestroy()
        {
            _buffInstance.DurationChanged -= OnBuffDurationChanged;
        }

        private void OnBuffDurationChanged()
        {
            DurationText.SetTextId("gui_buff_tooltip_duration", _buffInstance.Duration);
        }
    }
}
