/*
 * Runs the game's scripted events day by day. Each NextDay call lowers the global cooldown and
 * queues eligible events from the rules. Unless the stream is offline or the schedule is complete,
 * it then starts the next queued event. A running event moves step by step. MakeChoice either
 * requests a minigame through MinigameStarted, which OnMinigameFinished later resumes, or calls
 * NextStep. When no step is left, the event completes, its cooldowns are recorded and the next
 * queued event starts at once. Scripts steer this through NextStep and MinigameLevelId. Every
 * script hook is followed by an IGame.IsOver check that halts the flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Minigame;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.GameEvents
{
    public class GameEventManager : IScriptGameEventManager
    {
        private readonly IGame _game;
        private readonly Streamer _streamer;
        private readonly Channel _channel;

        /// <summary>
        /// Day from which each event id may be queued again; an id with no entry yields the default
        /// 0, so it is available at once.
        /// </summary>
        private readonly Dictionary<string, int> _eventAvailabilityDays;
        private readonly Queue<GameEvent> _gameEventQueue;
        /// <summary>
        /// Enabled events with MustTrigger ones first (true sorts before false when descending),
        /// then by ascending Priority; EnqueueNewEvents relies on this order to stop early.
        /// </summary>
        private readonly List<GameEvent> _eventsSortedByPriority;

        /// <summary>
        /// Days before a non-mandatory event may be queued; set when such an event completes and
        /// lowered once per NextDay.
        /// </summary>
        private int _globalCooldown;

        private GameEvent _currentEvent;
        private GameEventStep _currentStep;
        private int _dayFromStart;
        private bool _minigameStarted;

        /// <summary>
        /// Snapshot for saving; passing it back to the constructor rebuilds cooldowns, availability
        /// and the queue, which is stored as event ids.
        /// </summary>
        public class State
        {
            public State(GameEventManager gameEventManager)
            {
                GlobalCooldown = gameEventManager._globalCooldown;
                EventAvailability = gameEventManager._eventAvailabilityDays.ToReadOnlyList();
                EventQueue = gameEventManager._gameEventQueue.Select(x => x.Id).ToReadOnlyList();
                MinigameWon = gameEventManager.MinigameWon;
            }

            private State()
            { }

            public int GlobalCooldown { get; private set; }
            public IList<KeyValuePair<string, int>> EventAvailability { get; private set; }
            public IList<string> EventQueue { get; private set; }
            public bool MinigameWon { get; private set; }
        }

        public event Action GameEventStarted = () => { };
        public event Action GameEventComplete = () => { };
        public event Action<CurrentStepInfo> GameEventStepStarted = a => { };
        public event Action GameEventStepComplete = () => { };
        public event Action<string, bool> MinigameStarted = (a, b) => { };

        public GameEventManager(IGame game, Streamer streamer, Channel channel, State state)
        {
            _game = game;
            _streamer = streamer;
            _channel = channel;

            Regex enabledEvents = null;
            // A null or empty pattern enables every event; otherwise the pattern may match
            // anywhere in the id unless it is anchored.
            if (!string.IsNullOrEmpty(Rules.Get.EnabledEventsRegex))
            {
                enabledEvents = new Regex(Rules.Get.EnabledEventsRegex);
            }

            _eventsSortedByPriority = Rules.Get.Events
                .Where(@event => enabledEvents == null || enabledEvents.IsMatch(@event.Id))
                .OrderByDescending(@event => @event.MustTrigger)
                .ThenBy(@event => @event.Priority)
                .ToList();

            if (state != null)
            {
                _eventAvailabilityDays = state.EventAvailability.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                _globalCooldown = state.GlobalCooldown;
                _gameEventQueue = new Queue<GameEvent>(state.EventQueue.Select(x => Rules.Get.GetGameEvent(x)));
                MinigameWon = state.MinigameWon;
            }
            else
            {
                _gameEventQueue = new Queue<GameEvent>();
                _eventAvailabilityDays = new Dictionary<string, int>();
            }
        }

        public bool MinigameWon { get; private set; }

        /// <summary>
        /// The script sees the result, then the flow continues from its NextStep. Scripts are not
        /// reset before this hook, so a NextStep set in OnChoiceMade still applies here.
        /// </summary>
        public void OnMinigameFinished(MinigameFinishInfo finishInfo)
        {
            if (finishInfo.Result == MinigameResult.Victory)
            {
                MinigameWon = true;
            }
            _minigameStarted = false;

            _currentEvent.Script.OnMinigameFinished(finishInfo);
            if (_game.IsOver)
            {
                return;
            }

            NextStep(_currentEvent.Script.NextStep);
        }

        /// <summary>
        /// Script outputs are cleared before OnChoiceMade so only values set for this choice count.
        /// A script NextStep overrides the choice's own: if choice 1 leads to "b" and the script
        /// sets "c", the flow goes to "c". The choice index is read only when neither a minigame
        /// nor a script step is set.
        /// </summary>
        public void MakeChoice(int choiceIndex)
        {
            ResetCurrentScript();
            _currentEvent.Script.OnChoiceMade(_currentStep.Id, choiceIndex);
            if (_game.IsOver)
            {
                return;
            }

            GameEventStepComplete();

            if (_currentEvent.Script.MinigameLevelId != null)
            {
                MinigameStarted(_currentEvent.Script.MinigameLevelId, _currentEvent.Script.DisableMinigameModerators);
                _minigameStarted = true;
            }
            else
            {
                NextStep(_currentEvent.Script.NextStep ?? _currentStep.Choices[choiceIndex].NextStep);
            }
        }

        /// <summary>
        /// The cooldown drops before queuing: a cooldown of 2 set on day 10 is 1 on day 11
        /// (blocked) and 0 on day 12 (allowed).
        /// </summary>
        public void NextDay(int dayFromStart, bool scheduleComplete)
        {
            _dayFromStart = dayFromStart;
            if (_globalCooldown > 0)
            {
                _globalCooldown--;
            }

            // When offline, mandatory events are still queued but none is started.
            var streamOffline = _channel.StreamOffline || scheduleComplete;
            EnqueueNewEvents(streamOffline);

            if (streamOffline)
            {
                return;
            }

            NextEvent();
        }

        /// <summary>
        /// Choices are checked one by one unless the rules disable checks. Any exception, from the
        /// script or a handler, is logged with the event id and not rethrown.
        /// </summary>
        private void StartCurrentStep()
        {
            try
            {
                object[] formatParams = _currentEvent.Script.GetFormatParams(_currentStep.Id);
                List<CheckChoiceResult> checkChoiceResults = new List<CheckChoiceResult>();
                for (int i = 0; i < _currentStep.Choices.Count; i++)
                {
                    checkChoiceResults.Add(Rules.Get.DisableCheckChoices ? CheckChoiceResult.Ok : _currentEvent.Script.CheckChoice(_currentStep.Id, i));
                }
                GameEventStepStarted(new CurrentStepInfo(_currentEvent, _currentStep, checkChoiceResults, formatParams));
            }
            catch (Exception e)
            {
                Debug.LogError("Error in event " + _currentEvent.Id + " " + e);
            }
        }

        private void ResetCurrentScript()
        {
            _currentEvent.Script.NextStep = null;
            _currentEvent.Script.MinigameLevelId = null;
            _currentEvent.Script.DisableMinigameModerators = false;
        }

        /// <summary>
        /// The event leaves the queue before OnEventStarting runs. That hook may set NextStep to
        /// begin somewhere other than InitialStep.
        /// </summary>
        private void NextEvent()
        {
            if (_gameEventQueue.Count == 0 || _channel.StreamOffline)
            {
                return;
            }

            _currentEvent = _gameEventQueue.Dequeue();

            ResetCurrentScript();
            _currentEvent.Script.OnEventStarting();
            if (_game.IsOver)
            {
                return;
            }

            GameEventStarted();

            var step = _currentEvent.Script.NextStep ?? _currentEvent.InitialStep;
            _currentStep = _currentEvent.GetStep(step);
            StartCurrentStep();
        }

        /// <summary>
        /// MustTrigger events are queued directly whenever eligible and not already queued.
        /// Non-mandatory ones are skipped entirely while offline or under global cooldown.
        /// Otherwise only the lowest Priority value with an eligible event is collected, and one of
        /// those is queued at random. Example: priority 1 unavailable, A and B at 2 eligible, C at
        /// 3 — A or B at one half each, C never.
        /// </summary>
        private void EnqueueNewEvents(bool streamOffline)
        {
            var rulesEvents = new List<GameEvent>();
            foreach (var rulesEvent in _eventsSortedByPriority)
            {
                if (!rulesEvent.MustTrigger)
                {
                    if (streamOffline || _globalCooldown > 0)
                    {
                        break;
                    }
                }
                if (rulesEvents.Count > 0 && rulesEvents[0].Priority < rulesEvent.Priority)
                {
                    break;
                }
                // CheckConditions runs even for events already in the queue, since the queue check
                // comes after it.
                if (_eventAvailabilityDays.GetValueOrDefault(rulesEvent.Id) > _dayFromStart || !rulesEvent.Script.CheckConditions())
                {
                    continue;
                }
                if (_gameEventQueue.Any(e => e.Id == rulesEvent.Id))
                {
                    continue;
                }
                if (rulesEvent.MustTrigger)
                {
                    _gameEventQueue.Enqueue(rulesEvent);
                }
                else
                {
                    rulesEvents.Add(rulesEvent);
                }
            }
            if (rulesEvents.Count > 0)
            {
                // Unity's integer Random.Range excludes the upper bound, so every collected index
                // is possible.
                _gameEventQueue.Enqueue(rulesEvents[UnityEngine.Random.Range(0, rulesEvents.Count)]);
            }
        }

        /// <summary>
        /// A null id, or one for which GetStep returns null, completes the event and starts the
        /// next queued one within the same call.
        /// </summary>
        private void NextStep(string stepId)
        {
            _currentStep = stepId == null ? null : _currentEvent.GetStep(stepId);
            if (_currentStep == null)
            {
                CompleteCurrentEvent();
                NextEvent();
            }
            else
            {
                StartCurrentStep();
            }
        }

        private void CompleteCurrentEvent()
        {
            // Experience is granted before OnEventComplete. If the game ends in that hook, no
            // cooldowns are recorded.
            _streamer.AddExperience(_currentEvent.ExperienceReward);
            _currentEvent.Script.OnEventComplete();
            if (_game.IsOver)
            {
                return;
            }

            if (!_currentEvent.MustTrigger)
            {
                _globalCooldown = Rules.Get.EventCooldown;
            }
            // The integer Random.Range adds 0 to RandomCooldown-1 extra days. Example: Cooldown 3,
            // RandomCooldown 2, completed on day 10 gives 14 or 15, so the event stays out for at
            // least days 11 to 13.
            var eventCooldown = _currentEvent.Cooldown + (_currentEvent.RandomCooldown > 0 ? UnityEngine.Random.Range(0, _currentEvent.RandomCooldown) : 0);
            if (eventCooldown > 0)
            {
                _eventAvailabilityDays[_currentEvent.Id] = _dayFromStart + eventCooldown + 1;
            }
            GameEventComplete();
            _currentEvent = null;
            _currentStep = null;
        }
    }
}
