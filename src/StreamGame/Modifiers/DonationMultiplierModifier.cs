/*
 * Adds or removes this modifier's float Value on the channel's DonationMultiplier value, which
 * then recomputes its modifier sum and clamped total.
 */
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Localization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class DonationMultiplierModifier : ValueModifier<float>
	{

		public override string Text { get { return "modifier_donation_multiplier"; } }

		public override void Modify(Game game, bool add)
		{
			game.Channel.DonationMultiplier.Modify(this, add);
		}

		private DonationMultiplierModifier()
		{

		}
	}
}
