/*
 * Adds or removes its float Value on the channel's conversion multiplier for one psychotype.
 * FormatParams supplies the value and a "psychotype_" localization key for display.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using StreamGame.Serialization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class PsychotypeConversionModifier : ValueModifier<float>
	{

		public Psychotype Psychotype { get; private set; }

		public override string Text { get { return "modifier_psychotype_conversion"; } }

		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "psychotype_" + Psychotype; } }

		public override void Modify(Game game, bool add)
		{
			game.Channel.GetPsychotypeConversionMultiplier(Psychotype).Modify(this, add);
		}

		private PsychotypeConversionModifier()
		{
		}
	}
}
