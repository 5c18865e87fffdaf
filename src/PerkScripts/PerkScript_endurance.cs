/*
 * Perk offered only at streamer level 1 that raises the base action points by one when it is
 * added.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_endurance : PerkScript
    {

        public PerkScript_endurance()
        {
        }
        public override bool CheckCondition()
        {
            if(Streamer.Level == 1)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            // The change is relative, so a base of 5 becomes 6, and it stacks with other perks
            // that shift the same base.
            StreamerActions.ActionPoints.Base = StreamerActions.ActionPoints.Base+1;
        }

    }
}
