/*
 * Targets one streamer stat in two ways. Modify adds or removes the value as an ordinary modifier
 * on the game's stat. ModifyByPerk instead applies it as a pending perk on the level-up helper's
 * stat, committed or discarded with the level-up.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class StatModifier : ValueModifier<int>, IPerkModifier
	{

		public Stat Stat { get; private set; }

		public override string Text { get { return "modifier_stat"; } }

		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "stat_" + Stat; } }

		public override void Modify(Game game, bool add)
		{
			game.Streamer.GetStat(Stat).Modify(this, add);
		}
		
		public void ModifyByPerk(StreamerLevelUpHelper levelUpHelper, bool add)
		{
			levelUpHelper.GetStat(Stat).ModifyByPerk(this, add);
		}

		private StatModifier()
		{
		}
	}
}
