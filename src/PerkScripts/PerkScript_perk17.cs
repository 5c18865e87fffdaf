/*
 * Perk offered once the streamer level is above 11, that is from level 12, which adds two base
 * action points when added.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_perk17 : PerkScript
    {

        public PerkScript_perk17()
        {
        }
        public override bool CheckCondition()
        {
            // The comparison is strict, so level 11 still fails.
            if(Streamer.Level > 11)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
			StreamerActions.ActionPoints.Base += 2;
        }

    }
}
