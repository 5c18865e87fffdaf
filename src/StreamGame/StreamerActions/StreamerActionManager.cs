/*
 * Runs a weekly schedule of streamer actions. NextWeek takes per-day slots, where null means a
 * free day, and starts day 0's action. Each NextDay counts down the running action, completes it
 * when its days run out, advances the day, and starts that day's action if nothing is running.
 * Completion stores the script's result for the day, grants streamer experience and may raise the
 * action's level. State snapshots all of this for saving, and the constructor restores from it or
 * starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.Util;

namespace StreamGame.StreamerActions {
	public class StreamerActionManager : IScriptStreamerActionManager {
		private readonly Channel _channel;
		private readonly Streamer _streamer;
		/// <summary>
		/// Keyed by action Id; duplicate Ids in the rules make ToDictionary throw.
		/// </summary>
		private readonly Dictionary<string, StreamerActionInstance> _streamerActions;

		public event Action StreamerActionStarted = () => { };
		public event Action StreamerActionComplete = () => { };
		public event Action ScheduleComplete = () => { };

		/// <summary>
		/// Whole days left for the running action; it is set from Duration at start and decremented
		/// once per NextDay.
		/// </summary>
		private int _currentActionDayDuration;
		/// <summary>
		/// One slot per day, indexed by _dayOfWeek. It stays null until the first NextWeek unless
		/// restored from State.
		/// </summary>
		private StreamerActionInstance[] _actionsSchedule;
		private int _dayOfWeek;
		/// <summary>
		/// Each slot holds the result of the action started that day, or null if none has
		/// completed.
		/// </summary>
		private StreamerActionResult?[] _actionResults; 
		/// <summary>
		/// Index of the running action's start day in _actionsSchedule, or -1 when none is running.
		/// </summary>
		private int _currentActionIndex;

		public StreamerActionManager( Channel channel, Streamer streamer, State state ) {
			_channel = channel;
			_streamer = streamer;

			// Every action defined in the rules gets an instance at level 1; saved progress is
			// then applied on top.
			_streamerActions = Rules.Get.StreamerActions.Select( streamerAction => new StreamerActionInstance( streamerAction ) )
				.ToDictionary( streamerAction => streamerAction.StreamerAction.Id, streamerAction => streamerAction );

			ActionPoints = new ModifiableValue<int>( 0, int.MaxValue );

			if( state != null ) {
				foreach( var a in state.StreamerActions ) {
					// Unlike the schedule below, where unknown Ids become null, a saved Id missing
					// from the rules makes this indexer throw.
					var action = _streamerActions[ a.Id ];

					action.Level = a.Level;
					action.Experience = a.Experience;
				}

				_dayOfWeek = state.DayOfWeek;

				if( state.StreamerActionIdsPerDay != null ) {
					_actionsSchedule = state.StreamerActionIdsPerDay.Select( id => id == null
						? null
						: _streamerActions.GetValueOrDefault( id ) ).ToArray();
				}

				if( state.ActionResults != null ) {
					_actionResults = state.ActionResults.ToArray();
				}

				_currentActionIndex = state.CurrentActionIndex;

				// The duration fields are restored only if an action was running; otherwise they
				// stay 0.
				if( state.CurrentActionIndex != -1 ) {
					CurrentActionDuration = state.CurrentActionDuration;
					_currentActionDayDuration = state.CurrentActionDayDuration;
				}

				ActionPoints.Base = state.ActionPoints;

				MaxActionLevel = state.MaxActionLevel;
			}
			else {
				_currentActionIndex = -1;
				ActionPoints.Base = Rules.Get.StartingStreamerActionPoints;
				MaxActionLevel = 1;
			}
		}

		/// <summary>
		/// Highest level any action has reached. It only grows, in UpdateCurrentAction.
		/// </summary>
		public int MaxActionLevel { get; private set; }

		public string CurrentActionId {
			get {
				if( CurrentAction == null ) {
					return null;
				}
				
				return CurrentAction.StreamerAction.Id;
			}
		}

		public int GetLevel( string id ) {
			var action = _streamerActions.GetValueOrDefault( id );
			
			if( action == null ) {
				return 0;
			}

			return action.Level;
		}

		public ModifiableValue<int> ActionPoints { get; private set; }
		/// <summary>
		/// Explicit implementation exposing the same ActionPoints object through the script
		/// interface.
		/// </summary>
		IScriptValue<int> IScriptStreamerActionManager.ActionPoints { get { return ActionPoints; } }

		public IStreamerActionInstance CurrentAction {
			get {
				if( _currentActionIndex == -1 ) {
					return null;
				}

				return _actionsSchedule[ _currentActionIndex ];
			}
		}

		public float CurrentActionDuration { get; private set; }

		public IStreamerActionInstance GetAction( string id ) {
			return _streamerActions.GetValueOrDefault( id );
		}

		public IEnumerable<IStreamerActionInstance> AllActions {
			get { return _streamerActions.Values.Cast<IStreamerActionInstance>(); }
		}

		public IEnumerable<IStreamerActionInstance> AvailableActions {
			get {
				// Filtered by each script's CheckConditions at the instance's current level,
				// re-evaluated on every enumeration.
				return _streamerActions.Values.Where( x => x.StreamerAction.Script.CheckConditions( x.Level ) )
					.Cast<IStreamerActionInstance>();
			}
		}

		public IStreamerActionInstance GetAction( int index ) {
			return _actionsSchedule[ index ];
		}

		public StreamerActionResultInfo[] GetResults() {
			// Always seven entries. Slots with no scheduled action or no stored result stay null.
			var results = new StreamerActionResultInfo[7];

			for( int i = 0; i < _actionsSchedule.Length; i++ ) {
				if( _actionsSchedule[ i ] != null && _actionResults[ i ].HasValue ) {
					results[ i ] = new StreamerActionResultInfo( _actionResults[ i ].Value, _actionsSchedule[ i ] );
				}
			}

			return results;
		}

		public void Update( float dt ) {
			// Elapsed time only grows while the stream is online and an action is running. It is
			// separate from the day countdown.
			if( _channel.StreamOffline || CurrentAction == null ) {
				return;
			}

			CurrentActionDuration += dt;
		}

		/// <summary>
		/// Returns true only when the week ends, after raising ScheduleComplete. It returns false
		/// when offline, with no schedule, or mid-week. The running action is counted down before
		/// the day advances, so a slot freed today lets the new day's action start. For example,
		/// with Duration 2 started on day 0, the first call leaves 1 day and skips day 1's slot;
		/// the second completes it and starts day 2's action.
		/// </summary>
		public bool NextDay() {
			if( _channel.StreamOffline ) {
				return false;
			}

			if( _actionsSchedule == null ) {
				return false;
			}
			
			if( _currentActionIndex != -1 ) {
				UpdateCurrentAction();
			}

			_dayOfWeek++;

			// After the last day, no action is started; the next week needs a NextWeek call.
			if( _dayOfWeek >= 7 ) {
				ScheduleComplete();
				return true;
			}

			TryStartStreamerAction();

			return false;
		}

		/// <summary>
		/// Resets to day 0 and clears the results. The entries must be StreamerActionInstance
		/// objects, such as those returned by GetAction or AllActions, or Cast throws.
		/// </summary>
		public void NextWeek( IStreamerActionInstance[] schedule ) {
			_dayOfWeek = 0;

			_actionsSchedule = schedule.Cast<StreamerActionInstance>().ToArray();
			_actionResults = new StreamerActionResult?[ 7 ];

			TryStartStreamerAction();
		}

		/// <summary>
		/// Starts only when nothing is running and today's slot is non-null. The script's OnStarted
		/// runs before StreamerActionStarted is raised.
		/// </summary>
		private void TryStartStreamerAction() {
			if( _currentActionIndex != -1 ) {
				return;
			}

			var actionInstance = _actionsSchedule[ _dayOfWeek ];

			if( actionInstance == null ) {
				return;
			}

			CurrentActionDuration = 0;
			_currentActionIndex = _dayOfWeek;
			_currentActionDayDuration = actionInstance.StreamerAction.Duration;

			actionInstance.StreamerAction.Script.OnStarted( actionInstance.Level );

			StreamerActionStarted();
		}

		private void UpdateCurrentAction() {
			_currentActionDayDuration--;

			// A Duration of 3 completes on the third NextDay; a Duration of 0 or 1 completes on
			// the first.
			if( _currentActionDayDuration > 0 ) {
				return;
			}

			var actionInstance = _actionsSchedule[ _currentActionIndex ];

			// The result goes into the start day's slot. The index is cleared here so that
			// TryStartStreamerAction can begin the next action after this call.
			_actionResults[ _currentActionIndex ] = actionInstance.StreamerAction.Script.OnComplete( actionInstance.Level );
			_currentActionIndex = -1;

			// Read before any level-up, so the reward is for the level the action ran at.
			var streamerExperiencePoints = actionInstance.StreamerAction.StreamerExperienceRewardPerLevel[ actionInstance.Level - 1 ];
			
			_streamer.AddExperience( streamerExperiencePoints );

			// Actions at LevelMax gain no experience. For example, with ExperiencePerLevel [3, 5],
			// the third completion at level 1 gives level 2, and five more give level 3, where
			// gains stop.
			if( actionInstance.Level < actionInstance.StreamerAction.LevelMax ) {
				actionInstance.Experience++;

				if( actionInstance.Experience >= actionInstance.StreamerAction.ExperiencePerLevel[ actionInstance.Level - 1 ] ) {
					actionInstance.Experience = 0;
					actionInstance.Level++;

					MaxActionLevel = Math.Max( MaxActionLevel, actionInstance.Level );
				}
			}

			// Raised after any level change, so LevelChanged handlers have already run.
			StreamerActionComplete();
		}

		/// <summary>
		/// Snapshot used for saving and for restoring through the constructor; the private
		/// constructor serves the JSON deserializer.
		/// </summary>
		public class State {
			public State( StreamerActionManager streamerActionManager ) {
				CurrentActionIndex = streamerActionManager._currentActionIndex;
				CurrentActionDuration = streamerActionManager.CurrentActionDuration;
				CurrentActionDayDuration = streamerActionManager._currentActionDayDuration;

				// Only actions with progress are stored; the rest come back at level 1 with no
				// experience.
				StreamerActions = streamerActionManager._streamerActions.Values.Where( instance => instance.Level > 1 || instance.Experience > 0 )
					.Select( instance => new StreamerActionState( instance.StreamerAction.Id, instance.Level, instance.Experience ) )
					.ToReadOnlyList();

				DayOfWeek = streamerActionManager._dayOfWeek;

				if( streamerActionManager._actionsSchedule != null ) {
					// One Id per day, with null for free days.
					StreamerActionIdsPerDay = streamerActionManager._actionsSchedule.Select( a => a == null
						? null
						: a.StreamerAction.Id ).ToArray();
				}

				if( streamerActionManager._actionResults != null ) {
					ActionResults = streamerActionManager._actionResults.ToArray();
				}

				// Only Base is stored, and the constructor restores it into Base.
				ActionPoints = streamerActionManager.ActionPoints.Base;

				MaxActionLevel = streamerActionManager.MaxActionLevel;
			}

			private State() {
			}

			public IList<StreamerActionState> StreamerActions { get; private set; }
			public int CurrentActionIndex { get; private set; }
			public float CurrentActionDuration { get; private set; }
			public int CurrentActionDayDuration { get; private set; }
			public int DayOfWeek { get; private set; }
			public string[] StreamerActionIdsPerDay { get; private set; }
			public StreamerActionResult?[] ActionResults { get; private set; }
			public int ActionPoints { get; private set; }
			public int MaxActionLevel { get; private set; }
		}

		public class StreamerActionState {
			public StreamerActionState( string id, int level, int experience ) {
				Id = id;
				Level = level;
				Experience = experience;
			}

			public string Id { get; private set; }
			public int Level { get; private set; }
			public int Experience { get; private set; }
		}
	}
}
