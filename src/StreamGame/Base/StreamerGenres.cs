/*
 * Tracks, for each genre, how many online days were streamed and a star rating, plus the current
 * genre and its unbroken streak. NextDay credits the current genre on online days, and changing
 * the genre restarts the streak. A State snapshot saves and restores the counters and the star
 * bases.
 */
using System;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Base
{
    public class StreamerGenres : IScriptStreamerGenres
    {
        public event Action CurrentGenreChanged = delegate { };

        readonly int[] _daysStreamedGenre;
        Genre _currentGenre;

        readonly ModifiableValue<int>[] _starsPerGenre;

        public StreamerGenres(State state)
        {
            _daysStreamedGenre = new int[EnumHelper<Genre>.Count];
            _starsPerGenre = new ModifiableValue<int>[EnumHelper<Genre>.Count];
            foreach (Genre genre in EnumHelper<Genre>.All)
            {
                // Every genre's star starts at base 1.
                _starsPerGenre[(int)genre] = new ModifiableValue<int>(1, Rules.Get.StarMax) { Base = 1 };
            }

            // Restored values are written to fields directly, so CurrentGenreChanged does not fire
            // and the streak is not reset.
            if (state != null)
            {
                // The loops use the saved counts, so shorter saved lists leave later genres at
                // their defaults.
                for (int i = 0; i < state.DaysStreamedGenre.Count; i++)
                {
                    _daysStreamedGenre[i] = state.DaysStreamedGenre[i];
                }
                _currentGenre = state.CurrentGenre;
                DaysContinuouslyStreamedGenre = state.DaysContinuouslyStreamedGenre;
                for (int i = 0; i < state.StarsPerGenre.Count; i++)
                {
                    _starsPerGenre[i].Base = state.StarsPerGenre[i];
                }
            }
        }

        public int DaysContinuouslyStreamedGenre { get; private set; }

        public Genre CurrentGenre
        {
            get { return _currentGenre; }
            set
            {
                if (_currentGenre == value) return;
                // Switching to a different genre restarts the streak at 0; assigning the current
                // genre again keeps it.
                DaysContinuouslyStreamedGenre = 0;
                _currentGenre = value;
                CurrentGenreChanged();
            }
        }

        public int GetDaysStreamedGenre(Genre genre)
        {
            return _daysStreamedGenre[(int) genre];
        }

        public IScriptValue<int> CurrentGenreStar => GetStar(CurrentGenre);

        public float CurrentGenreStarProgress
        {
            get
            {
                // With StarMax 5 and a current star total of 3, progress is 0.6; the clamp keeps
                // it within 0 to 1.
                float value = (float) CurrentGenreStar.Total / Rules.Get.StarMax;
                return Mathf.Clamp(value, 0, 1);
            }
        }

        IScriptValue<int> IScriptStreamerGenres.GetStar(Genre genre) => GetStar(genre);

        public ModifiableValue<int> GetStar(Genre genre)
        {
            return _starsPerGenre[(int)genre];
        }

        public void NextDay(Channel channel)
        {
            // Offline days add nothing to the streak or to the per-genre count.
            if (channel.StreamOffline)
            {
                return;
            }
            DaysContinuouslyStreamedGenre++;
            _daysStreamedGenre[(int)CurrentGenre]++;
        }

        public class State
        {
            public State(StreamerGenres streamerGenres)
            {
                DaysStreamedGenre = streamerGenres._daysStreamedGenre.ToReadOnlyList();
                CurrentGenre = streamerGenres._currentGenre;
                DaysContinuouslyStreamedGenre = streamerGenres.DaysContinuouslyStreamedGenre;
                // Only each star's Base is saved, not its modifiers.
                StarsPerGenre = streamerGenres._starsPerGenre.Select(value => value.Base).ToReadOnlyList();
            }

            State()
            {
            }

            public System.Collections.Generic.IList<int> DaysStreamedGenre { get; private set; }
            public Genre CurrentGenre { get; private set; }
            public int DaysContinuouslyStreamedGenre { get; private set; }
            public System.Collections.Generic.IList<int> StarsPerGenre { get; private set; }
        }
    }
}
