/*
 * Keeps the streamer's active buffs keyed by buff id, applying each buff's modifiers to the game
 * on add and reverting them on removal. Buffs are looked up in the rules by id. NextDay counts
 * durations down, expires buffs, runs the daily script hooks and starts the scheduled buffs whose
 * start date matches. Buffs restored from a save are stored without modifiers or events, and
 * Game's constructor applies their modifiers afterwards through ApplyBuffModifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Buffs
{
	public class StreamerBuffs : IScriptStreamerBuffs
	{
		private readonly Dictionary<string, BuffInstance> _buffs;
		private readonly IGame _game;

		public event Action<IBuffInstance> BuffAdded = _ => { };
		public event Action<IBuffInstance> BuffRemoved = _ => { };

		public StreamerBuffs(IGame game, State state)
		{
			_buffs = new Dictionary<string, BuffInstance>();
			_game = game;

			if (state != null)
			{
				foreach (var buffState in state.Buffs)
				{
					AddInternal(buffState.Id, buffState.Duration, true);
				}
			}
		}

		/// <summary>
		/// This is a live view of the dictionary, so adding or removing buffs while enumerating it
		/// throws.
		/// </summary>
		public IEnumerable<IBuffInstance> ActiveBuffs => _buffs.Values.Cast<IBuffInstance>();

		/// <summary>
		/// Returns -1 for a null id or an inactive buff, so 0 means active with no countdown.
		/// </summary>
		public int GetDuration(string id)
		{
			if (id == null)
			{
				return -1;
			}

			var buffInstance = _buffs.GetValueOrDefault(id);
			return buffInstance == null ? -1 : buffInstance.Duration;
		}

		public bool IsActive(string id)
		{
			return id != null && _buffs.ContainsKey(id);
		}

		/// <summary>
		/// NextDay never counts down the default duration of 0, so such a buff lasts until Remove.
		/// </summary>
		public bool Add(string id, int duration = 0)
		{
			return AddInternal(id, duration, false);
		}

		public bool Remove(string id)
		{
			if (id == null)
			{
				return false;
			}

			var instance = _buffs.GetValueOrDefault(id);
			if (instance == null)
			{
				return false;
			}

			RemoveInternal(instance);
			return true;
		}

		public void ApplyBuffModifiers()
		{
			foreach (var modifier in _buffs.Values.SelectMany(x => x.Buff.Modifiers))
			{
				_game.Modify(modifier, true);
			}
		}

		public void NextDay(GameDate date)
		{
			// Iterates a copy because RemoveInternal deletes from the dictionary during the loop.
			foreach (var buffInstance in _buffs.Values.ToList())
			{
				// A buff on its last day expires here without its OnNextDay hook; durations of 0
				// or less are never decremented or expired.
				if (buffInstance.Duration == 1)
				{
					RemoveInternal(buffInstance);
					continue;
				}

				if (buffInstance.Duration > 1)
				{
					buffInstance.Duration--;
				}

				if (buffInstance.Buff.Script != null)
				{
					buffInstance.Buff.Script.OnNextDay();
				}
			}

			// Scheduled buffs are added after the countdown, so they last Duration days and end
			// on their EndDate.
			foreach (var buff in Rules.Get.ScheduledBuffs.Where(buff => date == buff.StartDate))
			{
				Add(buff.Id, buff.Duration);
			}
		}

		private bool AddInternal(string id, int duration, bool loading)
		{
			if (id == null)
			{
				return false;
			}

			var buff = Rules.Get.GetBuff(id);
			if (buff == null)
			{
				Debug.LogWarningFormat("Buff with id {0} wasn't found!", id);
				return false;
			}

			// An already active buff keeps its modifiers and takes the new duration outright, not
			// added to the old one, and no hook or event fires.
			var instance = _buffs.GetValueOrDefault(id);
			if (instance != null)
			{
				instance.Duration = duration;
				return true;
			}

			instance = new BuffInstance(duration, buff);

			_buffs[id] = instance;
			// While loading, modifiers are skipped because they are applied in bulk later, and no
			// hooks or events fire for restored buffs.
			if (!loading)
			{
				foreach (var modifier in buff.Modifiers)
				{
					_game.Modify(modifier, true);
				}

				if (instance.Buff.Script != null)
				{
					instance.Buff.Script.OnAdded();
				}

				BuffAdded(instance);
			}

			return true;
		}

		private void RemoveInternal(BuffInstance instance)
		{
			foreach (var modifier in instance.Buff.Modifiers)
			{
				_game.Modify(modifier, false);
			}

			_buffs.Remove(instance.Buff.Id);
			BuffRemoved(instance);

			if (instance.Buff.Script != null)
			{
				instance.Buff.Script.OnRemoved();
			}
		}

		public class State
		{
			public State(StreamerBuffs streamerBuffs)
			{
				Buffs = streamerBuffs._buffs.Values.Select(
					buffInstance => new BuffState(buffInstance.Buff.Id, buffInstance.Duration)).ToReadOnlyList();
			}

			private State()
			{
			}

			public IList<BuffState> Buffs { get; private set; }
		}

		public class BuffState
		{
			public BuffState(string id, int duration)
			{
				Id = id;
				Duration = duration;
			}

			public string Id { get; private set; }
			public int Duration { get; private set; }
		}
	}
}
