// ReSharper disable once CheckNamespace
using StreamGame.Buffs;
namespace BuffScripts {
    public class BuffScript_mods_conflict1 : BuffScript {
        public BuffScript_mods_conflict1() { }
        /// <summary>
        /// Adds 25 to Rage on every day change for as long as this buff lasts.
        /// </summary>
        public override void OnNextDay() {
            Streamer.Rage += 25f;
        }
    }
}
