using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using UnityEngine;

namespace StreamGame.Technologies
{
	/// <summary>
	/// Holds a TechnologyInstance per rules technology. Levels bought in the technologies window
	/// stay temporary, paid but revocable, until ApplyLevelUp makes them base levels; scripts see
	/// base levels only. It also times the technology points the streamer can collect while the
	/// TechnologyPointsGrowth mechanic is on.
	/// </summary>
	public class TechnologyManager : IScriptTechnologyManager
	{
		private readonly Streamer _streamer;
		private readonly Dictionary<string, TechnologyInstance> _technologies;
		private bool _canApplyLevelUp;
		private bool _canAddTechnologyPoints;
		private int _addTechnologyPointsCooldown;
		private int _addTechnologyPointsExpiration;

		public event Action CanApplyLevelUpChanged = () => { };
		public event Action CanAddTechnologyPointsChanged = () => { };

		public TechnologyManager(Streamer streamer, State state)
		{
			_streamer = streamer;
			_technologies = Rules.Get.Technologies.ToDictionary(technology => technology.Id,
				technology => new TechnologyInstance(technology));

			if (state != null)
			{
				RestoreLevels(state.Levels, (instance, level) => instance.BaseLevel = level);
				// Levels staged when the game was saved were already paid for, so they come back
				// staged and a discard still refunds them.
				RestoreLevels(state.TemporaryLevels, (instance, level) => instance.TemporaryLevel = level);
				TechnologyPointsSpent = state.TechnologyPointsSpent;
				_canAddTechnologyPoints = state.CanAddTechnologyPoints;
				_addTechnologyPointsCooldown = state.AddTechnologyPointsCooldown;
				_addTechnologyPointsExpiration = state.AddTechnologyPointsExpiration;
			}
			else
			{
				// The starting technology points are given by Streamer.
				StartAddTechnologyPointsCooldown();
			}

			// Points also come from events and from collecting them, so the flags follow them.
			_streamer.TechnologyPointsChanged += UpdateTechnologies;
			UpdateTechnologies();
		}

		/// <summary>
		/// Sum of the costs of all applied levels.
		/// </summary>
		public int TechnologyPointsSpent { get; private set; }

		/// <summary>
		/// True while any level is staged.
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

		public bool CanAddTechnologyPoints
		{
			get { return _canAddTechnologyPoints; }
			private set
			{
				if (_canAddTechnologyPoints == value)
				{
					return;
				}
				_canAddTechnologyPoints = value;
				CanAddTechnologyPointsChanged();
			}
		}

		/// <summary>
		/// Null for an id the rules don't have.
		/// </summary>
		public ITechnologyInstance GetTechnology(string id)
		{
			return Find(id);
		}

		/// <summary>
		/// The applied level, without staged levels; 0 for an id the rules don't have.
		/// </summary>
		public int GetLevel(string id)
		{
			var instance = Find(id);
			return instance == null ? 0 : instance.BaseLevel;
		}

		/// <summary>
		/// Stages one level, paid at once with the cost of that level.
		/// </summary>
		public void IncreaseTechnologyLevel(ITechnologyInstance technology)
		{
			var instance = GetInstance(technology);
			if (instance == null || !CanIncreaseLevel(instance))
			{
				return;
			}
			int cost = instance.Cost;
			instance.TemporaryLevel++;
			_streamer.TechnologyPoints -= cost;
			UpdateTechnologies();
		}

		/// <summary>
		/// Takes back one staged level and refunds its cost; applied levels stay. Without
		/// ignoreRequirements a level that another technology needs is kept.
		/// </summary>
		public void DecreaseTechnologyLevel(ITechnologyInstance technology, bool ignoreRequirements)
		{
			var instance = GetInstance(technology);
			if (instance == null || instance.TemporaryLevel <= 0 || (!ignoreRequirements && !CanDecreaseLevel(instance)))
			{
				return;
			}
			instance.TemporaryLevel--;
			// Cost now reads the level just taken back.
			_streamer.TechnologyPoints += instance.Cost;
			UpdateTechnologies();
		}

		/// <summary>
		/// Staged levels become base levels and their cost counts toward TechnologyPointsSpent.
		/// </summary>
		public void ApplyLevelUp()
		{
			foreach (var instance in _technologies.Values)
			{
				int temporaryLevel = instance.TemporaryLevel;
				if (temporaryLevel <= 0)
				{
					continue;
				}
				for (int level = instance.BaseLevel; level < instance.BaseLevel + temporaryLevel; level++)
				{
					TechnologyPointsSpent += instance.Technology.CostPerLevel[level];
				}
				instance.TemporaryLevel = 0;
				instance.BaseLevel += temporaryLevel;
			}
			UpdateTechnologies();
		}

		/// <summary>
		/// Takes back every staged level and refunds it.
		/// </summary>
		public void DiscardLevelUp()
		{
			foreach (var instance in _technologies.Values)
			{
				while (instance.TemporaryLevel > 0)
				{
					DecreaseTechnologyLevel(instance, true);
				}
			}
			UpdateTechnologies();
		}

		/// <summary>
		/// Collects the points on offer: Streamer.AddTechnologyPoints gives them, and the next
		/// cooldown starts.
		/// </summary>
		public void AddTechnologyPoints()
		{
			if (!CanAddTechnologyPoints)
			{
				return;
			}
			CanAddTechnologyPoints = false;
			StartAddTechnologyPointsCooldown();
			_streamer.AddTechnologyPoints();
		}

		/// <summary>
		/// While the TechnologyPointsGrowth mechanic is on, points are offered once the cooldown
		/// has run out, and taken away again, with a new cooldown, when they are not collected
		/// within AddTechnologyPointsExpirationTime days. With the mechanic off nothing counts
		/// down and nothing is offered.
		/// </summary>
		public void NextDay()
		{
			if (!_streamer.GetMechanic(EnabledMechanic.TechnologyPointsGrowth))
			{
				if (CanAddTechnologyPoints)
				{
					CanAddTechnologyPoints = false;
					StartAddTechnologyPointsCooldown();
				}
				return;
			}

			if (CanAddTechnologyPoints)
			{
				_addTechnologyPointsExpiration--;
				if (_addTechnologyPointsExpiration <= 0)
				{
					CanAddTechnologyPoints = false;
					StartAddTechnologyPointsCooldown();
				}
			}
			else
			{
				_addTechnologyPointsCooldown--;
				if (_addTechnologyPointsCooldown <= 0)
				{
					_addTechnologyPointsExpiration = Rules.Get.AddTechnologyPointsExpirationTime;
					CanAddTechnologyPoints = true;
				}
			}
		}

		/// <summary>
		/// A whole number of days from AddTechnologyPointsCooldownMin to
		/// AddTechnologyPointsCooldownMax, both included.
		/// </summary>
		private void StartAddTechnologyPointsCooldown()
		{
			int min = Rules.Get.AddTechnologyPointsCooldownMin;
			int max = Mathf.Max(min, Rules.Get.AddTechnologyPointsCooldownMax);
			_addTechnologyPointsCooldown = UnityEngine.Random.Range(min, max + 1);
		}

		private void RestoreLevels(IDictionary<string, int> levels, Action<TechnologyInstance, int> setLevel)
		{
			if (levels == null)
			{
				return;
			}
			foreach (var pair in levels)
			{
				var instance = Find(pair.Key);
				if (instance == null)
				{
					Debug.LogWarningFormat("Technology with id {0} wasn't found!", pair.Key);
					continue;
				}
				setLevel(instance, Mathf.Clamp(pair.Value, 0, instance.Technology.LevelMax - instance.Level));
			}
		}

		private TechnologyInstance Find(string id)
		{
			TechnologyInstance instance;
			return id != null && _technologies.TryGetValue(id, out instance) ? instance : null;
		}

		/// <summary>
		/// The manager's own instance for the given one, matched by technology id.
		/// </summary>
		private TechnologyInstance GetInstance(ITechnologyInstance technology)
		{
			if (technology == null || technology.Technology == null)
			{
				return null;
			}
			return Find(technology.Technology.Id);
		}

		/// <summary>
		/// Needs a level left, the points for it, and every required technology at level 1 or
		/// more, staged levels included.
		/// </summary>
		private bool CanIncreaseLevel(TechnologyInstance instance)
		{
			if (instance.IsMaxed || _streamer.TechnologyPoints < instance.Cost)
			{
				return false;
			}
			return instance.Technology.Requirements.All(id =>
			{
				var required = Find(id);
				return required != null && required.Level >= 1;
			});
		}

		/// <summary>
		/// Needs a staged level, and the technology may not drop to level 0 while another one at
		/// level 1 or more requires it.
		/// </summary>
		private bool CanDecreaseLevel(TechnologyInstance instance)
		{
			if (instance.TemporaryLevel <= 0)
			{
				return false;
			}
			if (instance.Level > 1)
			{
				return true;
			}
			string id = instance.Technology.Id;
			return !_technologies.Values.Any(other => other != instance && other.Level >= 1 &&
				other.Technology.Requirements.Contains(id));
		}

		private void UpdateTechnologies()
		{
			foreach (var instance in _technologies.Values)
			{
				instance.CanIncreaseLevel = CanIncreaseLevel(instance);
				instance.CanDecreaseLevel = CanDecreaseLevel(instance);
			}
			CanApplyLevelUp = _technologies.Values.Any(instance => instance.TemporaryLevel > 0);
		}

		public class State
		{
			public State(TechnologyManager technologyManager)
			{
				Levels = technologyManager._technologies.Values
					.Where(instance => instance.BaseLevel > 0)
					.ToDictionary(instance => instance.Technology.Id, instance => instance.BaseLevel);
				TemporaryLevels = technologyManager._technologies.Values
					.Where(instance => instance.TemporaryLevel > 0)
					.ToDictionary(instance => instance.Technology.Id, instance => instance.TemporaryLevel);
				TechnologyPointsSpent = technologyManager.TechnologyPointsSpent;
				CanAddTechnologyPoints = technologyManager._canAddTechnologyPoints;
				AddTechnologyPointsCooldown = technologyManager._addTechnologyPointsCooldown;
				AddTechnologyPointsExpiration = technologyManager._addTechnologyPointsExpiration;
			}

			/// <summary>
			/// Parameterless constructor, for deserialization only.
			/// </summary>
			private State()
			{
			}

			/// <summary>
			/// Base levels by technology id; technologies at level 0 are left out.
			/// </summary>
			public IDictionary<string, int> Levels { get; private set; }

			/// <summary>
			/// Staged (already paid) levels by technology id.
			/// </summary>
			public IDictionary<string, int> TemporaryLevels { get; private set; }

			public int TechnologyPointsSpent { get; private set; }
			public bool CanAddTechnologyPoints { get; private set; }

			/// <summary>
			/// Days left until points are offered, counted while the mechanic is on.
			/// </summary>
			public int AddTechnologyPointsCooldown { get; private set; }

			/// <summary>
			/// Days left to collect the points on offer.
			/// </summary>
			public int AddTechnologyPointsExpiration { get; private set; }
		}
	}
}
