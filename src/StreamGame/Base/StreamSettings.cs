using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Buffs;
using StreamGame.GameRules;
using StreamGame.Items;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Base
{
	/// <summary>
	/// How the streamer runs the stream: ads, reactions and the manner with viewers; the split of
	/// attention between game, chat and commentary and of the screen between game, webcam and
	/// chat, each set as free weights that become whole percents; and the technical quality,
	/// bitrate and resolution. Every day the quality and the screen layout are judged against the
	/// rules' tables and rewarded or punished with buffs.
	/// </summary>
	public class StreamSettings : IScriptStreamSettings
	{
		/// <summary>
		/// Equal attention weights give an even split.
		/// </summary>
		private const float DefaultAttentionWeight = 50f;
		/// <summary>
		/// A new stream shows the game alone; the tutorial asks the player to make room for the
		/// webcam and the chat.
		/// </summary>
		private const float DefaultGameVisualWeight = 100f;

		private readonly StreamerBuffs _buffs;
		private readonly StreamerInventory _inventory;
		private readonly Streamer _streamer;
		/// <summary>
		/// Indexed by AttentionSettingsType; the values are derived from the weights.
		/// </summary>
		private readonly float[] _attentionWeights;
		private readonly float[] _attentionValues;
		/// <summary>
		/// Indexed by VisualSettingsType; the values are derived from the weights.
		/// </summary>
		private readonly float[] _visualWeights;
		private readonly float[] _visualValues;
		/// <summary>
		/// The bitrate the player chose, within the rules' range. What the stream gets is this
		/// value capped by the equipment, kept in _cappedBitrate, so swapping equipment lowers the
		/// bitrate only while the weaker item is equipped and does not lose the choice.
		/// </summary>
		private int _bitrate;
		private int _cappedBitrate;
		private int _resolution;

		public event Action BitrateChanged = () => { };
		public event Action ResolutionChanged = () => { };
		public event Action VisualSettingValuesChanged = () => { };
		public event Action AttentionSettingsValuesChanged = () => { };

		public StreamSettings(StreamerBuffs buffs, StreamerInventory inventory, Streamer streamer, State state)
		{
			_buffs = buffs;
			_inventory = inventory;
			_streamer = streamer;

			_attentionWeights = Enumerable.Repeat(DefaultAttentionWeight, EnumHelper<AttentionSettingsType>.Count).ToArray();
			_attentionValues = new float[EnumHelper<AttentionSettingsType>.Count];
			_visualWeights = new float[EnumHelper<VisualSettingsType>.Count];
			_visualWeights[(int) VisualSettingsType.Game] = DefaultGameVisualWeight;
			_visualValues = new float[EnumHelper<VisualSettingsType>.Count];

			AddsSettings = AddsSettings.Disabled;
			ReactionSettings = ReactionSettings.Standard;
			ViewersCommunicationSettings = ViewersCommunicationSettings.Neutral;
			_bitrate = Rules.Get.BitrateMin;
			_resolution = 0;

			if (state != null)
			{
				AddsSettings = state.AddsSettings;
				ReactionSettings = state.ReactionSettings;
				ViewersCommunicationSettings = state.ViewersCommunicationSettings;
				// Copied by index and bounded by both lengths, so types missing from the save keep
				// their defaults.
				CopyWeights(state.AttentionWeights, _attentionWeights);
				CopyWeights(state.VisualWeights, _visualWeights);
				_bitrate = Mathf.Clamp(state.Bitrate, Rules.Get.BitrateMin, Rules.Get.BitrateMax);
				_resolution = ClampResolution(state.Resolution);
			}

			// Derived values are computed without events: nothing can listen yet.
			UpdateAttentionValues(false);
			UpdateVisualValues(false);
			_cappedBitrate = Math.Min(_bitrate, BitrateCap);

			// The equipment of a new game is put on only after this constructor (Game.Start), and
			// items change during play, so the cap follows the inventory.
			_inventory.ItemEquipped += OnItemEquipped;
			_inventory.ItemUnequipped += OnItemUnequipped;
		}

		public AddsSettings AddsSettings { get; set; }
		public ReactionSettings ReactionSettings { get; set; }
		public ViewersCommunicationSettings ViewersCommunicationSettings { get; set; }

		/// <summary>
		/// Between the rules' BitrateMin and BitrateMax, and no higher than the lowest BitrateMax
		/// among the equipped items (0 on an item means it sets no limit).
		/// </summary>
		public int Bitrate
		{
			get => _cappedBitrate;
			set
			{
				int cap = BitrateCap;
				_bitrate = Mathf.Clamp(value, Rules.Get.BitrateMin, Math.Max(Rules.Get.BitrateMin, cap));
				// A request that had to be clamped is announced even when the bitrate stays the
				// same, so a slider left at the requested position snaps back to the real value.
				UpdateCappedBitrate(value != Math.Min(_bitrate, cap));
			}
		}

		/// <summary>
		/// An index into Rules.Resolutions, clamped to its range.
		/// </summary>
		public int Resolution
		{
			get => _resolution;
			set
			{
				value = ClampResolution(value);
				if (_resolution == value)
				{
					return;
				}
				_resolution = value;
				ResolutionChanged();
			}
		}

		/// <summary>
		/// A whole percent: the weight's share of all attention weights mapped linearly onto
		/// AttentionValueMin..AttentionValueMax, rounded so the values keep their exact sum (with
		/// 0 and 100 the values sum to 100). All weights at 0 count as equal weights.
		/// </summary>
		public float GetAttentionSettingValue(AttentionSettingsType type)
		{
			return _attentionValues[(int) type];
		}

		public float GetAttentionSettingWeight(AttentionSettingsType type)
		{
			return _attentionWeights[(int) type];
		}

		/// <summary>
		/// Negative weights count as 0. AttentionSettingsValuesChanged fires only when a value
		/// changes.
		/// </summary>
		public void SetAttentionSettingWeight(AttentionSettingsType type, float value)
		{
			_attentionWeights[(int) type] = SanitizeWeight(value);
			UpdateAttentionValues(true);
		}

		/// <summary>
		/// The weight's share of the screen in whole percents that sum to 100. All weights at 0
		/// count as equal weights.
		/// </summary>
		public float GetVisualSettingValue(VisualSettingsType type)
		{
			return _visualValues[(int) type];
		}

		public float GetVisualSettingWeight(VisualSettingsType type)
		{
			return _visualWeights[(int) type];
		}

		/// <summary>
		/// Negative weights count as 0. VisualSettingValuesChanged fires only when a value changes.
		/// </summary>
		public void SetVisualSettingWeight(VisualSettingsType type, float value)
		{
			_visualWeights[(int) type] = SanitizeWeight(value);
			UpdateVisualValues(true);
		}

		/// <summary>
		/// Judges the stream quality by the year's row of OptimalStreamSettingsTable and the
		/// screen layout by the visual ranges, and keeps exactly the buffs that hold.
		/// </summary>
		public void NextDay(GameDate date)
		{
			UpdateStreamQualityBuffs(date.Year);
			UpdateVisualSettingsBuffs();
		}

		/// <summary>
		/// The optimal-settings buff needs the year's best resolution and a bitrate in the optimal
		/// range of the current resolution; the bad-resolution debuff comes with any of the year's
		/// bad resolutions; the bad-bitrate debuff with a bitrate outside the optimal range. Every
		/// other buff named in the table, such as last year's, is removed.
		/// </summary>
		private void UpdateStreamQualityBuffs(int year)
		{
			IList<OptimalStreamSettingsTableRow> table = Rules.Get.OptimalStreamSettingsTable;
			if (table == null)
			{
				return;
			}

			var holding = new HashSet<string>();
			OptimalStreamSettingsTableRow row = GetOptimalStreamSettingsRow(table, year);
			if (row != null)
			{
				bool bitrateOptimal = IsBitrateOptimal();
				if (Resolution == row.BestResolution && bitrateOptimal)
				{
					holding.Add(row.OptimalSettingsBuff);
				}
				if (row.BadResolutions != null && row.BadResolutions.Contains(Resolution))
				{
					holding.Add(row.BadResolutionDebuff);
				}
				if (!bitrateOptimal)
				{
					holding.Add(row.BadBitrateDebuff);
				}
			}

			var named = new HashSet<string>();
			foreach (OptimalStreamSettingsTableRow tableRow in table)
			{
				named.Add(tableRow.OptimalSettingsBuff);
				named.Add(tableRow.BadResolutionDebuff);
				named.Add(tableRow.BadBitrateDebuff);
			}

			// Removals go first, so a buff script that reacts to removal runs before the new
			// buffs arrive.
			foreach (string id in named.Where(id => !holding.Contains(id)))
			{
				SetBuff(id, false);
			}
			foreach (string id in holding)
			{
				SetBuff(id, true);
			}
		}

		/// <summary>
		/// The row of the year, or else the latest row before it; null before the first row.
		/// </summary>
		private static OptimalStreamSettingsTableRow GetOptimalStreamSettingsRow(IList<OptimalStreamSettingsTableRow> table, int year)
		{
			OptimalStreamSettingsTableRow result = null;
			foreach (OptimalStreamSettingsTableRow row in table)
			{
				if (row.Year <= year && (result == null || row.Year > result.Year))
				{
					result = row;
				}
			}
			return result;
		}

		/// <summary>
		/// OptimalBitrateTable has one row per entry of Rules.Resolutions, in the same order. A
		/// resolution without a row has no optimal range and never counts as a bad bitrate.
		/// </summary>
		private bool IsBitrateOptimal()
		{
			IList<OptimalBitrateTableRow> ranges = Rules.Get.OptimalBitrateTable;
			if (ranges == null || Resolution >= ranges.Count || ranges[Resolution] == null)
			{
				return true;
			}

			OptimalBitrateTableRow range = ranges[Resolution];
			return Bitrate >= range.BitrateMin && Bitrate <= range.BitrateMax;
		}

		/// <summary>
		/// The layout is optimal when the game takes at least VisualGameMin, the chat lies within
		/// VisualChatMin..VisualChatMax and, with a webcam equipped, the webcam lies within the
		/// range for the streamer's gender. Without a webcam its share is not judged.
		/// </summary>
		private void UpdateVisualSettingsBuffs()
		{
			Rules rules = Rules.Get;
			float game = GetVisualSettingValue(VisualSettingsType.Game);
			float chat = GetVisualSettingValue(VisualSettingsType.Chat);
			float webcam = GetVisualSettingValue(VisualSettingsType.Webcam);

			bool female = _streamer.Gender == Gender.Female;
			float webcamMin = female ? rules.FemaleVisualWebcamMin : rules.MaleVisualWebcamMin;
			float webcamMax = female ? rules.FemaleVisualWebcamMax : rules.MaleVisualWebcamMax;
			bool hasWebcam = _inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null;

			bool optimal = game >= rules.VisualGameMin &&
			               chat >= rules.VisualChatMin && chat <= rules.VisualChatMax &&
			               (!hasWebcam || webcam >= webcamMin && webcam <= webcamMax);

			if (optimal)
			{
				SetBuff(rules.BadVisualSettingsDebuff, false);
				SetBuff(rules.OptimalVisualSettingsBuff, true);
			}
			else
			{
				SetBuff(rules.OptimalVisualSettingsBuff, false);
				SetBuff(rules.BadVisualSettingsDebuff, true);
			}
		}

		/// <summary>
		/// Touches the buff only when its state has to change: a buff that holds day after day
		/// stays as it is, and its script's OnAdded and OnRemoved run only on real changes.
		/// </summary>
		private void SetBuff(string id, bool active)
		{
			if (id == null || _buffs.IsActive(id) == active)
			{
				return;
			}

			if (active)
			{
				_buffs.Add(id);
			}
			else
			{
				_buffs.Remove(id);
			}
		}

		/// <summary>
		/// The lowest BitrateMax among the equipped items that set one, and never above the rules'
		/// BitrateMax.
		/// </summary>
		private int BitrateCap
		{
			get
			{
				int cap = Rules.Get.BitrateMax;
				foreach (EquipmentSlotType slot in EnumHelper<EquipmentSlotType>.All)
				{
					IItemInstance instance = _inventory.GetItemInSlot(slot);
					if (instance != null && instance.Item.BitrateMax > 0)
					{
						cap = Math.Min(cap, instance.Item.BitrateMax);
					}
				}
				return cap;
			}
		}

		private void UpdateCappedBitrate(bool notifyUnchanged)
		{
			int capped = Math.Min(_bitrate, BitrateCap);
			if (capped == _cappedBitrate && !notifyUnchanged)
			{
				return;
			}
			_cappedBitrate = capped;
			BitrateChanged();
		}

		private void OnItemEquipped(IItemInstance itemInstance)
		{
			UpdateCappedBitrate(false);
		}

		private void OnItemUnequipped(IItemInstance itemInstance, bool swap)
		{
			UpdateCappedBitrate(false);
		}

		private void UpdateAttentionValues(bool notify)
		{
			float[] shares = GetShares(_attentionWeights);
			float min = Rules.Get.AttentionValueMin;
			float max = Rules.Get.AttentionValueMax;
			var mapped = new float[shares.Length];
			for (int i = 0; i < shares.Length; i++)
			{
				mapped[i] = min + shares[i] * (max - min);
			}

			var rounded = new int[mapped.Length];
			MathHelper.RoundPreservingSum(mapped, rounded);
			if (SetValues(_attentionValues, rounded) && notify)
			{
				AttentionSettingsValuesChanged();
			}
		}

		private void UpdateVisualValues(bool notify)
		{
			var percents = new int[_visualWeights.Length];
			MathHelper.DistributePercents(GetShares(_visualWeights), percents);
			if (SetValues(_visualValues, percents) && notify)
			{
				VisualSettingValuesChanged();
			}
		}

		/// <summary>
		/// Each weight's fraction of the total; equal fractions when the weights sum to 0.
		/// </summary>
		private static float[] GetShares(float[] weights)
		{
			float total = weights.Sum();
			var shares = new float[weights.Length];
			for (int i = 0; i < weights.Length; i++)
			{
				shares[i] = total > 0f ? weights[i] / total : 1f / weights.Length;
			}
			return shares;
		}

		/// <summary>
		/// Returns whether any value changed.
		/// </summary>
		private static bool SetValues(float[] values, int[] newValues)
		{
			bool changed = false;
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] != newValues[i])
				{
					values[i] = newValues[i];
					changed = true;
				}
			}
			return changed;
		}

		private static float SanitizeWeight(float value)
		{
			return float.IsNaN(value) || value < 0f ? 0f : value;
		}

		private static void CopyWeights(IList<float> source, float[] target)
		{
			if (source == null)
			{
				return;
			}
			for (int i = 0; i < source.Count && i < target.Length; i++)
			{
				target[i] = SanitizeWeight(source[i]);
			}
		}

		private static int ClampResolution(int value)
		{
			IList<string> resolutions = Rules.Get.Resolutions;
			int max = resolutions == null || resolutions.Count == 0 ? 0 : resolutions.Count - 1;
			return Mathf.Clamp(value, 0, max);
		}

		/// <summary>
		/// Keeps the chosen settings and weights; the values and the capped bitrate are derived
		/// again on load.
		/// </summary>
		public class State
		{
			public State(StreamSettings streamSettings)
			{
				AddsSettings = streamSettings.AddsSettings;
				ReactionSettings = streamSettings.ReactionSettings;
				ViewersCommunicationSettings = streamSettings.ViewersCommunicationSettings;
				AttentionWeights = streamSettings._attentionWeights.ToReadOnlyList();
				VisualWeights = streamSettings._visualWeights.ToReadOnlyList();
				Bitrate = streamSettings._bitrate;
				Resolution = streamSettings._resolution;
			}

			private State()
			{
			}

			public AddsSettings AddsSettings { get; private set; }
			public ReactionSettings ReactionSettings { get; private set; }
			public ViewersCommunicationSettings ViewersCommunicationSettings { get; private set; }
			public IList<float> AttentionWeights { get; private set; }
			public IList<float> VisualWeights { get; private set; }
			public int Bitrate { get; private set; }
			public int Resolution { get; private set; }
		}
	}
}
