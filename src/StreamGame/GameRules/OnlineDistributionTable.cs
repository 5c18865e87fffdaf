/*
 * Read-only lookups from Genre to a row, and within a row from Psychotype to a float share, next
 * to the row's OnlinePart. Both use GetValueOrDefault, so a missing genre gives null and a missing
 * psychotype gives 0.
 */
using System.Collections.Generic;
using StreamGame.Base;
using StreamGame.Util;

namespace StreamGame.GameRules
{
    public class OnlineDistributionTable
    {
        private Dictionary<Genre, OnlineDistributionRow> _distribution;

        private OnlineDistributionTable()
        { }

        public string Id { get; private set; }

        public OnlineDistributionRow GetRowByGenre(Genre genre)
        {
            return _distribution.GetValueOrDefault(genre);
        }
    }

    public class OnlineDistributionRow
    {
        private Dictionary<Psychotype, float> _distribution;

        private OnlineDistributionRow()
        { }

        public float OnlinePart { get; private set; }

        public float GetDistributionByPsychotype(Psychotype psychotype)
        {
            return _distribution.GetValueOrDefault(psychotype);
        }
    }
}
