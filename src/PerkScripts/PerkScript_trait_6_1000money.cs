/*
 * Perk available from level 6 when base Luck is at least 14; its OnAdded grants 1000 cash.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_6_1000money : PerkScript
    {

        public PerkScript_trait_6_1000money()
        {
        }
        public override bool CheckCondition()
        {
            // The level must be above 5, that is 6 or higher. A Luck of 14 passes and 13 fails.
            if(Streamer.Level > 5 && (!(Streamer.GetStat(Stat.Luck).Base < 14)))
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            Streamer.AddCash(1000f);

        }

    }
}
