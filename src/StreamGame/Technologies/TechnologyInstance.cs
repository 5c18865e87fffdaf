/*
 * Tracks a technology's level as a base part plus a temporary part. Two flags set by the owner say
 * whether the level may go up or down. Each setter raises its change event only when the value
 * actually changes.
 */
using System;
using StreamGame.GameRules;
using UnityEngine;

namespace StreamGame.Technologies {
	public class TechnologyInstance : ITechnologyInstance {
		private bool _canIncreaseLevel;
		private bool _canDecreaseLevel;
		private int _baseLevel;
		private int _temporaryLevel;

		public TechnologyInstance( Technology technology ) {
			Technology = technology;
		}

		public Technology Technology { get; private set; }

		public int Level {
			// For example, base 2 plus temporary 1 gives Level 3.
			get { return BaseLevel + TemporaryLevel; }
		}

		public int BaseLevel {
			get { return _baseLevel; }
			set {
				if( _baseLevel == value ) {
					return;
				}

				_baseLevel = value;
				LevelChanged();
			}
		}

		public int TemporaryLevel {
			get { return _temporaryLevel; }
			set {
				if( _temporaryLevel == value ) {
					return;
				}

				_temporaryLevel = value;
				// LevelChanged fires for a change in either part, since Level is their sum.
				LevelChanged();
			}
		}

		public bool CanIncreaseLevel {
			get { return _canIncreaseLevel; }
			set {
				if( _canIncreaseLevel == value ) {
					return;
				}

				_canIncreaseLevel = value;
				CanIncreaseLevelChanged();
			}
		}

		public bool CanDecreaseLevel {
			get { return _canDecreaseLevel; }
			set {
				if( _canDecreaseLevel == value ) {
					return;
				}

				_canDecreaseLevel = value;
				CanDecreaseLevelChanged();
			}
		}

		public bool IsMaxed {
			// With three CostPerLevel entries, Level 3 or more counts as maxed.
			get { return Level >= Technology.LevelMax; }
		}

		public int Cost {
			get {
				// Indexed by Level itself, unlike StreamerActionInstance, so Level 0 reads entry
				// 0, the cost of the next level. Read it only while IsMaxed is false, or the index
				// is out of range.
				return Technology.CostPerLevel[ Level ];
			}
		}

		/// <summary>
		/// Empty delegates let the setters raise events without null checks.
		/// </summary>
		public event Action LevelChanged = delegate { };
		public event Action CanIncreaseLevelChanged = delegate { };
		public event Action CanDecreaseLevelChanged = delegate { };
	}
}
