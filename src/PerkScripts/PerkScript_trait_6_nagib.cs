/*
 * Perk available from level 6 only when every genre's base star value is 5 or lower; adding it
 * sets the nagibator_trait global to 1.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;
using System.Linq;

namespace PerkScripts {
    public class PerkScript_trait_6_nagib : PerkScript
    {

        public PerkScript_trait_6_nagib()
        {
        }
        public override bool CheckCondition()
        {
            // A single genre at 6 makes c false. LINQ's All returns true for an empty sequence.
            bool c = EnumHelper<Genre>.All.Select(g => Genres.GetStar(g).Base).All(b => b <= 5);
            if(Streamer.Level > 5 && c)
            {
                return true;
            }
            return false;
        }
        public override void OnAdded()
        {
            Globals.Set("nagibator_trait",1);
        }

    }
}
