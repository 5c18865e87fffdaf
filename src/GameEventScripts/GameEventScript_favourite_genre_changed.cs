/*
 * Reacts when the current genre differs from the stored favourite and no promise is pending. Start
 * choice 0 switches back to the favourite and opens a 14-day promise window, which the
 * promise_kept and promise_broken events check. The gtfo and explain steps forget the favourite
 * and set event_favourite_genre_day 180 days ahead, the cooldown
 * GameEventScript_favourite_genre_chosen compares against. The promise step opens the window
 * without switching.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_favourite_genre_changed : GameEventScript
		{
			public GameEventScript_favourite_genre_changed()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.IsSet("event_favourite_genre") && !Globals.IsSet("event_favourite_genre_promise_day") && !(Globals.Get<StreamGame.Base.Genre>("event_favourite_genre") == base.Genres.CurrentGenre);
			}

			public override object[] GetFormatParams(string step)
			{
				// Concatenating the enum gives its name, producing keys of the form "genre_" plus
				// the genre name.
				return new object[]
				{
					"genre_" + Globals.Get<StreamGame.Base.Genre>("event_favourite_genre")
				};
			}

			public override void OnChoiceMade(string step, int choice)
			{
				if (step == "start" && choice == 0)
				{
					base.Genres.CurrentGenre = Globals.Get<StreamGame.Base.Genre>("event_favourite_genre");
					  // E.g. on day 200 the promise day becomes 214; promise_kept needs that exact
					  // day with the favourite genre active, and promise_broken fires on any later
					  // day.
					  Globals.Set("event_favourite_genre_promise_day", base.DayFromStart + 14);
				}
				// Choices 0 to 3 all add the check buff, so choice 0 gets both the genre switch
				// and the check.
				if (step == "start" && (choice == 0 || choice == 1 || choice == 2 || choice == 3))
				{
					base.Buffs.Add("fav_genre_changed_check", 7);
				}
				if (step == "gtfo" && choice == 0)
				{
					  Globals.Clear("event_favourite_genre");
					  Globals.Set("event_favourite_genre_day", base.DayFromStart + 180);
					  // gtfo adds 3 to hatespeech and, unlike explain, adds the hate buffs on top
					  // of genre_changed.
					  Globals.Set("hatespeech", Globals.Get<int>("hatespeech") + 3);
					base.Buffs.Add("genre_changed_hate", 2);
					base.Buffs.Add("genre_changed", 7);
					base.Buffs.Add("genre_changed_hate_check", 7);
				}
				if (step == "explain" && choice == 0)
				{
					  Globals.Clear("event_favourite_genre");
					  Globals.Set("event_favourite_genre_day", base.DayFromStart + 180);
					base.Buffs.Add("genre_changed", 7);
				}
				if (step == "promise" && choice == 0)
				{
					  Globals.Set("event_favourite_genre_promise_day", base.DayFromStart + 14);
					base.Buffs.Add("genre_changed", 2);
				}
			}
		}
}
