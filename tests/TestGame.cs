using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using StreamGame.Example;
using StreamGame.Gui;
using StreamGame.Gui.GameEvents;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.StreamerCreation;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.StreamStats;
using StreamGame.Gui.Util;
using StreamGame.Minigame;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StreamGame.Tests
{
	/// <summary>
	/// Starts the game as the start program does (its own BuildScene), in a fresh data folder,
	/// records the warnings and errors of the engine log and the windows open, in opening order.
	/// </summary>
	public sealed class TestGame : IDisposable
	{
		public readonly GameController Controller;
		public readonly List<string> Warnings = new List<string>();
		public readonly List<string> Errors = new List<string>();
		public readonly List<GuiWindow> OpenWindows = new List<GuiWindow>();
		public readonly string DataPath;

		public TestGame(string dataPath = null)
		{
			DataPath = dataPath ?? Directory.CreateTempSubdirectory("streamgame").FullName;
			Environment.SetEnvironmentVariable("STREAMGAME_DATA_PATH", DataPath);
			EngineLoop.Reset();
			UnityEngine.Random.InitState(1);
			Debug.MessageLogged += OnLogged;
			Controller = Program.BuildScene();
			Controller.Windows.Opened += OpenWindows.Add;
			Controller.Windows.Closed += window => OpenWindows.Remove(window);
		}

		public Game Game => Controller.CurrentGame;

		/// <summary>The window opened last of those still open.</summary>
		public GuiWindow TopWindow => OpenWindows.LastOrDefault(window => window);

		/// <summary>The room's bottom panel, with its buttons that open the game's windows.</summary>
		public BottomPanel RoomPanel => OpenWindows.OfType<StreamerRoomScreen>().Single().BottomPanel;

		/// <summary>Switches the room's toggle for the game speed on.</summary>
		public void SetSpeed(GameSpeed speed)
		{
			OpenWindows.OfType<StreamerRoomScreen>().Last().GetComponentsInChildren<GameSpeedToggle>()
				.Single(toggle => toggle.GameSpeed == speed).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}

		public void Run(float seconds)
		{
			for (var frame = 0; frame < seconds * 60; frame++)
			{
				EngineLoop.RunFrame(Program.FrameLength);
			}
		}

		/// <summary>
		/// A new game made as a new player makes it, through the windows' own controls: the main
		/// menu's New Game, then the creation screen's Next, Next, a name typed into its field and
		/// Next. beforeStart sees the game before the room opens on it.
		/// </summary>
		public Game StartNewGame(Action<Game> beforeStart = null)
		{
			var creation = OpenCreationScreen();
			beforeStart?.Invoke(Game);
			creation.NextButton.onClick.Invoke();
			creation.NextButton.onClick.Invoke();
			creation.NameSelector.GetComponentInChildren<TMP_InputField>(true).text = "Ann";
			creation.NextButton.onClick.Invoke();
			Run(1);
			return Game;
		}

		/// <summary>
		/// Loads the running game's save, edited, as GameController.LoadGame loads a save, and
		/// runs it at the fastest speed.
		/// </summary>
		public Game LoadEdited(Func<string, string> edit)
		{
			var json = edit(JsonConvert.SerializeObject(new Game.State(Game)));
			Controller.FinishGame();
			Controller.CurrentGame = new Game(JsonConvert.DeserializeObject<Game.State>(json));
			Controller.StartCoroutine(Controller.Windows.TransitionToWindow<StreamerRoomScreen>());
			Run(1);
			SetSpeed(GameSpeed.VeryFast);
			return Game;
		}

		/// <summary>Waits for the main menu and presses its New Game.</summary>
		public StreamerCreationScreen OpenCreationScreen()
		{
			for (var frame = 0; !(TopWindow is MainMenuScreen); frame++)
			{
				Assert.True(frame < 600, "The main menu does not open.");
				EngineLoop.RunFrame(Program.FrameLength);
			}
			((MainMenuScreen) TopWindow).NewGameButton.onClick.Invoke();
			return (StreamerCreationScreen) TopWindow;
		}

		/// <summary>
		/// The model part of GameController.StartNewGame with no room screen, for rules that the
		/// room's windows would answer for the player.
		/// </summary>
		public Game StartWithoutRoom()
		{
			Run(7);
			Controller.CurrentGame = new Game();
			Game.Start();
			Game.GameTimer.ForcePaused = false;
			Run(1);
			return Game;
		}

		/// <summary>
		/// Schedules the week in the open schedule window through its controls: the preparation
		/// options named toggled on, Next, each day's action picked in its category and placed on
		/// its day (null leaves the day free), then Next starts the stream.
		/// </summary>
		public void ScheduleWeek(string[] actionIds, params string[] options)
		{
			var window = (StreamScheduleWindow) TopWindow;
			var calendar = window.Calendar;
			foreach (var row in calendar.StreamPreparationOptionsContainer.GetComponentsInChildren<StreamPreparationOptionsRow>())
			{
				row.OptionToggle.isOn = options.Contains(row.Option.Id);
			}
			window.NextButton.onClick.Invoke();
			var slots = calendar.ScheduleSlotsContainer.GetComponentsInChildren<ScheduleSlot>();
			for (var day = 0; day < actionIds.Length; day++)
			{
				var id = actionIds[day];
				if (id == null)
				{
					continue;
				}
				var category = calendar.CategoryRowsContainer.GetComponentsInChildren<StreamerActionCategoryRow>()
					.First(row => row.StreamerActionRows.Any(action => action.StreamerAction.StreamerAction.Id == id));
				PointerDown(category);
				PointerDown(category.StreamerActionRows.First(action => action.StreamerAction.StreamerAction.Id == id));
				PointerDown(slots[day]);
			}
			window.NextButton.onClick.Invoke();
		}

		/// <summary>
		/// Runs quarter-second frames until the game's date has moved on by the given number of
		/// days, or the game is over, answering the windows that pause the game as a player would.
		/// </summary>
		public void RunDays(int days)
		{
			var target = Game.GameTimer.DaysFromStart + days;
			for (var frame = 0; Game != null && !Game.IsOver && Game.GameTimer.DaysFromStart < target; frame++)
			{
				Assert.True(frame < 200 * (days + 1), "Time stands still under " + TopWindow);
				Answer();
				EngineLoop.RunFrame(0.25f);
			}
		}

		/// <summary>
		/// Answers the window on top through its controls: the schedule window starts the week as
		/// it stands, the event window takes its first choice that is not disabled, the week's
		/// stats window is closed, the minigame is started and left to play out.
		/// </summary>
		public void Answer()
		{
			switch (TopWindow)
			{
				case StreamScheduleWindow schedule:
					schedule.NextButton.onClick.Invoke();
					schedule.NextButton.onClick.Invoke();
					break;
				case GameEventWindow events:
					foreach (var row in events.GetComponentsInChildren<ChoiceRow>())
					{
						Click(row);
						if (!events.GetComponentsInChildren<ChoiceRow>().Contains(row))
						{
							break;
						}
					}
					break;
				case StreamStatsWindow stats:
					stats.CloseButton.onClick.Invoke();
					break;
				case MinigameWindow minigame when minigame.StartGameButton.gameObject.activeSelf:
					minigame.StartGameButton.onClick.Invoke();
					break;
			}
		}

		/// <summary>The stat or skill row under the window whose name reads the text id, e.g. "stat_Luck".</summary>
		public static StatSkillRow Row(Component window, string nameId)
		{
			return window.GetComponentsInChildren<StatSkillRow>().Single(row => row.NameText.TextId == nameId);
		}

		public static void Click(IPointerClickHandler target)
		{
			target.OnPointerClick(new PointerEventData(EventSystem.current));
		}

		public static void PointerDown(SimpleInteractable target)
		{
			target.OnPointerDown(new PointerEventData(EventSystem.current));
		}

		/// <summary>Drags from one object onto another as Unity's EventSystem does: begin, drag, enter, drop, end.</summary>
		public static void Drag(SimpleInteractable from, SimpleInteractable onto)
		{
			var data = new PointerEventData(EventSystem.current) { pointerDrag = from.gameObject };
			from.OnBeginDrag(data);
			from.OnDrag(data);
			onto.OnPointerEnter(data);
			onto.OnDrop(data);
			from.OnEndDrag(data);
		}

		public void Dispose()
		{
			Debug.MessageLogged -= OnLogged;
		}

		private void OnLogged(string level, string message)
		{
			if (level == "Warning")
			{
				Warnings.Add(message);
			}
			else if (level == "Error")
			{
				Errors.Add(message);
			}
		}
	}
}
