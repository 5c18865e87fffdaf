/*
 * Perk available from streamer level 3 onward, because the level must be strictly above 2; it
 * defines no OnAdded effect.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_trait_3_10comment : PerkScript
    {

        public PerkScript_trait_3_10comment()
        {
        }
        public override bool CheckCondition()
        {
            // Level 2 fails and level 3 passes.
            if(Streamer.Level > 2)
            {
                return true;
            }
            return false;
        }

    }
}
