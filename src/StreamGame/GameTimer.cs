/*
 * Advances in-game time from frame deltas. Each Update scales the frame time by the current speed
 * and passes it to the channel and streamer actions. When the accumulated time reaches one day's
 * length, it moves the date forward and runs each subsystem's daily step in a fixed order. A saved
 * State restores the date, day count, speed, previous speed and the partial day; without one, the
 * timer starts from the rules' defaults. The timer starts force-paused, so Update does nothing
 * until a caller clears ForcePaused.
 */
using System;
using StreamGame.Audio;
using StreamGame.GameRules;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace StreamGame
{
    public class GameTimer
    {
        private readonly Game _game;
        private int _ticksTillNextDay;
        private GameSpeed _gameSpeed;

        /// <summary>
        /// state is null for a new game; otherwise the values saved by GameTimer.State are
        /// restored.
        /// </summary>
        public GameTimer(Game game, State state)
        {
            _game = game;
            // Starts paused whatever the saved speed is; Update returns early until ForcePaused is
            // set to false.
            ForcePaused = true;

            if (state == null)
            {
                GameSpeed = GameSpeed.Normal;
                // A new game starts with a full day already accumulated, so the first running
                // Update reaches the day boundary and advances the date at once.
                DayDuration = Rules.Get.DayDuration;
                Date = new GameDate(Rules.Get.StartDate);
            }
            else
            {
                // GameSpeed is set before PreviousSpeed, so the value the setter writes into
                // PreviousSpeed is then replaced by the saved one.
                GameSpeed = state.GameSpeed;
                PreviousSpeed = state.PreviousSpeed;
                DayDuration = state.DayDuration;
                Date = new GameDate(state.Date);
                DaysFromStart = state.DayFromStart;
            }
        }

        public bool ForcePaused { get; set; }
        public int DaysFromStart { get; private set; }
        public float DayDuration { get; private set; }
        public GameSpeed PreviousSpeed { get; private set; }

        /// <summary>
        /// Every assignment raises DateChanged, with no check for an unchanged date.
        /// </summary>
        public GameDate Date
        {
            get { return _date; }
            private set
            {
                _date = value;
                DateChanged();
            }
        }

        /// <summary>
        /// Set in Update to accumulated day time divided by day length, times five, truncated; e.g.
        /// 6 of a 10-long day gives 3. The event fires only when this integer changes.
        /// </summary>
        public int TicksTillNextDay
        {
            get { return _ticksTillNextDay; }
            private set
            {
                if(_ticksTillNextDay == value)
                    return;

                _ticksTillNextDay = value;
                TicksTillNextDayChanged();
            }
        }

        public event Action GameSpeedChanged = () => { };

        /// <summary>
        /// Leaving a non-paused speed stores it in PreviousSpeed, which TogglePause uses to resume;
        /// setting the current value again does nothing.
        /// </summary>
        public GameSpeed GameSpeed
        {
            get { return _gameSpeed; }
            set
            {
                if(_gameSpeed == value)
                    return;

                if(_gameSpeed != GameSpeed.Paused)
                    PreviousSpeed = _gameSpeed;

                _gameSpeed = value;
                GameSpeedChanged();
            }
        }

        public event Action LastFrameOfDay = () => { };

        private GameDate _date;

        public void TogglePause()
        {
            GameSpeed = GameSpeed == GameSpeed.Paused ? PreviousSpeed : GameSpeed.Paused;
        }

        public void Update(float dt)
        {
            if(ForcePaused || GameSpeed == GameSpeed.Paused)
                return;

            // Caps the raw frame time at one day length before the speed multiplier is applied.
            dt = Math.Min(Rules.Get.DayDuration, dt);
            // An offline stream uses its own multiplier whatever the speed; otherwise the table is
            // indexed by the speed's enum value minus one.
            var multiplier = _game.Channel.StreamOffline
                               ? Rules.Get.StreamOfflineSpeedMultiplier
                               : Rules.Get.GameSpeedMultiplier[(int)_gameSpeed - 1];
            dt *= multiplier;
            // Decided before DayDuration grows, so LastFrameOfDay fires before the channel and
            // streamer actions use this frame's time.
            var lastFrameOfDay = DayDuration + dt >= Rules.Get.DayDuration;
            if(lastFrameOfDay)
                LastFrameOfDay();

            _game.Channel.Update(dt);
            _game.StreamerActions.Update(dt);
            DayDuration += dt;
            TicksTillNextDay = (int)(DayDuration / Rules.Get.DayDuration * 5);

            if(!lastFrameOfDay)
                return;

            // Subtracting instead of resetting keeps the overflow; e.g. day length 10, accumulated
            // 9.5 and dt 1 give 10.5, then 0.5 carried into the new day.
            DayDuration -= Rules.Get.DayDuration;
            NextDayInternal();

            Achievements.AchievementsManager.Get.UpdateAchievements();
        }

        public event Action DateChanged = () => { };

        /// <summary>
        /// Date and day count change first, so the daily steps below see the new date. Both NextDay
        /// calls that can report a trauma always run, because |= does not short-circuit. Their
        /// combined result goes to game events, which run last.
        /// </summary>
        private void NextDayInternal()
        {
            Date = Date.Next();
            ++DaysFromStart;

            _game.StreamSettings.NextDay(Date);
            _game.Perks.NextDay();
            _game.Genres.NextDay(_game.Channel);
            _game.Streamer.NextDay(_game.Channel, Date);
            _game.Channel.NextDay();
            _game.Technologies.NextDay();
            var traumaHappened = _game.StreamerActions.NextDay();
            traumaHappened |= _game.StreamSchedule.NextDay();
            _game.Buffs.NextDay(Date);
            _game.Top.NextDay();
            _game.GameEvents.NextDay(DaysFromStart, traumaHappened);
        }

        public event Action TicksTillNextDayChanged = () => { };

        /// <summary>
        /// Save snapshot; the date is stored as a string and rebuilt through GameDate in the
        /// GameTimer constructor.
        /// </summary>
        public class State
        {
            public State(GameTimer gameTimer)
            {
                Date = gameTimer.Date.ToSaveString();
                DayFromStart = gameTimer.DaysFromStart;
                GameSpeed = gameTimer.GameSpeed;
                PreviousSpeed = gameTimer.PreviousSpeed;
                DayDuration = gameTimer.DayDuration;
            }

            private State()
            {
            }

            public string Date { get; private set; }
            public int DayFromStart { get; private set; }
            public GameSpeed GameSpeed { get; private set; }
            public float DayDuration { get; private set; }
            public GameSpeed PreviousSpeed { get; private set; }
        }
    }
}
