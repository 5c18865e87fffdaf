/*
 * On the first day of each month while this buff is active, 100 cash is subtracted from Cash.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_worm_n_mutation_debuff_2  : BuffScript {
		public BuffScript_worm_n_mutation_debuff_2() { }
        public override void OnNextDay() {
            if (Date.Day == 1) {
                Streamer.Cash -= 100;
            }
        }
	}
}
