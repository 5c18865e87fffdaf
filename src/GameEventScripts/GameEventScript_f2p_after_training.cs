/*
 * Ends the training branch of the f2p chain. It runs once event_f2p is "training" and the
 * f2p_before_training buff added by f2p_day2 is no longer active, then marks the chain complete
 * and adds morale.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_f2p_after_training : GameEventScript
		{
			public GameEventScript_f2p_after_training()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.Get("event_f2p") == "training" && !base.Buffs.IsActive("f2p_before_training");
			}

			public override void OnEventComplete()
			{
				  Globals.Set("event_f2p", "complete");
				base.Buffs.Add("f2p_morale", 3);
			}

		}
}
