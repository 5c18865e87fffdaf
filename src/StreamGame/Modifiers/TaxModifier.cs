/*
 * Adds or removes its float Value on the streamer's Tax value. It always reports IsNegative as
 * true, whatever the sign of Value.
 */
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Localization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class TaxModifier : ValueModifier<float>
	{
		public override bool IsNegative { get { return true; } }

		public override string Text { get { return "modifier_tax"; } }

		public override void Modify(Game game, bool add)
		{
			game.Streamer.Tax.Modify(this, add);
		}

		private TaxModifier()
		{

		}
	}
}
