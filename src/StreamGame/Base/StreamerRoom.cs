using System;
using System.Collections.Generic;
using StreamGame.Buffs;
using StreamGame.GameRules;
using StreamGame.Util;

namespace StreamGame.Base
{
	/// <summary>
	/// The streamer's room: the ventilator and the curtains, which the player toggles in the room
	/// and which each keep a buff from the rules while on, and the room features (second monitor,
	/// chromakey) that scripts unlock.
	/// </summary>
	public class StreamerRoom : IScriptStreamerRoom
	{
		private readonly StreamerBuffs _buffs;
		/// <summary>
		/// Indexed by StreamerRoomFeature.
		/// </summary>
		private readonly bool[] _features;
		private bool _ventillated;
		private bool _curtainsClosed;

		public event Action FeatureEnabledChanged = () => { };

		public StreamerRoom(StreamerBuffs buffs, State state)
		{
			_buffs = buffs;
			_features = new bool[EnumHelper<StreamerRoomFeature>.Count];

			if (state != null)
			{
				// Written to the fields: the room buffs are saved with the other buffs, so the
				// setters must not add them a second time.
				_ventillated = state.Ventillated;
				_curtainsClosed = state.CurtainsClosed;
				// Bounded by both lengths, so features missing from the save stay off.
				if (state.Features != null)
				{
					for (int i = 0; i < state.Features.Count && i < _features.Length; i++)
					{
						_features[i] = state.Features[i];
					}
				}
			}
		}

		/// <summary>
		/// While on, the rules' VentillatedBuffId is active; Streamer also scales daily rage by it.
		/// </summary>
		public bool Ventillated
		{
			get => _ventillated;
			set
			{
				if (_ventillated == value)
				{
					return;
				}
				_ventillated = value;
				SetBuff(Rules.Get.VentillatedBuffId, value);
			}
		}

		/// <summary>
		/// While closed, the rules' CurtainsClosedBuffId is active.
		/// </summary>
		public bool CurtainsClosed
		{
			get => _curtainsClosed;
			set
			{
				if (_curtainsClosed == value)
				{
					return;
				}
				_curtainsClosed = value;
				SetBuff(Rules.Get.CurtainsClosedBuffId, value);
			}
		}

		public bool GetFeature(StreamerRoomFeature feature)
		{
			return _features[(int) feature];
		}

		public void SetFeature(StreamerRoomFeature feature, bool value)
		{
			if (_features[(int) feature] == value)
			{
				return;
			}
			_features[(int) feature] = value;
			FeatureEnabledChanged();
		}

		private void SetBuff(string id, bool active)
		{
			if (active)
			{
				_buffs.Add(id);
			}
			else
			{
				_buffs.Remove(id);
			}
		}

		public class State
		{
			public State(StreamerRoom streamerRoom)
			{
				Ventillated = streamerRoom._ventillated;
				CurtainsClosed = streamerRoom._curtainsClosed;
				Features = streamerRoom._features.ToReadOnlyList();
			}

			private State()
			{
			}

			public bool Ventillated { get; private set; }
			public bool CurtainsClosed { get; private set; }
			public IList<bool> Features { get; private set; }
		}
	}
}
