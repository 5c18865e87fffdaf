using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using StreamGame.Util;

namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents minigame spawn info - when which unit will appear in level
    /// </summary>
    public class MinigameSpawnInfo
    {
        /// <summary>
        /// Created only by deserialization.
        /// </summary>
        private MinigameSpawnInfo() { }

        /// <summary>
        /// Unit that will appear
        /// </summary>
        public string UnitId { get; private set; }

        /// <summary>
        /// Horizontal position when unit appear
        /// </summary>
        public float X { get; private set; }

        /// <summary>
        /// Vertical position when unit appear
        /// </summary>
        public float Y { get; private set; } 
    }

    /// <summary>
    /// Represents game wave - group of units
    /// </summary>
    public class MinigameLevelWave
    {
        private MinigameLevelWave() { }

        /// <summary>
        /// Wave speed (units vertical speed)
        /// </summary>
        public float Speed { get; private set; }

        /// <summary>
        /// All units that will appear. Units are linked with spawn point - vertical position
        /// </summary>
        public IList<MinigameSpawnInfo> SpawnInfo { get; private set; }

        /// <summary>
        /// Ordering spawn list after deserialization
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // A missing list becomes an empty read-only list, so callers never see null.
            if(SpawnInfo == null)
            {
                SpawnInfo = new List<MinigameSpawnInfo>().AsReadOnly();
            }
            else
            {
                // Sorted by Y ascending and made read-only.
                SpawnInfo = SpawnInfo.OrderBy(x => x.Y).ToReadOnlyList();
            }
        }
    }

    /// <summary>
    /// Represents minigame level - set of waves and units
    /// </summary>
    public class MinigameLevel
    {
        private MinigameLevel()
        {
            // Default stays empty when the data has no waves.
            Waves = new List<MinigameLevelWave>().AsReadOnly();
        }

        public string Id { get; private set; }
        
        public IList<MinigameLevelWave> Waves { get; private set; } 
    }
}
