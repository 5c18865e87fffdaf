/*
 * When removed, this buff lowers Channel.FakeOnline by 150; it has no daily or on-add behaviour.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_raid_in_check : BuffScript {
        public BuffScript_raid_in_check() { }
        public override void OnRemoved() {
            Channel.FakeOnline -= 150;
        }
    }
}
