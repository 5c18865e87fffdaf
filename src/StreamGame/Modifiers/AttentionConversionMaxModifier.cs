/*
 * Adds or removes this modifier's float Value on the channel's AttentionConversionMax value, which
 * then recomputes its modifier sum and clamped total.
 */
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Localization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class AttentionConversionMaxModifier : ValueModifier<float>
	{

		public override string Text { get { return "modifier_attention_conversion_max"; } }

		public override void Modify(Game game, bool add)
		{
			game.Channel.AttentionConversionMax.Modify(this, add);
		}

		private AttentionConversionMaxModifier()
		{

		}
	}
}
