/*
 * Opens the f2p chain when cash is above 500, on day 310 or later, and while event_f2p has never
 * been set. Completing it stores "day1", the value GameEventScript_f2p_day2 waits for.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_f2p_day1 : GameEventScript
		{
			public GameEventScript_f2p_day1()
			{
			}

			public override bool CheckConditions()
			{
				return Streamer.Cash > 500f && base.DayFromStart >= 310 && !Globals.IsSet("event_f2p");
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				// Both checks return Warning rather than Disable, so the option stays selectable
				// even when the condition fails.
				if (step == "gameplay" && choice == 1)
				{
					return ((Streamer.Cash >= 5f) ? CheckChoiceResult.Ok : CheckChoiceResult.Warning);
				}
				if (step == "gameplay" && choice == 2)
				{
					return ((Streamer.GetStat(Stat.Intelligence).Total > 15) ? CheckChoiceResult.Ok : CheckChoiceResult.Warning);
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "gameplay" && choice == 0)
				{
					// Choice 0 costs followers, with larger arguments (-25, 5) when the social
					// technology is above level 0 and (-10, 3) otherwise.
					if (Technologies.GetLevel("social") > 0)
					{
						base.Channel.AddFollowersByRandomPsychotype(-25f, 5);
					}
					else
					{
						base.Channel.AddFollowersByRandomPsychotype(-10f, 3);
					}
				}
				if (step == "gameplay" && choice == 1)
				{
					
					Streamer.Cash -= 55f;
				}
			}

			public override void OnEventComplete()
			{
				  Globals.Set("event_f2p", "day1");
			}

		}
}
