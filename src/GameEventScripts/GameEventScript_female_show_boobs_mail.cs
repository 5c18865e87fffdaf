/*
 * Mail event for female streamers from day 220 after at least one accepted offer. Step_12 choice 0
 * increments female_show_boobs_mail, so the event matches only once; it also adds 2 to
 * anonymous_rating and gives 200 cash.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_female_show_boobs_mail : GameEventScript
		{
			public GameEventScript_female_show_boobs_mail()
			{
			}

			public override bool CheckConditions()
			{
				return base.DayFromStart >= 220 && Streamer.Gender == Gender.Female && Globals.Get<int>("female_show_boobs_pre") >= 1 && Globals.Get<int>("female_show_boobs_mail") < 1;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "step_12" && choice == 0)
				{
					  Globals.Set("female_show_boobs_mail", Globals.Get<int>("female_show_boobs_mail") + 1);
					  Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 2);
					
					Streamer.AddCash(200f);
				}
			}

		}
}
