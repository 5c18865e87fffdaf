/*
 * Counts in money_check how many consecutive days end with negative cash; any day with cash of
 * zero or more resets the count to 0.
 */
using StreamGame.Buffs;

// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_money_check : BuffScript {
        public BuffScript_money_check() { }
        public override void OnNextDay() {
            if (Streamer.Cash < 0) {
                Globals.Set("money_check", Globals.Get<int>("money_check") + 1);
            } else {
                Globals.Set("money_check", 0);
            }
        }
    }
}
