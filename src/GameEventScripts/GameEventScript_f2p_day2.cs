/*
 * Second f2p step, triggered while event_f2p is "day1". In the solution step, choice 0 pays 100
 * and sets "training", which GameEventScript_f2p_after_training picks up after its buff expires,
 * and choice 1 sets "promise". The acting and nothing steps set "complete" directly for any
 * choice. OnEventComplete adds f2p_general_check on every path.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_f2p_day2 : GameEventScript
		{
			public GameEventScript_f2p_day2()
			{
			}

			public override bool CheckConditions()
			{
				
				return Globals.Get("event_f2p") == "day1";
			}

			/// <summary>
			/// Only the solution step gets a parameter, the date seven days ahead; every other step
			/// gets null.
			/// </summary>
			public override object[] GetFormatParams(string step)
			{
				if (step == "solution")
				{
					return new object[]
					{
						base.Date.AddDays(7)
					};
				}
				return null;
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				// Both options warn unless Emotionality is above 15.
				if (step == "start" && choice == 2 || step == "ban" && choice == 1)
				{
					return ((Streamer.GetStat(Stat.Emotionality).Total > 15) ? CheckChoiceResult.Ok : CheckChoiceResult.Warning);
				}
				if (step == "solution" && choice == 0)
				{
					// Warns below 100 cash, the amount that choice 0 deducts.
					return ((Streamer.Cash >= 100f) ? CheckChoiceResult.Ok : CheckChoiceResult.Warning);
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 1)
				{
					base.Channel.AddFollowersByRandomPsychotype(-5f, 5);
				}
				if (step == "solution" && choice == 0)
				{
					  Globals.Set("event_f2p", "training");
					
					Streamer.Cash -= 100f;
					base.Buffs.Add("f2p_before_training", 7);
				}
				if (step == "solution" && choice == 1)
				{
					  Globals.Set("event_f2p", "promise");
					base.Buffs.Add("f2p_promise", 7);
				}
				// Any choice on the acting step completes the chain with morale and a check buff.
				if (step == "acting")
				{
					  Globals.Set("event_f2p", "complete");
					base.Buffs.Add("f2p_morale", 5);
					base.Buffs.Add("f2p_acting_check", 7);
				}
				if (step == "nothing")
				{
					base.Buffs.Add("f2p_addict", 30);
					  Globals.Set("event_f2p", "complete");
				}
			}

			public override void OnEventComplete()
			{
				base.Buffs.Add("f2p_general_check", 7);
			}

		}
}
