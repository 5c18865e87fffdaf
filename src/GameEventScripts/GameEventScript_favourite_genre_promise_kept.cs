/*
 * Fires on exactly the promise day when the current genre is the favourite. It clears only the
 * promise day, so the favourite stays stored and GameEventScript_favourite_genre_changed can match
 * again later.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_favourite_genre_promise_kept : GameEventScript
		{
			public GameEventScript_favourite_genre_promise_kept()
			{
			}

			public override bool CheckConditions()
			{
				return Globals.IsSet("event_favourite_genre_promise_day") && Globals.Get<int>("event_favourite_genre_promise_day") == base.DayFromStart && base.Genres.CurrentGenre == Globals.Get<StreamGame.Base.Genre>("event_favourite_genre");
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
				  Globals.Clear("event_favourite_genre_promise_day");
			}

		}
}
