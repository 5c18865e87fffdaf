/*
 * Holds a struct value built from a clamped base, the sum of attached modifiers, and float
 * contributions from other modifiable values it depends on. Unmodified is the base plus the
 * dependency bases, and Total adds the modifier sums to that. Modify and AddDependency recompute
 * the affected parts. Dependencies push their changes through UnmodifiedChanged and
 * ModifierChanged, so chained values update in turn. Setters skip their work and event when the
 * incoming value equals the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public class ModifiableValue<T> : IScriptValue<T>
		where T : struct
	{
		private T _base;
		private T _modifier;
		private T _total;
		private T _unmodified;
		
		private T _min;
		private T _max;
		
		/// <summary>
		/// Cached sums of each dependency's converted Unmodified and Modifier, refreshed by
		/// AddDependency and the two dependency handlers.
		/// </summary>
		private float _dependenciesBase;
		private float _dependenciesModifier;
		private readonly List<ValueModifier<T>> _modifiers;
		private readonly List<IDependency> _dependencies;

		public event Action TotalChanged = () => {};
		public event Action ModifierChanged = () => {};
		public event Action UnmodifiedChanged = () => {};

		public ModifiableValue(T min, T max)
		{
			_min = min;
			_max = max;
			_modifiers = new List<ValueModifier<T>>();
			_dependencies = new List<IDependency>();
		}

		public virtual T Min
		{
			get { return _min; }
			// Changing a bound recomputes Total but does not re-clamp Base or Unmodified.
			set
			{
				_min = value;
				Total = CalculateTotal();
			}
		}

		public virtual T Max
		{
			get { return _max; }
			set
			{
				_max = value;
				Total = CalculateTotal();
			}
		}

		public virtual T Base
		{
			get { return _base; }
			set
			{
				// Compares the raw value: with Max 10 and Base 10, setting 15 passes this check,
				// clamps to 10 and recomputes again.
				if (_base.Equals(value))
				{
					return;
				}
				_base = GenericOperations<T>.Clamp(value, Min, Max);
				// Total is recomputed before Unmodified, so TotalChanged handlers still see the
				// old Unmodified.
				Total = CalculateTotal();
				Unmodified = CalculateUnmodified();
			}
		}
		
		public virtual T Total
		{
			get { return _total; }
			protected set
			{
				if (_total.Equals(value))
				{
					return;
				}
				// Clamping happens after the equality check: with Max 10 and Total 10, setting 12
				// stores 10 again and still raises TotalChanged.
				_total = GenericOperations<T>.Clamp(value, Min, Max);
				TotalChanged();
			}
		}

		public virtual T Modifier
		{
			get { return _modifier; }
			protected set
			{
				if (_modifier.Equals(value))
				{
					return;
				}
				// Modifier is not clamped; only Total reflects the bounds.
				_modifier = value;
				ModifierChanged();
			}
		}
		
		public virtual T Unmodified
		{
			get { return _unmodified; }
			protected set
			{
				if (_unmodified.Equals(value))
				{
					return;
				}
				value = GenericOperations<T>.Clamp(value, Min, Max);
				_unmodified = value;
				UnmodifiedChanged();
			}
		}
		
		public void Modify(ValueModifier<T> modifier, bool add)
		{
			if (add)
			{
				_modifiers.Add(modifier);
			}
			else
			{
				_modifiers.Remove(modifier);
			}

			// Modifier must be refreshed before Total because CalculateTotal reads it.
			Modifier = CalculateModifier();
			Total = CalculateTotal();
		}

		public void AddDependency<TDependency>(ModifiableValue<TDependency> value, Func<TDependency, float> func) where TDependency : struct
		{
			_dependencies.Add(new Dependency<TDependency>(value, func));
			// These subscriptions let later changes in the dependency flow into this value's
			// cached sums.
			value.UnmodifiedChanged += OnDependencyUnmodifiedChanged;
			value.ModifierChanged += OnDependencyModifierChanged;
			
			_dependenciesBase = _dependencies.Sum(x => x.Base);
			_dependenciesModifier = _dependencies.Sum(x => x.Modifier);
			Modifier = CalculateModifier();
			Unmodified = CalculateUnmodified();
			Total = CalculateTotal();
		}

		protected virtual T CalculateTotal()
		{
			var total = GenericOperations<T>.Add(Base, Modifier);
			return GenericOperations<T>.AddFloat(total, _dependenciesBase);
		}

		protected virtual T CalculateModifier()
		{
			// The fold starts from default(T), so an empty list gives zero before the dependency
			// modifier is added.
			var summary = _modifiers.Select(modifier => modifier.Value).Aggregate(default(T), GenericOperations<T>.Add);
			return GenericOperations<T>.AddFloat(summary, _dependenciesModifier);
		}

		protected virtual T CalculateUnmodified()
		{
			// With int T, Base 5 and a dependency base of 2.5 give 7 after truncation.
			return GenericOperations<T>.AddFloat(Base, _dependenciesBase);
		}

		private void OnDependencyModifierChanged()
		{
			_dependenciesModifier = _dependencies.Sum(x => x.Modifier);
			Modifier = CalculateModifier();
			Total = CalculateTotal();
		}

		private void OnDependencyUnmodifiedChanged()
		{
			// Refreshes only the base side of the dependencies; Modifier is left unchanged.
			_dependenciesBase = _dependencies.Sum(x => x.Base);
			Unmodified = CalculateUnmodified();
			Total = CalculateTotal();
		}

		/// <summary>
		/// Wraps another value with a conversion func; e.g. x =&gt; x * 0.5f turns a dependency
		/// Unmodified of 4 into a contribution of 2.
		/// </summary>
		private class Dependency<TDependency> : IDependency
			where TDependency : struct
		{
			private readonly Func<TDependency, float> _func;
			private readonly ModifiableValue<TDependency> _value;
			
			public Dependency(ModifiableValue<TDependency> value, Func<TDependency, float> func)
			{
				_value = value;
				_func = func;
			}

			public object ModifiableValue
			{
				get { return _value; }
			}
			
			public float Base
			{
				// Reads the dependency's Unmodified, which already includes that value's own
				// dependencies, so chains accumulate.
				get { return _func(_value.Unmodified); }
			}

			public float Modifier
			{
				get { return _func(_value.Modifier); }
			}
		}
		
		private interface IDependency
		{
			object ModifiableValue { get; }

			float Base { get; }
			float Modifier { get; }
		}
	}
}
