/*
 * Perk available from level 3 when base Luck lies between 6 and 14; adding it applies the
 * trait_random_buffs buff with a duration of 3000.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_3_randombuffs : PerkScript
    {

        public PerkScript_trait_3_randombuffs()
        {
        }
        public override bool CheckCondition()
        {
            // Both bounds are inclusive: Luck of 6 or 14 passes, while 5 or 15 fails.
            if(Streamer.Level > 2 && (Streamer.GetStat(Stat.Luck).Base >= 6 && (!(Streamer.GetStat(Stat.Luck).Base > 14))))
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            Buffs.Add("trait_random_buffs",3000);
        }

    }
}
