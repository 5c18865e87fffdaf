using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.Perks;
using StreamGame.Util;

namespace StreamGame.Base
{
	/// <summary>
	/// Stages a level-up on the streamer's own stat and skill values: spent points and perk
	/// modifiers stay pending in each LevelUpableValue (PointsSpent, ModifyByPerk) until
	/// ApplyLevelUp folds them into Base, or DiscardLevelUp refunds them.
	/// </summary>
	public class StreamerLevelUpHelper
	{
		private readonly Streamer _streamer;
		private readonly PerkManager _perks;
		private readonly LevelUpableValue[] _stats;
		private readonly LevelUpableValue[] _skills;
		private readonly List<Perk> _temporaryPerks;
		private bool _canApplyLevelUp;
		/// <summary>
		/// Set once the creation screen has reset the streamer to the starting values.
		/// </summary>
		private bool _creationStaged;

		public event Action CanApplyLevelUpChanged = () => { };
		public event Action LevelUpDiscarded = () => { };

		/// <summary>
		/// Runs inside the Streamer constructor, so the streamer's points may not be set yet; the
		/// flags follow every later change of the points and of the values.
		/// </summary>
		public StreamerLevelUpHelper(Streamer streamer, PerkManager perks, LevelUpableValue[] stats, LevelUpableValue[] skills)
		{
			_streamer = streamer;
			_perks = perks;
			_stats = stats;
			_skills = skills;
			_temporaryPerks = new List<Perk>();

			// Points change from outside too (level-ups, events), and the Streamer constructor
			// resets the values of a loaded game after this, so the flags follow both.
			_streamer.StatPointsChanged += UpdateLevelUpState;
			_streamer.SkillPointsChanged += UpdateLevelUpState;
			foreach (var value in _stats.Concat(_skills))
			{
				value.UnmodifiedChanged += UpdateLevelUpState;
			}

			UpdateLevelUpState();
		}

		public IEnumerable<Perk> TemporaryPerks
		{
			get { return _temporaryPerks; }
		}

		/// <summary>
		/// True while anything is staged: spent points on a value or a temporary perk.
		/// </summary>
		public bool CanApplyLevelUp
		{
			get { return _canApplyLevelUp; }
			private set
			{
				if (_canApplyLevelUp == value)
				{
					return;
				}
				_canApplyLevelUp = value;
				CanApplyLevelUpChanged();
			}
		}

		public LevelUpableValue GetStat(Stat stat)
		{
			return _stats[(int) stat];
		}

		public LevelUpableValue GetSkill(Skill skill)
		{
			return _skills[(int) skill];
		}

		/// <summary>
		/// Each step costs Rules.LevelUpStatCost stat points.
		/// </summary>
		public void IncreaseStatLevel(Stat stat)
		{
			var value = GetStat(stat);
			if (!CanIncrease(value, _streamer.StatPoints, Rules.Get.LevelUpStatCost))
			{
				return;
			}
			_streamer.StatPoints -= Rules.Get.LevelUpStatCost;
			value.PointsSpent++;
			UpdateLevelUpState();
		}

		/// <summary>
		/// Refunds one staged step, including the points a new streamer starts with already spent.
		/// </summary>
		public void DecreaseStatLevel(Stat stat)
		{
			var value = GetStat(stat);
			if (!CanDecrease(value))
			{
				return;
			}
			value.PointsSpent--;
			_streamer.StatPoints += Rules.Get.LevelUpStatCost;
			UpdateLevelUpState();
		}

		/// <summary>
		/// Each step costs Rules.LevelUpSkilLCost skill points.
		/// </summary>
		public void IncreaseSkillLevel(Skill skill)
		{
			var value = GetSkill(skill);
			if (!CanIncrease(value, _streamer.SkillPoints, Rules.Get.LevelUpSkilLCost))
			{
				return;
			}
			_streamer.SkillPoints -= Rules.Get.LevelUpSkilLCost;
			value.PointsSpent++;
			UpdateLevelUpState();
		}

		public void DecreaseSkillLevel(Skill skill)
		{
			var value = GetSkill(skill);
			if (!CanDecrease(value))
			{
				return;
			}
			value.PointsSpent--;
			_streamer.SkillPoints += Rules.Get.LevelUpSkilLCost;
			UpdateLevelUpState();
		}

		/// <summary>
		/// Costs one perk point. Does nothing without a perk point, or for a perk already staged
		/// or already added.
		/// </summary>
		public void AddTemporaryPerk(Perk perk)
		{
			if (perk == null || _streamer.PerkPoints <= 0 || _temporaryPerks.Contains(perk) || _perks.Has(perk.Id))
			{
				return;
			}
			_streamer.PerkPoints--;
			_temporaryPerks.Add(perk);
			foreach (var modifier in perk.Modifiers)
			{
				modifier.ModifyByPerk(this, true);
			}
			UpdateLevelUpState();
		}

		/// <summary>
		/// Refunds the perk point; the same modifier instances are removed that were added.
		/// </summary>
		public void RemoveTemporaryPerk(Perk perk)
		{
			if (perk == null || !_temporaryPerks.Remove(perk))
			{
				return;
			}
			_streamer.PerkPoints++;
			foreach (var modifier in perk.Modifiers)
			{
				modifier.ModifyByPerk(this, false);
			}
			UpdateLevelUpState();
		}

		/// <summary>
		/// Folds the staged points and perk modifiers into the values' Base, then adds the staged
		/// perks to the PerkManager, whose scripts then see the new values. Points left over are
		/// kept. afterCreation (Game.Start) always folds, and first stages the starting values
		/// when the creation screen has not (a new game started without it); otherwise an empty
		/// level-up does nothing.
		/// </summary>
		public void ApplyLevelUp(bool afterCreation)
		{
			if (afterCreation && !_creationStaged)
			{
				DiscardLevelUp(true);
			}
			if (!afterCreation && !CanApplyLevelUp)
			{
				return;
			}

			foreach (var value in _stats.Concat(_skills))
			{
				value.ApplyLevelUp();
			}

			var perks = _temporaryPerks.ToArray();
			_temporaryPerks.Clear();
			foreach (var perk in perks)
			{
				_perks.Add(perk.Id);
			}

			UpdateLevelUpState();
		}

		/// <summary>
		/// Drops everything staged and clears TemporaryPerks. With forCreation (the creation
		/// screen's stats step) nothing is refunded: the streamer is reset to the starting values
		/// instead, the stats by gender with their pre-spent points, which stay refundable, and
		/// the starting stat, skill and perk points. Otherwise the staged points and perk points
		/// go back to the streamer.
		/// </summary>
		public void DiscardLevelUp(bool forCreation)
		{
			if (forCreation)
			{
				foreach (Stat stat in EnumHelper<Stat>.All)
				{
					var startingStat = Rules.Get.GetStartingStat(_streamer.Gender, stat);
					var value = GetStat(stat);
					// Perk modifiers go first, so the bounds are the plain ones when Base is
					// clamped to them; the second call recomputes IsMaxed from the new Base.
					value.DiscardLevelUp();
					value.Max = startingStat.Max;
					value.Base = startingStat.Base;
					value.DiscardLevelUp(startingStat.PointsSpent);
				}
				foreach (var value in _skills)
				{
					value.DiscardLevelUp(Rules.Get.StartingSkillPointsSpent);
				}
				_temporaryPerks.Clear();

				_streamer.StatPoints = Rules.Get.StartingStatPoints;
				_streamer.SkillPoints = Rules.Get.StartingSkillPoints;
				_streamer.PerkPoints = Rules.Get.StartingPerkPoints;
				_creationStaged = true;
			}
			else
			{
				int statPoints = _stats.Sum(value => value.PointsSpent) * Rules.Get.LevelUpStatCost;
				int skillPoints = _skills.Sum(value => value.PointsSpent) * Rules.Get.LevelUpSkilLCost;
				int perkPoints = _temporaryPerks.Count;

				// DiscardLevelUp on a value also drops its perk modifiers.
				foreach (var value in _stats.Concat(_skills))
				{
					value.DiscardLevelUp();
				}
				_temporaryPerks.Clear();

				_streamer.StatPoints += statPoints;
				_streamer.SkillPoints += skillPoints;
				_streamer.PerkPoints += perkPoints;
			}

			UpdateLevelUpState();
			LevelUpDiscarded();
		}

		private static bool CanIncrease(LevelUpableValue value, int points, int cost)
		{
			return points >= cost && !value.IsMaxed;
		}

		/// <summary>
		/// Only a step that lowers the value is refunded: a skill whose spent points only lift it
		/// to its floor (StressResist starts below StressResistMin) keeps them.
		/// </summary>
		private static bool CanDecrease(LevelUpableValue value)
		{
			return value.PointsSpent > 0 && value.Unmodified > value.Min;
		}

		private void UpdateLevelUpState()
		{
			int statPoints = _streamer.StatPoints;
			int skillPoints = _streamer.SkillPoints;
			foreach (var value in _stats)
			{
				value.CanIncrease = CanIncrease(value, statPoints, Rules.Get.LevelUpStatCost);
				value.CanDecrease = CanDecrease(value);
			}
			foreach (var value in _skills)
			{
				value.CanIncrease = CanIncrease(value, skillPoints, Rules.Get.LevelUpSkilLCost);
				value.CanDecrease = CanDecrease(value);
			}
			CanApplyLevelUp = _temporaryPerks.Count > 0 || _stats.Concat(_skills).Any(value => value.PointsSpent > 0);
		}
	}
}
