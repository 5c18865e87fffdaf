/*
 * Owns one play session and builds every subsystem from a saved State, or from the empty one for a
 * new game, wiring each to the parts it depends on. Modifiers from buffs and equipment act on the
 * game through Modify. State snapshots the subsystems in the same shape for saving. The game ends
 * once, through GameOver, which raises Over.
 */
using System;
using Newtonsoft.Json;
using StreamGame.Achievements;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Items;
using StreamGame.Modifiers;
using StreamGame.Perks;
using StreamGame.Schedule;
using StreamGame.StreamerActions;
using StreamGame.Technologies;

namespace StreamGame
{
	public class Game : IGame
	{
		/// <summary>
		/// Starts with an empty handler so GameOver can raise it without a null check.
		/// </summary>
		public event Action<string, GameOverReasonType> Over = (_, __) => { };

		public Game(State state = null)
		{
			// With no state, every subsystem gets a null part from State.Empty, which
			// StreamerBuffs, for one, takes as having nothing to restore.
			if (state == null)
			{
				state = State.Empty;
			}

			// Order matters: each constructor receives subsystems built above it, e.g.
			// StreamerRoom needs Buffs and Channel needs six earlier parts.
			GameTimer = new GameTimer(this, state.GameTimer);
			Inventory = new StreamerInventory(this, state.Inventory);
			Perks = new PerkManager(state.Perks);
			Buffs = new StreamerBuffs(this, state.Buffs);
			StreamerRoom = new StreamerRoom(Buffs, state.StreamerRoom);
			Streamer = new Streamer(Inventory, Buffs, StreamerRoom, Perks, state.Streamer);
			Genres = new StreamerGenres(state.Genres);
			Globals = new Globals(state.Globals);
			Technologies = new TechnologyManager(Streamer, state.Technologies);
			StreamSettings = new StreamSettings(Buffs, Inventory, Streamer, state.StreamSettings);
			Channel = new Channel(Genres, Streamer, Inventory, StreamSettings, GameTimer, Buffs, state.Channel);
			GameEvents = new GameEventManager(this, Streamer, Channel, state.GameEvents);
			StreamerActions = new StreamerActionManager(Channel, Streamer, state.StreamerActions);
			StreamSchedule = new StreamSchedule(Channel, StreamerActions, Streamer, StreamSettings, Genres, state.StreamSchedule);
			Top = new StreamerTop(GameTimer, Channel, state.Top);

			// This compares by reference with the shared empty instance. For a loaded game,
			// StreamerBuffs restored buffs without applying their modifiers, so they and the
			// equipment modifiers are applied here once every subsystem exists.
			if (state != State.Empty)
			{
				Inventory.ApplyEquipmentModifiers();
				Buffs.ApplyBuffModifiers();
			}
		}

		public string GameOverId { get; private set; }
		public GameTimer GameTimer { get; private set; }
		public StreamerInventory Inventory { get; private set; }
		public PerkManager Perks { get; private set; }
		public StreamerBuffs Buffs { get; private set; }
		public StreamerRoom StreamerRoom { get; private set; }
		public Streamer Streamer { get; private set; }
		public StreamerGenres Genres { get; private set; }
		public Globals Globals { get; private set; }
		public TechnologyManager Technologies { get; private set; }
		public StreamSettings StreamSettings { get; private set; }
		public Channel Channel { get; private set; }
		public GameEventManager GameEvents { get; private set; }
		public StreamerActionManager StreamerActions { get; private set; }
		public StreamSchedule StreamSchedule { get; private set; }
		public StreamerTop Top { get; private set; }
		public bool IsOver => GameOverId != null;

		/// <summary>
		/// Passing add as false reverts a modifier, as StreamerBuffs does on removal.
		/// </summary>
		public void Modify(IModifier modifier, bool add)
		{
			modifier.Modify(this, add);
		}

		/// <summary>
		/// Only for a fresh game: GameController calls it after the streamer creation screen, while
		/// loaded games skip it.
		/// </summary>
		public void Start()
		{
			Inventory.EquipDefaultItems();
			Streamer.LevelUpHelper.ApplyLevelUp(true);
		}

		/// <summary>
		/// Only the first call counts; later calls leave the id untouched and raise nothing.
		/// </summary>
		public void GameOver(string id, GameOverReasonType reasonType)
		{
			if (GameOverId != null)
			{
				return;
			}

			GameOverId = id;
			AchievementsManager.Get.UpdateAchievements();
			Over(id, reasonType);
		}

		/// <summary>
		/// Serializable snapshot mirroring Game's subsystems; the public parameterless constructor
		/// leaves all parts null.
		/// </summary>
		public class State
		{
			public State(Game game)
			{
				GameTimer = new GameTimer.State(game.GameTimer);
				Inventory = new StreamerInventory.State(game.Inventory);
				Perks = new PerkManager.State(game.Perks);
				Buffs = new StreamerBuffs.State(game.Buffs);
				StreamerRoom = new StreamerRoom.State(game.StreamerRoom);
				Streamer = new Streamer.State(game.Streamer);
				Genres = new StreamerGenres.State(game.Genres);
				Globals = new Globals.State(game.Globals);
				Technologies = new TechnologyManager.State(game.Technologies);
				StreamSettings = new StreamSettings.State(game.StreamSettings);
				Channel = new Channel.State(game.Channel);
				GameEvents = new GameEventManager.State(game.GameEvents);
				StreamerActions = new StreamerActionManager.State(game.StreamerActions);
				StreamSchedule = new StreamSchedule.State(game.StreamSchedule);
				Top = new StreamerTop.State(game.Top);
			}

			public State()
			{
			}

			/// <summary>
			/// One shared all-null instance, compared by reference in Game's constructor to tell a
			/// new game from a loaded one.
			/// </summary>
			public static State Empty => _empty;

			public GameTimer.State GameTimer { get; private set; }
			public StreamerInventory.State Inventory { get; private set; }
			public PerkManager.State Perks { get; private set; }
			public StreamerBuffs.State Buffs { get; private set; }
			public StreamerRoom.State StreamerRoom { get; private set; }
			public Streamer.State Streamer { get; private set; }
			public StreamerGenres.State Genres { get; private set; }
			public Globals.State Globals { get; private set; }
			public TechnologyManager.State Technologies { get; private set; }
			public StreamSettings.State StreamSettings { get; private set; }
			public Channel.State Channel { get; private set; }
			public GameEventManager.State GameEvents { get; private set; }
			public StreamerActionManager.State StreamerActions { get; private set; }
			public StreamSchedule.State StreamSchedule { get; private set; }
			public StreamerTop.State Top { get; private set; }

			private static readonly State _empty = new State();
		}
	}
}
