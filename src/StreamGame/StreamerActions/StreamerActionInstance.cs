/*
 * Tracks one StreamerAction's progress in a game: a level starting at 1, an experience count, and
 * the action-point cost for the current level. LevelChanged fires only when Level actually
 * changes.
 */
using System;

namespace StreamGame.StreamerActions {
	public class StreamerActionInstance : IStreamerActionInstance {
		private int _level;

		public StreamerActionInstance( StreamerAction streamerAction ) {
			StreamerAction = streamerAction;
			Level = 1;
		}

		public StreamerAction StreamerAction { get; private set; }

		public int Experience { get; set; }

		public int Cost {
			get {
				// Level 1 reads index 0, so the list needs an entry for every reachable level.
				return StreamerAction.ActionPointsCostPerLevel[ Level - 1 ];
			}
		}

		public int Level {
			get { return _level; }
			set {
				if( _level == value ) {
					return;
				}

				_level = value;
				LevelChanged();
			}
		}

		/// <summary>
		/// The empty initial handler lets the Level setter raise the event without a null check.
		/// </summary>
		public event Action LevelChanged = () => { };
	}
}
