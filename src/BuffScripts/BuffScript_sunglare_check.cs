/*
 * Applies sunglare each day when the curtains are open in months 6, 7 or 8; closed curtains or any
 * other month remove it.
 */
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
    public class BuffScript_sunglare_check : BuffScript {
        public BuffScript_sunglare_check() { }
        public override void OnNextDay() {
            if (!StreamerRoom.CurtainsClosed && (Date.Month == 6 || Date.Month == 7 || Date.Month == 8)) {
                Buffs.Add("sunglare", 0);
            } else {
                Buffs.Remove("sunglare");
            }
        }
    }
}
