/*
 * Shows one stream preparation option as a row: its localized text and tooltip, the required
 * Preparation skill, and either a cash cost or an action-point change. The row locks itself
 * permanently when the streamer's Preparation skill total is below the requirement. Outside code
 * can lock or unlock it for cash through NotEnoughCash, but the skill lock always wins. Toggle
 * changes are reported to ScheduleCalendar together with this row.
 */
using UnityEngine;
using UnityEngine.UI;
using StreamGame.Base;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using StreamGame.Schedule;
using TMPro;
using Zenject;

namespace StreamGame.Gui.StreamSchedule
{
    public class StreamPreparationOptionsRow : MonoBehaviour
    {
        private ScheduleCalendar _calendar;
        /// <summary>
        /// Fixed at creation; while true, the NotEnoughCash setter returns at once, so a cash
        /// change can never re-enable a row locked by skill.
        /// </summary>
        private bool _notEnoughSkill;
        public Toggle OptionToggle;
        public LocalizedText OptionText;
        public TMP_Text RequiredSkillText;
        public Color DisabledTextColor;
        public LocalizedText CostText;
        public Color CashCostTextColor;

        [PostInject]
        private void OnCreate(StreamPreparationOption option, Streamer streamer, ScheduleCalendar calendar)
        {
            Option = option;
            _calendar = calendar;
            OptionText.SetRawTextFormat("{0:id}", option.Text);
            GetComponentInChildren<TooltipTrigger>().TooltipTextId = option.Text + "_tooltip";
            RequiredSkillText.text = option.RequiredSkill.ToString();
            // The row is locked only when Total is strictly below RequiredSkill; equal skill
            // passes.
            _notEnoughSkill = streamer.GetSkill(Skill.Preparation).Total < option.RequiredSkill;
            if (_notEnoughSkill)
            {
                OptionToggle.interactable = false;
                RequiredSkillText.color = Color.red;
                OptionText.TextColor = DisabledTextColor;
            }

            // A positive cash cost shows as "-$" plus the amount, for example 50 shows "-$50".
            // Otherwise the action-point change is shown with an explicit sign and its absolute
            // value: -2 gives "-" and 2, 3 gives "+" and 3, and 0 gives an empty sign and 0.
            if (option.CashCost > 0)
            {
                CostText.TextColor = CashCostTextColor;
                CostText.SetRawTextFormat("-${0}", option.CashCost);
            }
            else
            {
                var sign = string.Empty;
                if (option.ActionPointsChange < 0)
                {
                    sign = "-";
                }
                else if (option.ActionPointsChange > 0)
                {
                    sign = "+";
                }
                CostText.SetTextId("gui_stream_schedule_stream_preparation_ap", sign, Mathf.Abs(option.ActionPointsChange));
            }

            OptionToggle.onValueChanged.AddListener(OnOptionToggleValueChanged);
        }

        public StreamPreparationOption Option { get; private set; }

        /// <summary>
        /// Write-only. True disables the toggle and dims the text; false re-enables it and sets the
        /// text white.
        /// </summary>
        public bool NotEnoughCash
        {
            set
            {
                if (_notEnoughSkill)
                {
                    return;
                }
                OptionToggle.interactable = !value;
                OptionText.TextColor = value ? DisabledTextColor : Color.white;
            }
        }

        private void OnDestroy()
        {
            OptionToggle.onValueChanged.RemoveListener(OnOptionToggleValueChanged);
        }

        /// <summary>
        /// Passes this row so the calendar can read Option and apply NotEnoughCash to rows.
        /// </summary>
        private void OnOptionToggleValueChanged(bool value)
        {
            _calendar.OnStreamPreparationOptionsRowToggled(this, value);
        }
    }
}
