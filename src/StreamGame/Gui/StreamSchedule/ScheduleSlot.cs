/*
 * Displays one day of the weekly schedule and forwards pointer enter, exit and press to the
 * calendar, which decides what the slot shows. On injection it fills in the day number, a month
 * label, up to MaxIcons genre icons and the names of buffs that start that day. After the first
 * frame it moves its blocked overlay into a shared container, and SelectionType switches between
 * the allowed and blocked overlays.
 */
using System.Collections;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.Util;
using System.Collections.Generic;
using System.Text;
using StreamGame.GameRules;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamSchedule
{
    public class ScheduleSlot : SimpleInteractable
    {
        public int Index { get; private set; }

        private ScheduleCalendar _scheduleCalendar;

        private ScheduleSlotSelectionTypeNew _selectionType;

        private RectTransform _blockedSelectionContainer;
        
        public GameObject ActionBlockedSelection;
        public GameObject ActionAllowedSelection;

        public TMP_Text DateText;
        public TMP_Text BuffText;

        public RectTransform GenreIconsContainer;

        public Vector2 GenreIconSize;
        public int MaxIcons;

        public LocalizedText MonthText;
        
        [PostInject]
        void OnCreate(
            int index, 
            GameDate date, 
            List<ScheduledBuff> buffs, 
            List<Genre> genres, 
            ScheduleCalendar scheduleCalendar,
            RectTransform blockedSelectionContainer)
        {
            // The slot's position in the week, which the calendar uses to index its schedule
            // arrays.
            Index = index;
            DateText.text = date.Day.ToString();

            _scheduleCalendar = scheduleCalendar;
            _blockedSelectionContainer = blockedSelectionContainer;

            // The month name is shown on the first slot and on any slot that falls on the first
            // day of a month.
            if (index == 0 || date.Day == 1)
            {
                MonthText.gameObject.SetActive(true);
                MonthText.SetTextId("month_"+date.Month);
            }

            foreach (var genre in genres)
            {
                // Stops adding icons once the container already holds MaxIcons children.
                if (GenreIconsContainer.childCount >= MaxIcons)
                {
                    break;
                }
                
                var genreIconObj = new GameObject("GenreIcon");
                var genreIconRt = genreIconObj.AddComponent<RectTransform>();
                var image = genreIconObj.AddComponent<Image>();
                image.raycastTarget = false;
                // Sprites are loaded by genre name from a Genres folder under Resources.
                image.sprite = Resources.Load<Sprite>("Genres/" + genre);

                var layoutElement = genreIconObj.AddComponent<LayoutElement>();
                // Matching minimum and preferred sizes give every icon the same GenreIconSize in
                // the layout.
                layoutElement.preferredWidth = layoutElement.minWidth = GenreIconSize.x;
                layoutElement.preferredHeight = layoutElement.minHeight = GenreIconSize.y;

                genreIconRt.SetParent(GenreIconsContainer, false);
            }

            if (buffs.Count == 0)
            {
                BuffText.gameObject.SetActive(false);
            }
            else
            {
                BuffText.gameObject.SetActive(true);
                var buffStringBuilder = new StringBuilder();
                foreach (var buff in buffs)
                {
                    buffStringBuilder.Append(LocalizationManager.Get.GetString("buff_" + buff.Id));
                    // Two line breaks leave a blank line between buff names.
                    buffStringBuilder.AppendLine();
                    buffStringBuilder.AppendLine();
                }

                BuffText.text = buffStringBuilder.ToString();
            }
        }

        IEnumerator Start()
        {
            // Waiting for the end of the frame lets layout place the slot before its anchors and
            // position are copied.
            yield return new WaitForEndOfFrame();
            
            var rt = (RectTransform) ActionBlockedSelection.transform;
            // The overlay leaves the slot and takes the slot's anchors and anchored position
            // inside the shared container.
            rt.SetParent(_blockedSelectionContainer);
            var slotRt = (RectTransform) gameObject.transform;
            rt.anchorMin = slotRt.anchorMin;
            rt.anchorMax = slotRt.anchorMax;
            rt.anchoredPosition = slotRt.anchoredPosition;
        }

        public ScheduleSlotSelectionTypeNew SelectionType
        {
            get => _selectionType;
            set
            {
                // Setting the same value again does nothing, so repeated hover updates skip the
                // object toggles.
                if (_selectionType == value)
                {
                    return;
                }

                _selectionType = value;
                
                // Both overlays are hidden first, so None shows neither of them.
                ActionAllowedSelection.SetActive(false);
                ActionBlockedSelection.SetActive(false);
                if (value == ScheduleSlotSelectionTypeNew.Allowed)
                {
                    ActionAllowedSelection.SetActive(true);
                }
                else if (value == ScheduleSlotSelectionTypeNew.Blocked)
                {
                    ActionBlockedSelection.SetActive(true);
                }
            }
        }

        protected override void HandlePointerDown(PointerEventData eventData)
        {
            _scheduleCalendar.OnScheduleSlotPointerDown(this);
        }
        
        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            _scheduleCalendar.OnScheduleSlotPointerEnter(this);
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            _scheduleCalendar.OnScheduleSlotPointerExit(this);
        }
    }
}
