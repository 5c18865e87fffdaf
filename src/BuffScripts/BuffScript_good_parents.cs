/*
 * On the first day of each month while active, this buff adds 1050 cash, the sum 350 + 300 + 200 +
 * 200.
 */
using StreamGame.Buffs;

// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_good_parents : BuffScript {
        public BuffScript_good_parents() { }
        public override void OnNextDay() {
            if (Date.Day == 1) {
                Streamer.Cash += 350 + 300 + 200 + 200;
            }
        }
    }
}
