/*
 * Adds or removes this modifier's float Value on the streamer's Discount value, which then
 * recomputes its modifier sum and clamped total.
 */
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Localization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class DiscountModifier : ValueModifier<float>
	{

		public override string Text { get { return "modifier_discount"; } }

		public override void Modify(Game game, bool add)
		{
			game.Streamer.Discount.Modify(this, add);
		}

		private DiscountModifier()
		{

		}
	}
}
