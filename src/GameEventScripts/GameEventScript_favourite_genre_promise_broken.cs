/*
 * Fires on any day after the promise day while that day is still stored. It clears both the
 * promise day and the favourite, starts a 180-day cooldown, and adds a penalty buff.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_favourite_genre_promise_broken : GameEventScript
		{
			public GameEventScript_favourite_genre_promise_broken()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.IsSet("event_favourite_genre_promise_day") && Globals.Get<int>("event_favourite_genre_promise_day") < base.DayFromStart;
			}

			public override object[] GetFormatParams(string step)
			{
				return new object[]
				{
					"genre_" + Globals.Get<StreamGame.Base.Genre>("event_favourite_genre")
				};
			}

			public override void OnEventComplete()
			{
				  // promise_kept clears the promise day on the exact day, so this only runs when
				  // that event did not.
				  Globals.Clear("event_favourite_genre_promise_day");
				  Globals.Clear("event_favourite_genre");
				  Globals.Set("event_favourite_genre_day", base.DayFromStart + 180);
				base.Buffs.Add("genre_change_promise_broken", 7);
			}

		}
}
