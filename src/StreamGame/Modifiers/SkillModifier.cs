/*
 * Targets one streamer skill in two ways. Modify adds or removes the value as an ordinary modifier
 * on the game's skill. ModifyByPerk instead applies it as a pending perk on the level-up helper's
 * skill, where it is committed or discarded with the level-up.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StreamGame.Serialization;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class SkillModifier : ValueModifier<int>, IPerkModifier
	{

		public Skill Skill { get; private set; }

		public override string Text { get { return "modifier_skill"; } }

		public override IEnumerable<object> FormatParams { get { yield return Value; yield return "skill_" + Skill; } }

		public override void Modify(Game game, bool add)
		{
			game.Streamer.GetSkill(Skill).Modify(this, add);
		}
		
		public void ModifyByPerk(StreamerLevelUpHelper levelUpHelper, bool add)
		{
			levelUpHelper.GetSkill(Skill).ModifyByPerk(this, add);
		}

		private SkillModifier()
		{
		}
	}
}
