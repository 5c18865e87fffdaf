/*
 * Runs the weekly stream planner, made of seven day slots, a category and action picker, and a
 * list of paid preparation options. The player selects an action row, hovers a slot to see whether
 * the action fits, and presses the slot to place it, which spends action points. Removing an
 * action or unchecking an option refunds them. Action points and spent cash are kept here, and
 * every change to points re-checks which action rows are affordable. OnCreate must run before
 * Initialize, which fills the category list, and Reset tears the planner down so Initialize can
 * run again.
 */
using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using StreamGame.Buffs;
using StreamGame.GameRules;
using StreamGame.Gui.StreamSchedul;
using StreamGame.Schedule;
using UnityEngine;
using Zenject;
using MathHelper = StreamGame.Util.MathHelper;

namespace StreamGame.Gui.StreamSchedule
{
    public class ScheduleCalendar : MonoBehaviour
    {
        private IInstantiator _instantiator;
        private GameTimer _gameTimer;
        
        /// <summary>
        /// One slot per day, where index 0 is the current game date.
        /// </summary>
        private ScheduleSlot[] _scheduleSlots;
        
        /// <summary>
        /// Indexed by the slot an action starts in. The later days an action covers stay null, so
        /// occupancy is worked out from start index plus duration.
        /// </summary>
        private ScheduledStreamerAction[] _scheduledActions;
        /// <summary>
        /// Count of non-null entries in _scheduledActions, kept in step by placement and removal.
        /// </summary>
        private int _scheduledActionsCount;
        
        private Schedule.StreamSchedule _streamSchedule;
        private StreamerActionManager _streamerActions;
        private Streamer _streamer;

        private StreamerActionCategoryRow _selectedCategoryRow;
        private StreamerActionRow _selectedActionRow;
        /// <summary>
        /// Backing value for ActionPoints. It can go negative after an option is unchecked, until
        /// placed actions are removed.
        /// </summary>
        private int _actionPoints;
        
        private List<StreamPreparationOptionsRow> _streamPreparationOptionsRows;

        private List<StreamerActionCategoryRow> _categories;
        
        [PostInject]
        void OnCreate(
            IInstantiator instantiator, 
            GameTimer gameTimer, 
            StreamerActionManager streamerActions,
            Streamer streamer,
            Schedule.StreamSchedule streamSchedule)
        {
            _instantiator = instantiator;
            _gameTimer = gameTimer;
            _streamer = streamer;
            _streamSchedule = streamSchedule;
            _streamerActions = streamerActions;
            
            // Keeps only buffs whose range touches the coming week. A buff is dropped when it
            // ended before today or starts more than seven days ahead.
            var buffs = Rules.Get.ScheduledBuffs.Where(b =>
                !(_gameTimer.Date > b.EndDate || _gameTimer.Date.AddDays(7) < b.StartDate)).ToArray();

            var currentDate = _gameTimer.Date;
           
            _scheduleSlots = new ScheduleSlot[7];
            for (int i = 0; i < 7; i++)
            {
                var genres = new List<Genre>();
                var currentBuffs = new List<ScheduledBuff>();
                foreach (var buff in buffs)
                {
                    // Buffs that start on this exact day are listed on the slot as text.
                    if (currentDate == buff.StartDate)
                    {
                        currentBuffs.Add(buff);    
                    }
                    // Buffs running on this day (start inclusive, end exclusive) add their rule's
                    // genre, if it has one, to the slot's genre icons. A buff id with no rule is
                    // skipped.
                    if (currentDate >= buff.StartDate && currentDate < buff.EndDate)
                    {
                        var ruleBuff = Rules.Get.GetBuff(buff.Id);
                        if (ruleBuff == null)
                        {
                            continue;;
                        }
                        if (ruleBuff.Genre != null)
                        {
                            genres.Add((Genre)ruleBuff.Genre);
                        }
                    }
                }
                
                // The extra arguments feed the slot's injected OnCreate: index, date, starting
                // buffs, genres, this calendar and the shared blocked-selection container.
                var scheduleSlotObj = instantiator.InstantiatePrefab(true, ScheduleSlotPrefab, i, currentDate, currentBuffs, genres, this, BlockedSelectionContainer);

                currentDate = currentDate.AddDays(1);
                
                scheduleSlotObj.transform.SetParent(ScheduleSlotsContainer, false);
                var scheduleSlot = scheduleSlotObj.GetComponent<ScheduleSlot>();

                _scheduleSlots[i] = scheduleSlot;
            }
            
            // Seven entries, one per slot, all empty at first.
            _scheduledActions = new ScheduledStreamerAction[7];

            _streamPreparationOptionsRows = new List<StreamPreparationOptionsRow>();
            foreach (var option in Rules.Get.StreamPreparationOptions)
            {
                var row = _instantiator.InstantiatePrefab(true, StreamPreparationOptionRowPrefab, option, this);
                row.transform.SetParent(StreamPreparationOptionsContainer, false);
                _streamPreparationOptionsRows.Add(row.GetComponent<StreamPreparationOptionsRow>());
            }
            // Sets the first cash warnings before any option is checked.
            UpdateStreamPreparationOptionsRows();
            
            // Goes through the property setter so the points label is filled. No category is
            // selected yet, so the row refresh does nothing.
            ActionPoints = streamerActions.ActionPoints.Total;
            
            // Must exist before Initialize adds to it and Reset clears it.
            _categories = new List<StreamerActionCategoryRow>();
        }

        public int CashSpent { get; private set; }

        /// <summary>
        /// Returns seven entries ordered by start day. Null marks a day where no action starts,
        /// including the later days covered by a multi-day action.
        /// </summary>
        public IStreamerActionInstance[] GetScheduledStreamerActions()
        {
            return _scheduledActions.Select(sa => sa == null ? null : sa.StreamerAction).ToArray();
        }

        public void Initialize()
        {
            // Groups the available actions by category in key order and leaves out actions without
            // a category.
            var actionsByCategory = _streamerActions.AvailableActions
                .GroupBy(a => a.StreamerAction.Category).OrderBy(g => g.Key).Where(g => g.Key != null);

            // Becomes true once the first category row has been selected, so only that one is
            // selected on load.
            bool firstCategory = false;
            foreach (var actionsByCategory1 in actionsByCategory)
            {
                var categoryRowObj = _instantiator.InstantiatePrefab(true, StreamerActionCategoryRowPrefab,
                    actionsByCategory1.Key, actionsByCategory1, this, ActionRowsContainer);
                categoryRowObj.transform.SetParent(CategoryRowsContainer, false);
                var categoryRow = categoryRowObj.GetComponent<StreamerActionCategoryRow>();
                _categories.Add(categoryRow);

                if (!firstCategory)
                {
                    SelectedCategoryRow = categoryRow;
                    firstCategory = true;
                }
            }
        }

        /// <summary>
        /// Returns the planner to an empty state. Each placed action is removed and its cost
        /// refunded through ActionPoints, the option toggles are switched off, and the category
        /// rows are destroyed so Initialize can rebuild them.
        /// </summary>
        public void Reset()
        {
            // Clearing the category also clears the selected action row through the setter.
            SelectedCategoryRow = null;

            ActionsHint.SetActive(false);
            ClearSelection();

            for (int i = 0; i < _scheduledActions.Length; i++)
            {
                if (_scheduledActions[i])
                {
                    RemoveScheduledStreamerAction(i);
                }
            }

            foreach (var row in _streamPreparationOptionsRows)
            {
                row.OptionToggle.isOn = false;
            }

            foreach (var row in _categories)
            {
                Destroy(row.gameObject);
            }
            _categories.Clear();
        }
        
        public void OnStreamerActionRowClick(StreamerActionRow actionRow)
        {
            // Clicking the selected row again deselects it.
            if (actionRow == SelectedActionRow)
            {
                SelectedActionRow = null;
            }
            else
            {
                SelectedActionRow = actionRow;
            }
            
        }
        
        public void OnStreamerActionCategoryRowClick(StreamerActionCategoryRow categoryRow)
        {
            SelectedCategoryRow = categoryRow;
        }
        
        /// <summary>
        /// Checking an option adds its action point change and cash cost, and unchecking takes them
        /// back out. Then the cash warnings on the unchecked rows are refreshed.
        /// </summary>
        public void OnStreamPreparationOptionsRowToggled(StreamPreparationOptionsRow row, bool value)
        {
            if (value)
            {
                _streamSchedule.AddStreamPreparationOption(row.Option);
                ActionPoints += row.Option.ActionPointsChange;
                CashSpent += row.Option.CashCost;
            }
            else
            {
                _streamSchedule.RemoveStreamPreparationOption(row.Option);
                ActionPoints -= row.Option.ActionPointsChange;
                CashSpent -= row.Option.CashCost;
            }

            UpdateStreamPreparationOptionsRows();
            
            // While points are negative, placed actions are removed from the last day backwards,
            // each refunding its cost, until points reach zero or more or none are left. Example:
            // with 2 points, unchecking an option whose change is 5 leaves -3. An action costing 4
            // on slot 6 is then removed, and points return to 1.
            while (_actionPoints < 0 && _scheduledActionsCount > 0)
            {
                for (int i = _scheduledActions.Length - 1; i >= 0; i--)
                {
                    if (_scheduledActions[i] == null)
                    {
                        continue;
                    }
                    RemoveScheduledStreamerAction(i);
                    // Removes only one action per pass of the outer loop, so points are checked
                    // again after each refund.
                    break;
                }
            }
        }

        /// <summary>
        /// Paints the slots the selected action would cover. They are all marked allowed or all
        /// marked blocked, from one check of the whole range.
        /// </summary>
        public void OnScheduleSlotPointerEnter(ScheduleSlot scheduleSlot)
        {
            if (SelectedActionRow == null)
            {
                return;
            }
            
            
            var action = SelectedActionRow.StreamerAction;
            var canSetAction = CanSetAction(action, scheduleSlot.Index);
            for (int i = scheduleSlot.Index; i < scheduleSlot.Index + action.StreamerAction.Duration; i++)
            {
                // Slots past the last day are not painted, and the range check then reports the
                // action as blocked.
                if (i > _scheduleSlots.Length - 1)
                {
                    break;
                }
                _scheduleSlots[i].SelectionType = canSetAction
                    ? ScheduleSlotSelectionTypeNew.Allowed
                    : ScheduleSlotSelectionTypeNew.Blocked;
            }
        }

        public void OnScheduleSlotPointerExit(ScheduleSlot scheduleSlot)
        {
            if (SelectedActionRow == null)
            {
                return;
            }
            
            ClearSelection();
        }

        public void OnScheduleSlotPointerDown(ScheduleSlot scheduleSlot)
        {
            if (SelectedActionRow == null)
            {
                return;
            }
            
            // Recomputes this slot's selection so the allowed test below reflects the current
            // schedule.
            OnScheduleSlotPointerEnter(scheduleSlot);
            if (scheduleSlot.SelectionType != ScheduleSlotSelectionTypeNew.Allowed)
            {
                return;
            }

            var streamerAction = SelectedActionRow;
            // Deselecting before paying means the setter judges the row's affordability against
            // the points before this cost is spent. The ActionPoints setter on the next line then
            // re-checks all rows.
            SelectedActionRow = null;
            
            ActionPoints -= streamerAction.StreamerAction.Cost;
            
            var actionDuration = streamerAction.StreamerAction.StreamerAction.Duration;
            // Index, action instance and this calendar feed the new object's injected OnCreate.
            var actionObj = _instantiator.InstantiatePrefab(true, ScheduledStreamerActionPrefab,
                scheduleSlot.Index, streamerAction.StreamerAction, this);
            var actionRt = (RectTransform) actionObj.transform;
            actionRt.SetParent(ScheduledStreamerActionsContainer, false);
            _scheduledActions[scheduleSlot.Index] = actionObj.GetComponent<ScheduledStreamerAction>();
            _scheduledActionsCount++;

            // The width spans the covered days minus one spacing gap, and x is shifted by one
            // spacing from the start slot. Example: with width 100 and spacing 4, a 2-day action
            // on slot 3 gets width 196 at x 304.
            actionRt.sizeDelta = new Vector2(actionDuration * ScheduledActionWidth - ScheduledActionsSpacing,
                actionRt.sizeDelta.y);
            actionRt.anchoredPosition = new Vector2(
                scheduleSlot.Index * ScheduledActionWidth + ScheduledActionsSpacing,
                actionRt.anchoredPosition.y);
            
            ClearSelection();
        }

        public void OnRemoveStreamerActionButtonClick(ScheduledStreamerAction scheduledStreamerAction)
        {
            RemoveScheduledStreamerAction(scheduledStreamerAction.Index);
        }
        
        public GameObject ScheduleSlotPrefab;
        public RectTransform ScheduleSlotsContainer;

        public RectTransform BlockedSelectionContainer; 
        
        public GameObject ScheduledStreamerActionPrefab;
        public RectTransform ScheduledStreamerActionsContainer;
        public float ScheduledActionsSpacing;
        public float ScheduledActionWidth;

        public RectTransform CategoryRowsContainer;

        public GameObject StreamerActionCategoryRowPrefab;
        
        public RectTransform ActionRowsContainer;

        public LocalizedText SteramerActionPointsText;

        public RectTransform StreamPreparationOptionsContainer;
        public GameObject StreamPreparationOptionRowPrefab;

        public GameObject ActionsHint;
        
        /// <summary>
        /// Each change refreshes the affordability of the shown action rows and the label, which
        /// shows negative values as 0.
        /// </summary>
        private int ActionPoints
        {
            get => _actionPoints;
            set
            {
                _actionPoints = value;
                
                UpdateStreamerActionRows();

                SteramerActionPointsText.SetParams(Math.Max(0, ActionPoints));
            }
        }

        private StreamerActionRow SelectedActionRow
        {
            get => _selectedActionRow;
            set
            {
                // The row being deselected returns to normal or to disabled, depending on whether
                // its cost still fits the points.
                if (_selectedActionRow != null)
                {
                    var canSetAction = _selectedActionRow.StreamerAction.Cost <= ActionPoints;
                    _selectedActionRow.SelectionType = canSetAction 
                        ? StreamerActionRowSelectionTypeNew.None
                        : StreamerActionRowSelectionTypeNew.Disabled;
                }
                
                _selectedActionRow = value;

                // The hint is only toggled while the game date is on or before a fixed cutoff.
                if (_gameTimer.Date <= "01.04.2012")
                {
                    ActionsHint.SetActive(_selectedActionRow != null);
                }
                
                
                if (_selectedActionRow != null)
                {
                    _selectedActionRow.SelectionType = StreamerActionRowSelectionTypeNew.Selected;
                }
            }
        }

        private StreamerActionCategoryRow SelectedCategoryRow
        {
            get => _selectedCategoryRow;
            set
            {
                // Switching category always drops the selected action first.
                SelectedActionRow = null;
                
                if (_selectedCategoryRow != null)
                {
                    _selectedCategoryRow.Selected = false;
                }
                
                _selectedCategoryRow = value;
                
                if (_selectedCategoryRow != null)
                {
                    _selectedCategoryRow.Selected = true;
                }
                
                UpdateStreamerActionRows();
            }
        }

        /// <summary>
        /// Frees the slot, refunds the action's cost and destroys its object. The caller must pass
        /// an index that holds an action.
        /// </summary>
        private void RemoveScheduledStreamerAction(int index)
        {
            var scheduledAction = _scheduledActions[index];
            _scheduledActions[index] = null;
            _scheduledActionsCount--;
            
            ActionPoints += scheduledAction.StreamerAction.Cost;
            
            Destroy(scheduledAction.gameObject);
        }
        
        private void ClearSelection()
        {
            foreach (var scheduleSlot in _scheduleSlots)
            {
                scheduleSlot.SelectionType = ScheduleSlotSelectionTypeNew.None;
            }
        }

        /// <summary>
        /// An action fits at index only if no earlier action runs into that slot, the action ends
        /// within the seven days, and no action starts inside its range.
        /// </summary>
        private bool CanSetAction(IStreamerActionInstance action, int index)
        {
            // Walks back to the nearest action that starts at or before index, which blocks the
            // slot when its start plus duration passes index. Example: an action on slot 2 lasting
            // 3 days covers slots 2 to 4, so for index 4 the sum 2 + 3 = 5 is greater than 4 and
            // the slot is blocked.
            for (int i = index; i >= 0; i--)
            {
                if (_scheduledActions[i] == null)
                {
                    continue;
                }

                if (i + _scheduledActions[i].StreamerAction.StreamerAction.Duration > index)
                {
                    return false;
                }
                break;
            }
            
            
            var duration = action.StreamerAction.Duration;
            // Example: a 3-day action can start no later than slot 4, since 4 + 3 = 7.
            if (index + duration > 7)
            {
                return false;
            }

            // Only start indices are checked here. The backward scan above handles actions that
            // began earlier.
            for (int i = index; i < index + duration; i++)
            {
                if (_scheduledActions[i] != null)
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Only rows of the selected category are updated. With no category selected, nothing
        /// changes.
        /// </summary>
        private void UpdateStreamerActionRows()
        {
            if (SelectedCategoryRow == null)
            {
                return;
            }

            foreach (var streamerAction in SelectedCategoryRow.StreamerActionRows)
            {
                var canSetAction = streamerAction.StreamerAction.Cost <= ActionPoints;
                if (!canSetAction)
                {
                    // An unaffordable row that is selected is deselected before it is disabled.
                    if (SelectedActionRow == streamerAction)
                    {
                        SelectedActionRow = null;
                    }
                    streamerAction.SelectionType = StreamerActionRowSelectionTypeNew.Disabled;
                } 
                else if (SelectedActionRow != streamerAction)
                {
                    // Affordable rows other than the selected one go back to normal, and the
                    // selected row keeps its Selected state.
                    streamerAction.SelectionType = StreamerActionRowSelectionTypeNew.None;
                }
            }
        }

        /// <summary>
        /// Rows that are already checked are left alone. Other rows are flagged when the cash left
        /// after checked options is below their cost, and free options are never flagged.
        /// </summary>
        private void UpdateStreamPreparationOptionsRows()
        {
            foreach (var row in _streamPreparationOptionsRows)
            {
                if (row.OptionToggle.isOn)
                {
                    continue;
                }

                if (row.Option.CashCost > 0)
                {
                    // Example: 100 cash with 60 already spent leaves 40, so an option costing 50
                    // is flagged.
                    row.NotEnoughCash = _streamer.Cash - CashSpent < row.Option.CashCost;
                }
                else
                {
                    row.NotEnoughCash = false;
                }
            }
        }
    }
}
