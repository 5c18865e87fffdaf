/*
 * Read-only integer bitrate range, BitrateMin to BitrateMax.
 */
namespace StreamGame.GameRules
{
    public class OptimalBitrateTableRow
    {
        private OptimalBitrateTableRow()
        { }

        public int BitrateMin { get; private set; }
        public int BitrateMax { get; private set; }
    }
}
