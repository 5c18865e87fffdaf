using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameRules;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Perks
{
	/// <summary>
	/// Tracks which perk ids have been taken and resolves perks through Rules.Get. A saved State
	/// restores ids without running the perks' OnAdded scripts. A new Add runs OnAdded and raises
	/// PerkAdded, and NextDay calls OnNextDay for each added perk.
	/// </summary>
	public class PerkManager : IScriptPerkManager
	{
		private readonly HashSet<string> _addedPerks;

		public event Action<string> PerkAdded = perkId => {};
		
		public PerkManager(State state)
		{
			_addedPerks = new HashSet<string>();
			// A null state starts with no perks; restored ids still raise PerkAdded, but only to
			// handlers attached before this point, which is just the default.
			if (state == null)
			{
				return;
			}
			foreach (var perkId in state.AddedPerks)
			{
				Add(perkId, false);
			}
		}

		public IEnumerable<Perk> AvailablePerks
		{
			get
			{
				return Rules.Get.Perks.Where(perk => IsAvailable(perk.Id));
			}
		}

		public IEnumerable<Perk> AddedPerks
		{
			get
			{
				return _addedPerks.Select(perkId => Rules.Get.GetPerk(perkId));
			}
		}

		public bool Add(string id)
		{
			return Add(id, true);
		}

		public bool Has(string id)
		{
			return _addedPerks.Contains(id);
		}


		/// <summary>
		/// Available means not already taken, present in the rules, and passing its script
		/// condition.
		/// </summary>
		public bool IsAvailable(string id)
		{
			if (_addedPerks.Contains(id))
			{
				return false;
			}
			var perk = Rules.Get.GetPerk(id);
			if (perk == null)
			{
				Debug.LogWarningFormat("Perk with id {0} wasn't found!", id);
				return false;
			}
			return perk.Script.CheckCondition();
		}

		public void NextDay()
		{
			foreach (var perkId in _addedPerks)
			{
				var perk = Rules.Get.GetPerk(perkId);
				if (perk == null)
				{
					continue;
				}
				perk.Script.OnNextDay();
			}
		}

		private bool Add(string id, bool executeScripts)
		{
			// A duplicate or unknown id returns false with no script call or event.
			if (_addedPerks.Contains(id))
			{
				return false;
			}
			var perk = Rules.Get.GetPerk(id);
			if (perk == null)
			{
				return false;
			}
			// The id is recorded before OnAdded runs, so the script already sees it through Has.
			_addedPerks.Add(id);
			if (executeScripts)
			{
				perk.Script.OnAdded();
			}
			PerkAdded(id);
			return true;
		}

		public class State
		{
			public State(PerkManager perkManager)
			{
				AddedPerks = perkManager._addedPerks.ToReadOnlyList();
			}
			
			private State()
			{
				
			}
			
			public IList<string> AddedPerks { get; private set; }
		}
	}
}
