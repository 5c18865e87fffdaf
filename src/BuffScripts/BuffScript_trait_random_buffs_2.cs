/*
 * When this buff is applied, it takes 30 cash once by writing Cash directly and has no daily
 * effect.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_trait_random_buffs_2 : BuffScript {
        public BuffScript_trait_random_buffs_2() { }
        public override void OnAdded() {
            Streamer.Cash -= 30;
        }
    }
}
