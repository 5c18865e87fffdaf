/*
 * Adds 5 technology points on each day change for as long as this buff lasts.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_trait_random_buffs_5 : BuffScript {
        public BuffScript_trait_random_buffs_5() { }
        public override void OnNextDay() {
            Streamer.TechnologyPoints += 5;
        }
    }
}
