/*
 * Result of a finished minigame: the outcome plus the rage and frustration values given to the
 * constructor, none of which can change afterwards.
 */
using StreamGame.Util;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents results of minigame
    /// </summary>
    public class MinigameFinishInfo
    {
        public MinigameFinishInfo(MinigameResult result, int rage, int frustration)
        {
            Result = result;
            Rage = rage;
            Frustration = frustration;
        }

        public MinigameResult Result { get; private set; }

        public int Rage { get; private set; }

        public int Frustration { get; private set; }
    }
}
