/*
 * Kept-promise ending of the f2p chain: when event_f2p is "promise_kept", completing the event
 * sets it to "complete" and adds a morale buff.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_f2p_promise_kept : GameEventScript
		{
			public GameEventScript_f2p_promise_kept()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.Get("event_f2p") == "promise_kept";
			}

			public override void OnEventComplete()
			{
				  Globals.Set("event_f2p", "complete");
				base.Buffs.Add("f2p_morale", 7);
			}

		}
}
