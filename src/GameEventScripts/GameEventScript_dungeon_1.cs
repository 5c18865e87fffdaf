/*
 * One-time dungeon invitation after a date string; both start choices increment dungeon_1 so it
 * stops matching, but only choice 0 increments dungeon_2, taking it from 0 to 1, which is the
 * value GameEventScript_dungeon_2 waits for.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_dungeon_1 : GameEventScript
		{
			public GameEventScript_dungeon_1()
			{
			}

			public override bool CheckConditions()
			{
				return (base.Date >= "01.05.2014") && Globals.Get<int>("dungeon_1") == 0;
			}

			public override CheckChoiceResult CheckChoice(string step, int choice)
			{
				if (step == "start" && choice == 1)
				{
					// Choice 1 is disabled when Emotionality is 3 or more, so only
					// low-emotionality streamers can take it.
					if (Streamer.GetStat(Stat.Emotionality).Total >= 3)
					{
						return  CheckChoiceResult.Disable;
					}
				}
				return  CheckChoiceResult.Ok;
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 0)
				{
					  Globals.Set("dungeon_1", Globals.Get<int>("dungeon_1") + 1);
					  Globals.Set("dungeon_2", Globals.Get<int>("dungeon_2") + 1);
				}
				if (step == "start" && choice == 1)
				{
					  Globals.Set("dungeon_1", Globals.Get<int>("dungeon_1") + 1);
				}
			}
		}
}
