/*
 * Perk available from level 6 while base Appearance is at most 18; it defines no OnAdded effect.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_6_appearance : PerkScript
    {

        public PerkScript_trait_6_appearance()
        {
        }
        public override bool CheckCondition()
        {
            // The negated comparison means a value of 18 passes and 19 fails.
            if(Streamer.Level > 5 && (!(Streamer.GetStat(Stat.Appearance).Base > 18)))
            {
                return true;
            }
            return false;
        }

    }
}
