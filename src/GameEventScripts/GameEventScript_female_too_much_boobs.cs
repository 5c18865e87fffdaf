/*
 * Once showed_boobs reaches 3, completing the event adds 4 to sex_content and resets showed_boobs
 * to 0, so it can fire again.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_female_too_much_boobs : GameEventScript
		{
			public GameEventScript_female_too_much_boobs()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.Get<int>("showed_boobs") >= 3;
			}

			public override void OnEventComplete()
			{
				  Globals.Set("sex_content", Globals.Get<int>("sex_content") + 4);
				  Globals.Set("showed_boobs", 0);
			}

		}
}
