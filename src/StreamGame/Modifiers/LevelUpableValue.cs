/*
 * Adds a pending level-up to a ModifiableValue<int>: spent points and perk modifiers are added on
 * top of the committed base in Unmodified and Total before being committed. ApplyLevelUp folds
 * them into Base and DiscardLevelUp drops them; both clear the pending state and recompute. The
 * flag events fire only when a flag actually flips, and ModificationType follows the sign of the
 * ordinary modifier sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class LevelUpableValue : ModifiableValue<int>, ILevelUpableValue
	{
		private readonly List<ValueModifier<int>> _perkModifiers;
		private int _pointsSpent;
		private bool _canIncrease;
		private bool _canDecrease;
		private bool _overmodifiedByPerk;
		/// <summary>
		/// Unmodified from the base class, before pending points and perks are added and before
		/// clamping; cached by CalculateUnmodified for the IsMaxed and OvermodifiedByPerk checks.
		/// </summary>
		private int _unmodifiedNotClamped;

		public event Action CanIncreaseChanged = () => {};
		public event Action CanDecreaseChanged = () => {};
		public event Action OvermodifiedByPerkChanged = () => {};
		
		public LevelUpableValue(int min, int max)
			: base(min, max)
		{
			_perkModifiers = new List<ValueModifier<int>>();
		}
		
		/// <summary>
		/// The base setter raises ModifierChanged only on a real change, but ModificationType is
		/// recomputed on every assignment.
		/// </summary>
		public override int Modifier
		{
			protected set
			{
				base.Modifier = value;
				if (Modifier == 0)
				{
					ModificationType = ModificationType.Unmodified;
				}
				else if (Modifier > 0)
				{
					ModificationType = ModificationType.Increased;
				}
				else
				{
					ModificationType = ModificationType.Decreased;
				}
			}
		}
		
		public bool IsMaxed { get; private set; }

		public int PointsSpent
		{
			get { return _pointsSpent; }
			set
			{
				if (_pointsSpent == value)
				{
					return;
				}
				_pointsSpent = value;
				UpdateLevelupableValue();
			}
		}

		public bool CanIncrease
		{
			get { return _canIncrease; }
			set
			{
				if (_canIncrease == value)
				{
					return;
				}
				_canIncrease = value;
				CanIncreaseChanged();
			}
		}

		public bool CanDecrease
		{
			get { return _canDecrease; }
			set
			{
				if (_canDecrease == value)
				{
					return;
				}
				_canDecrease = value;
				CanDecreaseChanged();
			}
		}
		
		public bool OvermodifiedByPerk
		{
			get { return _overmodifiedByPerk; }
			private set
			{
				if (_overmodifiedByPerk == value)
				{
					return;
				}
				_overmodifiedByPerk = value;
				OvermodifiedByPerkChanged();
			}
		}

		public ModificationType ModificationType { get; private set; }

		public void ModifyByPerk(ValueModifier<int> perkModifier, bool add)
		{
			if (add)
			{
				_perkModifiers.Add(perkModifier);
			}
			else
			{
				_perkModifiers.Remove(perkModifier);
			}
			// Plain sum of the list: removing a modifier that is not in the list changes nothing,
			// while adding the same one twice counts it twice.
			PerkModifier = _perkModifiers.Sum(modifier => modifier.Value);

			UpdateLevelupableValue();
		}

		public virtual void ApplyLevelUp()
		{
			// The Base setter clamps to Min and Max, so Base 8 with Max 10 and 5 pending points
			// stores 10.
			Base += PerkModifier + _pointsSpent;
			DiscardLevelUp();
		}

		public virtual void DiscardLevelUp(int pointsSpent = 0)
		{
			// Writes the field directly instead of using PointsSpent, so the values are recomputed
			// once even when the point count is unchanged.
			_pointsSpent = pointsSpent;
			PerkModifier = 0;
			_perkModifiers.Clear();
			UpdateLevelupableValue();
		}

		protected int PerkModifier { get; private set; }

		protected virtual int CalculateMaxedValue()
		{
			return _unmodifiedNotClamped + _pointsSpent;
		}

		protected override int CalculateUnmodified()
		{
			_unmodifiedNotClamped = base.CalculateUnmodified();
			return _unmodifiedNotClamped + _pointsSpent + PerkModifier;
		}

		protected override int CalculateTotal()
		{
			return base.CalculateTotal() + PerkModifier + _pointsSpent;
		}

		private void UpdateLevelupableValue()
		{
			// Must run first because CalculateUnmodified refreshes _unmodifiedNotClamped, which
			// the two checks below read.
			Unmodified = CalculateUnmodified();
			Total = CalculateTotal();
			// Example: Base 7, Max 10 and 3 points give a maxed value of 10, so IsMaxed is true; a
			// +2 perk then makes 12 > 10, setting OvermodifiedByPerk.
			IsMaxed = CalculateMaxedValue() >= Max;
			OvermodifiedByPerk = _unmodifiedNotClamped + _pointsSpent + PerkModifier > Max;
		}

		/// <summary>
		/// Forwards interface subscriptions to the inherited TotalChanged event.
		/// </summary>
		event Action ILevelUpableValue.TotalChanged
		{
			add { TotalChanged += value; }
			remove { TotalChanged -= value; }
		}
	}
}
