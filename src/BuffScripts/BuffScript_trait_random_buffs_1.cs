/*
 * When this buff is applied, it grants 20 cash once through AddCash and does nothing on later
 * days.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_trait_random_buffs_1 : BuffScript {
        public BuffScript_trait_random_buffs_1() { }
        public override void OnAdded() {
            Streamer.AddCash(20);
        }
    }
}
