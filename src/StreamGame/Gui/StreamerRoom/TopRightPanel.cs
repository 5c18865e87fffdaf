/*
 * Keeps the top-right status bar in step with the game: date, cash, online viewers, followers,
 * subscribers, the ticks left in the day and the current genre. Each value has one handler that
 * reads it from Streamer, Channel, GameTimer or StreamerGenres; OnCreate calls every handler once
 * to fill the panel, then subscribes them to the matching change events, and OnDestroy
 * unsubscribes the same set.
 */
using System;
using StreamGame.Base;
using StreamGame.Gui.Util;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    public class TopRightPanel : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(Streamer streamer, Channel channel, GameTimer gameTimer, StreamerGenres genres)
        {
            _streamer = streamer;
            _channel = channel;
            _gameTimer = gameTimer;
            _genres = genres;

            OnDateChanged();
            OnCashChanged();
            OnOnlineChanged();
            OnFollowersChanged();
            OnSubscribersCountChanged();
            OnTicksTillNextDayChanged();
            OnCurrentGenreChanged();

            _gameTimer.DateChanged += OnDateChanged;
            _streamer.CashChanged += OnCashChanged;
            _channel.OnlineChanged += OnOnlineChanged;
            _channel.FollowersCountChanged += OnFollowersChanged;
            _channel.SubscribersCountChanged += OnSubscribersCountChanged;
            _gameTimer.TicksTillNextDayChanged += OnTicksTillNextDayChanged;
            _genres.CurrentGenreChanged += OnCurrentGenreChanged;
        }

        private void OnDestroy()
        {
            _gameTimer.DateChanged -= OnDateChanged;
            _streamer.CashChanged -= OnCashChanged;
            _channel.OnlineChanged -= OnOnlineChanged;
            _channel.FollowersCountChanged -= OnFollowersChanged;
            _channel.SubscribersCountChanged -= OnSubscribersCountChanged;
            _gameTimer.TicksTillNextDayChanged -= OnTicksTillNextDayChanged;
            _genres.CurrentGenreChanged -= OnCurrentGenreChanged;
        }

        private void OnDateChanged()
        {
            // The date string comes from the Date type's own ToString, so its format is set there.
            DateText.text = _gameTimer.Date.ToString();
        }

        private void OnCashChanged()
        {
            CashValueText.SetValue(_streamer.Cash);
        }

        private void OnOnlineChanged()
        {
            // The online figure shown is the channel's DisplayedOnline value.
            OnlineValueText.SetValue(_channel.DisplayedOnline);
        }

        private void OnFollowersChanged()
        {
            FolllowersValueText.SetValue(_channel.FollowersCount);
        }

        private void OnSubscribersCountChanged()
        {
            SubscribersValueText.SetValue(_channel.SubscribersCount);
        }

        private void OnTicksTillNextDayChanged()
        {
            // Each remaining tick is drawn as one dot, so 3 ticks give "..."; a count of zero or
            // below leaves the text empty.
            int ticksTillNextDay = _gameTimer.TicksTillNextDay;
            string str = String.Empty;
            for (int i = 0; i < ticksTillNextDay; i++)
            {
                str += ".";
            }
            TicksTillNextDayText.text = str;
        }

        private void OnCurrentGenreChanged()
        {
            // The localization id genre_<CurrentGenre> is passed into the {0:id} placeholder of a
            // raw format rather than set as the text directly.
            GenreValueText.SetRawTextFormat("{0:id}", "genre_" + _genres.CurrentGenre);
        }

        private Streamer _streamer;
        private Channel _channel;
        private GameTimer _gameTimer;
        private StreamerGenres _genres;

        public AnimatedNumberText CashValueText;
        public AnimatedNumberText OnlineValueText;
        public AnimatedNumberText FolllowersValueText;
        public AnimatedNumberText SubscribersValueText;
        public TMP_Text DateText;
        public TMP_Text TicksTillNextDayText;
        public LocalizedText GenreValueText;
    }
}
