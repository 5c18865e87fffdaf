/*
 * Paid giveaway action available from day 30 to a streamer holding at least 50 cash. Completing it
 * may advance a giveaway milestone event and spends 50. On channels with 10 or fewer online
 * viewers it adds a small random follower grant; otherwise it splits a level-scaled share of
 * online viewers into followers.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;

namespace StreamerActionScripts {
	public class StreamerActionScript_giveaway_50 : StreamerActionScript
	{

        public StreamerActionScript_giveaway_50()
        {
        }
        public override StreamerActionResult OnComplete(int level)
        {
			if(Globals.Get<int>("event_milestones_state") == 2 && Globals.IsSet("event_milestones_giveaway"))
			{
				int giveaway_amount = Globals.Get<int>("event_milestones_giveaway");
				// This adds the giveaway's 50 to the running total. For example, a target of 120
				// with 100 stored gives 150, which completes the event (state 3) and leaves the
				// stored amount unchanged.
				int current_amount = Globals.Get<int>("event_milestones_giveaway_amount") + 50;
				if(current_amount >= giveaway_amount)
				{
					Globals.Set("event_milestones_state",3);
				}
				else
				{
					Globals.Set("event_milestones_giveaway_amount",current_amount);
				}
			}
			
			Buffs.Add("giveaway_check",7);
			Streamer.Cash -= 50;
			if(Channel.Online <= 10)
			{
				// Random.Range(1,4) yields 1 to 3.
				Channel.AddFollowersByRandomPsychotype(1,Random.Range(1,4));
				return StreamerActionResult.Success;
			}
			// Both arrays hold ten entries, so level must be between 1 and 10.
			int[] onlineDivider = new int[] { 9, 8, 8, 7, 7, 6, 6, 5, 5, 4 };
			int[] onlineDividerMax = new int[] { 9, 9, 8, 8, 7, 7, 6, 6, 5, 5 };

			// Int Random.Range excludes its max and returns min when both are equal, so the
			// divisor is always onlineDivider[level-1]. Level 1 divides Online by 9, and level 10
			// divides it by 4.
			Channel.SplitBetweenFollowers(Channel.Online / Random.Range(onlineDivider[level-1], onlineDividerMax[level-1]));
			return StreamerActionResult.Success;

        }
        public override bool CheckConditions(int level)
        {
            // Cash of exactly 50 qualifies, and day 30 is the first allowed day.
            if(Streamer.Cash >= 50 && (!(DayFromStart < 30)))
            {
                return true;
            }
            return false;
        }

    }
}
