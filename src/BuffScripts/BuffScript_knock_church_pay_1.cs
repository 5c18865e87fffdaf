/*
 * On the first day of each month while this buff is active, 25 cash is subtracted from Cash.
 */
using StreamGame.Buffs;

// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_knock_church_pay_1 : BuffScript {
        public BuffScript_knock_church_pay_1() { }
        public override void OnNextDay() {
            if (Date.Day == 1) {
                Streamer.Cash -= 25;
            }
        }
    }
}
