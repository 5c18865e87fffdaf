/*
 * Shows one streamer action instance as a row with its localized name, tooltip, AP cost, duration
 * and level. SelectionType drives the row's look across Selected, None and Disabled states.
 * Pointer presses are passed to the calendar unless the row is Disabled.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using Zenject;

namespace StreamGame.Gui.StreamSchedule
{
    public class StreamerActionRow : SimpleInteractable
    {
        private ScheduleCalendar _calendar;
        public LocalizedText StreamerActionText;
        public Highlighter Highlighter;
        public GameObject SelectedBg;
        public Color SelectedTextColor;
        public Color DisabledTextColor;
        public TMP_Text ApCostText;
        public TMP_Text DurationText;
        public TMP_Text LevelText;

        [PostInject]
        private void OnCreate(IStreamerActionInstance action, ScheduleCalendar calendar)
        {
            StreamerAction = action;
            _calendar = calendar;
            GetComponent<TooltipTrigger>().TooltipTextId = "action_" + action.StreamerAction.Id + "_tooltip";
            StreamerActionText.SetTextId("action_" + action.StreamerAction.Id);
            ApCostText.text = action.Cost.ToString();
            DurationText.text = action.StreamerAction.Duration.ToString();
            LevelText.text = action.Level.ToString();
        }

        public IStreamerActionInstance StreamerAction { get; private set; }

        /// <summary>
        /// Starts as the enum's zero value, and the setter returns early on an unchanged value, so
        /// assigning that starting value first applies no visuals.
        /// </summary>
        private StreamerActionRowSelectionTypeNew _selectionType;
        public StreamerActionRowSelectionTypeNew SelectionType
        {
            get { return _selectionType; }
            set
            {
                if (_selectionType == value)
                {
                    return;
                }
                _selectionType = value;
                // Selected shows the background in the selected colour. None restores
                // autohighlight and the normal colour. Disabled dims the name and paints the AP
                // cost red. Any other value is stored without changing visuals.
                switch (value)
                {
                    case StreamerActionRowSelectionTypeNew.Selected:
                        Highlighter.Autohighlight = false;
                        Highlighter.Highlighted = false;
                        SelectedBg.SetActive(true);
                        StreamerActionText.TextColor = SelectedTextColor;
                        ApCostText.color = Color.white;
                        break;
                    case StreamerActionRowSelectionTypeNew.None:
                        Highlighter.Autohighlight = true;
                        SelectedBg.SetActive(false);
                        StreamerActionText.TextColor = Highlighter.NormalTextColor;
                        ApCostText.color = Color.white;
                        break;
                    case StreamerActionRowSelectionTypeNew.Disabled:
                        Highlighter.Autohighlight = false;
                        Highlighter.Highlighted = false;
                        SelectedBg.SetActive(false);
                        StreamerActionText.TextColor = DisabledTextColor;
                        ApCostText.color = Color.red;
                        break;
                }
            }
        }

        /// <summary>
        /// Disabled rows ignore presses, so the calendar never gets clicks for them.
        /// </summary>
        protected override void HandlePointerDown(PointerEventData eventData)
        {
            if (SelectionType != StreamerActionRowSelectionTypeNew.Disabled)
                _calendar.OnStreamerActionRowClick(this);
        }
    }
}
