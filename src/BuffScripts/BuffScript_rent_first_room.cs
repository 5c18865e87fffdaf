/*
 * On the first day of each month while this buff is active, 1000 cash is taken as rent.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_rent_first_room : BuffScript {
        public BuffScript_rent_first_room() { }
        public override void OnNextDay() {
            if (Date.Day == 1) {
                Streamer.Cash -= 1000;
            }
        }
    }
}
