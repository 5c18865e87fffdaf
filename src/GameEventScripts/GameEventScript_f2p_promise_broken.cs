/*
 * Broken-promise ending of the f2p chain. It runs while event_f2p is "promise_broken" and
 * event_f2p_c is below 1, and incrementing that counter keeps it from matching again. On
 * completion it sets "complete", adds f2p_addict, takes 30 cash and clears the stored promise day.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_f2p_promise_broken : GameEventScript
		{
			public GameEventScript_f2p_promise_broken()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.Get("event_f2p") == "promise_broken" && Globals.Get<int>("event_f2p_c") < 1;
			}

			public override object[] GetFormatParams(string step)
			{
				// Every step receives the stored promise day as its only format parameter.
				return new object[]
				{
					Globals.Get<int>("event_f2p_promise_day")
				};
			}

			public override void OnEventComplete()
			{
				  Globals.Set("event_f2p", "complete");
				  Globals.Set("event_f2p_c", Globals.Get<int>("event_f2p_c") + 1);
				base.Buffs.Add("f2p_addict", 30);
				
				Streamer.Cash -= 30f;
				  Globals.Clear("event_f2p_promise_day");
			}

		}
}
