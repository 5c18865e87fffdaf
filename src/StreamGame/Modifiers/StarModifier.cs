/*
 * Adds or removes its integer Value on the star value of one genre in the game's genre collection.
 * FormatParams supplies the value and a "genre_" localization key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class StarModifier : ValueModifier<int>
	{

		public Genre Genre { get; private set; }

		public override string Text { get { return "modifier_star"; } }

		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "genre_" + Genre; } }

		public override void Modify(Game game, bool add)
		{
			game.Genres.GetStar(Genre).Modify(this, add);
		}

		private StarModifier()
		{
		}
	}
}
