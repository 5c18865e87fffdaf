/*
 * Adds or removes its float Value on the stream schedule's score bonus for one psychotype. It
 * counts as negative only when Value is below zero, and FormatParams supplies a "psychotype_" key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using StreamGame.Serialization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class ScoreBonusModifier : ValueModifier<float>
	{
		public Psychotype Psychotype { get; private set; }

		public override bool IsNegative { get { return Value < 0; } }

		public override string Text { get { return "modifier_score_bonus"; } }

		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "psychotype_" + Psychotype; } }

		public override void Modify(Game game, bool add)
		{
			game.StreamSchedule.GetScoreBonus(Psychotype).Modify(this, add);
		}

		private ScoreBonusModifier()
		{
		}
	}
}
