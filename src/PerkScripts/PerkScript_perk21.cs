/*
 * Perk with no OnAdded effect here; it is available only when the streamer level is strictly above
 * 120, so from level 121.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_perk21 : PerkScript
    {

        public PerkScript_perk21()
        {
        }
        public override bool CheckCondition()
        {
            // Level 120 fails and level 121 passes.
            if(Streamer.Level > 120)
            {
                return true;
            }
            return false;
        }

    }
}
