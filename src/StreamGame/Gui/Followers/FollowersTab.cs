/*
 * Fills the followers tab with one row per psychotype and keeps the rows and the pie chart in step
 * with the channel. On creation and on each FollowersCountChanged, it recomputes whole follower
 * counts per psychotype and turns them into integer percentages. It then passes both to the rows
 * and the chart. The channel subscription is removed in OnDestroy.
 */
using System.Linq;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Followers
{
    public class FollowersTab : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(Channel channel, IInstantiator instantiator)
        {
            _channel = channel;

            // Создаём строчки
            _rowsBypsychotype = new FollowersRow[EnumHelper<Psychotype>.Count];
            foreach(var psychotype in EnumHelper<Psychotype>.All)
            {
                var rowObj = instantiator.InstantiatePrefab(true, FollowerRowPrefab, psychotype);
                rowObj.transform.SetParent(FollowerRowsContainer, false);
                // Rows are stored by enum value so they line up with the arrays from
                // GetFollowersCount.
                _rowsBypsychotype[(int)psychotype] = rowObj.GetComponent<FollowersRow>();
            }

            // Fills the view once before subscribing, so it is correct before the first change
            // event.
            OnFollowersCountChanged();
            _channel.FollowersCountChanged += OnFollowersCountChanged;
        }

        private void OnDestroy()
        {
            _channel.FollowersCountChanged -= OnFollowersCountChanged;
        }

        /// <summary>
        /// Floors each psychotype's count, then adds the gap to the truncated channel total onto
        /// the largest entry, so the entries sum to that total; e.g. floors 10, 20, 30 with total
        /// 61 give 10, 20, 31.
        /// </summary>
        private float[] GetFollowersCount()
        {
            var result = EnumHelper<Psychotype>.All
                    .Select(p => Mathf.Floor(_channel.GetFollowersByPsychotype(p)))
                    .ToArray();
            var total = (int)_channel.FollowersCount;
            var currentTotal = result.Sum();
            var diff = total - currentTotal;
            var maxInd = 0;

            for(var i = 0; i < result.Length; i++)
                if(result[i] > result[maxInd])
                    maxInd = i;

            result[maxInd] += diff;

            return result;
        }

        private void OnFollowersCountChanged()
        {
            // This array holds follower counts; DistributePercents turns them into integer
            // percentages in followerPercents.
            var percents = GetFollowersCount();
            var followerPercents = new int[percents.Length];
            MathHelper.DistributePercents(percents, followerPercents);

            for(var i = 0; i < _rowsBypsychotype.Length; i++)
                _rowsBypsychotype[i].SetFollowersCount(percents[i], followerPercents[i]);

            FollowersChart.SetValues(percents);
        }

        private Channel _channel;
        private FollowersRow[] _rowsBypsychotype;

        public UnityEngine.RectTransform FollowerRowsContainer;
        public GameObject FollowerRowPrefab;
        public FollowersChart FollowersChart;
    }
}
