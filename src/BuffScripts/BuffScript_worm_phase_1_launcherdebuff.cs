/*
 * Every day, worm_phase_debuff_1 follows the curtains: it is added while they are open and removed
 * while they are closed, and removing this buff also clears it.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_worm_phase_1_launcherdebuff : BuffScript {
		public BuffScript_worm_phase_1_launcherdebuff() { }
        public override void OnNextDay() {
            if (StreamerRoom.CurtainsClosed) {
                Buffs.Remove("worm_phase_debuff_1");
            } else {
                Buffs.Add("worm_phase_debuff_1", 0);
            }
        }

        public override void OnRemoved() {
            Buffs.Remove("worm_phase_debuff_1");
        }
	}
}
