/*
 * Fires only on day 10 and only for three hard-coded streamer names; choice 0 on start_rts_legend
 * grants a Strategy genre star, cash and followers.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_easter_egg_initial : GameEventScript
		{
			public GameEventScript_easter_egg_initial()
			{
			}

			public override bool CheckConditions()
			{
				return (base.DayFromStart == 10 && (Streamer.Name == "SlayerS_'BoxeR'" || Streamer.Name == "Bisu" || Streamer.Name == "Sydevio"));
			}

			public override void OnEventStarting()
			{
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start_rts_legend" && choice == 0)
				{
					  // Assigns the Strategy star base outright to 6 rather than adding to it.
					  Genres.GetStar(Genre.Strategy).Base = 6;
					
					Streamer.AddCash(10000f);
					// 5000 Gamer, 2500 Standard and 2500 Noob followers add up to 10000 in total.
					base.Channel.AddFollowersByPsychotype(Psychotype.Gamer, 5000f);
					base.Channel.AddFollowersByPsychotype(Psychotype.Standard, 2500f);
					base.Channel.AddFollowersByPsychotype(Psychotype.Noob, 2500f);
				}
			}

		}
}
