/*
 * Is one clickable category heading in the action list and owns the StreamerActionRow objects for
 * that category's actions. OnCreate creates one row prefab per action through the Zenject
 * instantiator, parents each into a shared container, and hides it. The Selected property shows or
 * hides those rows along with the heading's own highlight. Pointer presses go to the calendar,
 * which decides the selection. Because the rows live under another parent, OnDestroy destroys them
 * explicitly.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using Zenject;

namespace StreamGame.Gui.StreamSchedule
{
    public class StreamerActionCategoryRow : SimpleInteractable
    {
        private bool _selected;
        private ScheduleCalendar _calendar;
        private List<StreamerActionRow> _streamerActionRows;
        public LocalizedText CategoryText;
        public GameObject SelectedBg;
        public Highlighter Highlighter;
        public Color SelectedTextColor;
        public GameObject StreamerActionRowPrefab;

        [PostInject]
        private void OnCreate(string category, IEnumerable<IStreamerActionInstance> actions, ScheduleCalendar calendar, RectTransform actionRowsContainer, IInstantiator instantiator)
        {
            _calendar = calendar;
            _streamerActionRows = new List<StreamerActionRow>();
            foreach (var action in actions)
            {
                // The extra arguments, the action and the calendar, become the parameters of the
                // row's own OnCreate.
                var row = instantiator.InstantiatePrefab(true, StreamerActionRowPrefab, new object[] { action, calendar });
                row.transform.SetParent(actionRowsContainer, false);
                // Rows stay hidden until this category becomes selected.
                row.SetActive(false);
                _streamerActionRows.Add(row.GetComponent<StreamerActionRow>());
            }
            CategoryText.SetRawTextFormat("{0:id}", "category_" + category);
        }

        private void OnDestroy()
        {
            foreach (var row in _streamerActionRows)
            {
                Destroy(row.gameObject);
            }
        }

        public IEnumerable<StreamerActionRow> StreamerActionRows
        {
            get { return _streamerActionRows; }
        }

        /// <summary>
        /// Setting the current value again returns early. Selecting clears any hover highlight and
        /// turns autohighlight off. Deselecting turns autohighlight back on and restores the normal
        /// text colour.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                {
                    return;
                }
                _selected = value;
                SelectedBg.SetActive(value);
                if (value)
                {
                    Highlighter.Highlighted = false;
                }
                Highlighter.Autohighlight = !value;
                CategoryText.TextColor = value ? SelectedTextColor : Highlighter.NormalTextColor;
                foreach (var row in _streamerActionRows)
                {
                    row.gameObject.SetActive(value);
                }
            }
        }

        /// <summary>
        /// Acts on pointer down rather than on a full click.
        /// </summary>
        protected override void HandlePointerDown(PointerEventData eventData)
        {
            _calendar.OnStreamerActionCategoryRowClick(this);
        }
    }
}
