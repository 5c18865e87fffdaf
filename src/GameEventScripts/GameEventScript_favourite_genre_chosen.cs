/*
 * Records the current genre as the favourite once none is stored, it is past day 180 and past the
 * cooldown day, and the genre has been streamed without a break for at least 100 days.
 */
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{   
		public class GameEventScript_favourite_genre_chosen : GameEventScript
		{
			public GameEventScript_favourite_genre_chosen()
			{
			}

			public override object[] GetFormatParams(string step)
			{
				return new object[]
				{
					"genre_" + base.Genres.CurrentGenre
				};
			}

			public override bool CheckConditions()
			{
				// !(x < 100) means at least 100 days; e.g. a cooldown set to 480 lets this event
				// match from day 481 on.
				return !Globals.IsSet("event_favourite_genre") && Globals.Get<int>("event_favourite_genre_day") < base.DayFromStart && base.DayFromStart > 180 && !(base.Genres.DaysContinuouslyStreamedGenre < 100);
			}

			public override void OnEventComplete()
			{
				  Globals.Set("event_favourite_genre", base.Genres.CurrentGenre);
			}

		}
}
