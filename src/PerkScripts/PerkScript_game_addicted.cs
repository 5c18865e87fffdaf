/*
 * Perk offered only at streamer level 1 that, once added, sets the base star value of thirteen
 * listed genres to 3.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using StreamGame.Perks;

namespace PerkScripts {
    public class PerkScript_game_addicted : PerkScript
    {

        public PerkScript_game_addicted()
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
            // Each line assigns rather than adds, so a genre at 1 rises to 3 and a genre at 5
            // drops to 3. Any genre not named in this list keeps its current value.
            Genres.GetStar(Genre.Action).Base = 3;
            Genres.GetStar(Genre.Fighting).Base = 3;
            Genres.GetStar(Genre.MMO).Base = 3;
            Genres.GetStar(Genre.MOBA).Base = 3;
            Genres.GetStar(Genre.TCG).Base = 3;
            Genres.GetStar(Genre.Strategy).Base = 3;
            Genres.GetStar(Genre.Survival).Base = 3;
            Genres.GetStar(Genre.Simulation).Base = 3;
            Genres.GetStar(Genre.Adventure).Base = 3;
            Genres.GetStar(Genre.Horror).Base = 3;
            Genres.GetStar(Genre.RPG).Base = 3;
            Genres.GetStar(Genre.Sandbox).Base = 3;
            Genres.GetStar(Genre.OldGames).Base = 3;
        }

    }
}
