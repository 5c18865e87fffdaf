/*
 * Adds or removes its float Value on the channel's online multiplier for one genre, chosen by its
 * Genre property.
 */
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Localization;
using System.Collections.Generic;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class GenreOnlineModifier : ValueModifier<float>
	{

		public Genre Genre { get; private set; }

		public override string Text { get { return "modifier_genre_online"; } }

		/// <summary>
		/// Yields the value and then a localization key made of "genre_" plus the enum name, for
		/// filling the text's placeholders.
		/// </summary>
		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "genre_" + Genre; } }


		public override void Modify(Game game, bool add)
		{
			game.Channel.GetGenreOnlineMultiplier(Genre).Modify(this, add);
		}

		private GenreOnlineModifier()
		{

		}
	}
}
