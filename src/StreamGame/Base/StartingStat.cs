/*
 * Provides one shared preset, Default, with base 1, max 20 and 9 points spent; the private setters
 * mean only the static constructor fills them.
 */
namespace StreamGame.Base
{
    public class StartingStat
    {
        static StartingStat()
        {
            Default = new StartingStat
            {
                Base = 1,
                Max = 20,
                PointsSpent = 9
            };
        }

        public static StartingStat Default { get; private set; }

        public int Base { get; private set; }
        public int Max { get; private set; }
        public int PointsSpent { get; private set; }
    }
}
