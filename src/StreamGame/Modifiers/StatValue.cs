/*
 * A LevelUpableValue whose bounds tighten with a pending perk: a positive perk raises Min, a
 * negative one lowers Max, and a negative perk also counts against the maxed value.
 */
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class StatValue : LevelUpableValue
	{
		public StatValue(int min, int max)
			: base(min, max)
		{
		}

		public override int Min
		{
			get
			{
				var baseMin = base.Min;
				if (PerkModifier > 0)
				{
					baseMin += PerkModifier;
				}
				return baseMin;
			}
		}

		public override int Max
		{
			get
			{
				var baseMax = base.Max;
				if (PerkModifier < 0)
				{
					baseMax += PerkModifier;
				}
				return baseMax;
			}
		}

		public override void ApplyLevelUp()
		{
			// Stores the perk-adjusted bounds before the perk is folded in and cleared; e.g. base
			// Min 1 with a +2 perk keeps Min 3 afterwards.
			Min = Min;
			Max = Max;
			base.ApplyLevelUp();
		}

		protected override int CalculateMaxedValue()
		{
			return base.CalculateMaxedValue() + (PerkModifier < 0 ? PerkModifier : 0);
		}
	}
}
