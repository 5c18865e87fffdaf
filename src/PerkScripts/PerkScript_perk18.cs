/*
 * Perk offered from streamer level 12 onward that adds 200 technology points when it is added.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_perk18 : PerkScript
    {

        public PerkScript_perk18()
        {
        }
        public override bool CheckCondition()
        {
            if(Streamer.Level > 11)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
			// This adds to the current total rather than setting it, so 50 becomes 250.
			Streamer.TechnologyPoints += 200;
        }

    }
}
