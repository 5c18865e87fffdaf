/*
 * Perk offered only at streamer level 1 that lowers the base action points by two when it is
 * added.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_lazy_ass : PerkScript
    {

        public PerkScript_lazy_ass()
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
            // The change is relative, so a base of 5 becomes 3; combined with the endurance perk's
            // +1, the net change is -1.
            StreamerActions.ActionPoints.Base = StreamerActions.ActionPoints.Base-2;
        }

    }
}
