/*
 * Tests the event system through GameEventStepStarted, which records each step's event id, step
 * id, choice checks and format parameters. Steps are answered by index with MakeChoice or by
 * clicking the event window. Each test starts a full game or uses StartWithoutRoom, sets globals
 * that make an event eligible, and advances with RunDays. It then checks the buffs, globals, cash,
 * experience, offline state or game over that the event leaves. RunDaysMakingChoice answers every
 * step of every day with one index until GameEventComplete clears its current step.
 * RunToTourneyEvent uses it to reach the ninth day's tournament event with a tournament action at
 * a chosen level.
 */
using System.Collections.Generic;
using System.Linq;
using GameEventScripts;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui.GameEvents;
using StreamGame.Minigame;
using StreamGame.StreamerActions;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class GameEventTests
	{
		[Fact]
		public void WelcomeEventStartsOnDayTwoAndItsChoiceAddsBuffsGlobalsAndExperience()
		{
			using var game = new TestGame();
			game.Run(7);
			var opened = new List<string>();
			game.Controller.Windows.Opened += window => opened.Add(window.GetType().Name);
			var g = game.StartNewGame();
			var steps = RecordSteps(g);
			var completed = 0;
			g.GameEvents.GameEventComplete += () => completed++;

			// The welcome event opens on the second day, with its single choice allowed.
			game.RunDays(1);

			Assert.Equal(2, g.GameTimer.DaysFromStart);
			Assert.Contains(nameof(GameEventWindow), opened);
			var step = Assert.Single(steps);
			Assert.Equal("welcome_player", step.GameEvent.Id);
			Assert.Equal("step_1", step.GameEventStep.Id);
			Assert.Equal(new[] { CheckChoiceResult.Ok }, step.CheckChoiceResults);
			var experience = g.Streamer.TotalExperience;

			// Answered with the event window's one choice row.
			TestGame.Click(Assert.Single(((GameEventWindow) game.TopWindow).GetComponentsInChildren<ChoiceRow>()));

			// Answering completes the event once and closes its window. It also gives 10
			// experience and sets the two buffs and two globals checked below.
			Assert.Equal(1, completed);
			Assert.IsNotType<GameEventWindow>(game.TopWindow);
			Assert.Equal(experience + 10, g.Streamer.TotalExperience);
			Assert.Equal(430, g.Buffs.GetDuration("good_parents"));
			Assert.True(g.Buffs.IsActive("rent_first_room"));
			Assert.Equal(80, g.Globals.Get<int>("parent_rep"));
			Assert.Equal(1, g.Globals.Get<int>("tutorial"));
		}

		[Fact]
		public void EachDayQueuesMustTriggerEventsAndOneOptionalOneThenCooldownsHoldTheRestBack()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var steps = RecordSteps(g);
			// Two days answered with choice 0 clear the welcome event, so later steps come only
			// from the globals set below.
			RunDaysMakingChoice(game, 2, 0);
			// From day 4 the must-trigger promise_kept and the optional email_5_continue and
			// email_6_continue are all eligible.
			g.Globals.Set("event_favourite_genre_promise_day", 4);
			g.Globals.Set("event_favourite_genre", g.Genres.CurrentGenre);
			g.Globals.Set("email_5", 5);
			g.Globals.Set("email_6", 5);
			steps.Clear();

			game.RunDays(1);
			Assert.Equal(new[] { "favourite_genre_promise_kept" }, steps.Select(s => s.GameEvent.Id));
			g.GameEvents.MakeChoice(0);
			// Once the must-trigger event is answered, one optional event starts the same day.
			// Which of the two comes first is not fixed, so its id is kept and both ids are
			// compared as a sorted pair later.
			var first = Assert.Single(steps.Skip(1)).GameEvent.Id;
			Answer(g, steps.Last());

			// The optional event started the global cooldown: nothing on day 5, the other on day 6.
			steps.Clear();
			game.RunDays(1);
			Assert.Empty(steps);
			game.RunDays(1);
			var second = Assert.Single(steps).GameEvent.Id;
			Assert.Equal(new[] { "email_5_continue", "email_6_continue" }, new[] { first, second }.OrderBy(id => id));
			Answer(g, steps.Last());

			// email_6 is 6 again, still eligible, but its own cooldown of 20 + [0, 20) + 1 days holds
			// it back; the must-trigger event has no cooldown.
			var availability = new GameEventManager.State(g.GameEvents).EventAvailability.ToDictionary(p => p.Key, p => p.Value);
			// The day email_6_continue was answered: day 4 if it came first, else day 6. If it
			// came on day 4, its availability must fall in 25 to 44.
			var completedOn = first == "email_6_continue" ? 4 : 6;
			Assert.InRange(availability["email_6_continue"], completedOn + 21, completedOn + 40);
			Assert.False(availability.ContainsKey("favourite_genre_promise_kept"));
			Assert.True(g.Inventory.HasItem("mouse_31"));
			Assert.Equal(6, g.Globals.Get<int>("email_6"));
		}

		[Fact]
		public void ColdComplicationsWalksItsStepsDisablesUnaffordableChoicesAndSendsToHospital()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var steps = RecordSteps(g);
			RunDaysMakingChoice(game, 2, 0);
			g.Globals.Set("cold_complications", 1);
			g.Streamer.Cash = 100;
			steps.Clear();

			game.RunDays(1);

			// OnEventStarting picks step_1 and adds the first debuff; the 150 cure is disabled.
			var step = Assert.Single(steps);
			Assert.Equal("cold_complications", step.GameEvent.Id);
			Assert.Equal("step_1", step.GameEventStep.Id);
			// Three choices; the middle one, the 150 cure, is disabled because cash is 100.
			Assert.Equal(new[] { CheckChoiceResult.Ok, CheckChoiceResult.Disable, CheckChoiceResult.Ok }, step.CheckChoiceResults);
			Assert.True(g.Buffs.IsActive("cold_complications_debuff_1"));
			g.GameEvents.MakeChoice(0);
			Assert.Equal("cold_hospital", steps.Last().GameEventStep.Id);
			var experience = g.Streamer.TotalExperience;
			g.GameEvents.MakeChoice(0);

			Assert.Equal(experience + 10, g.Streamer.TotalExperience);
			Assert.True(g.Channel.StreamOffline);
			Assert.Equal(StreamOfflineType.Hospital, g.Channel.StreamOfflineType);
			Assert.Equal(0, g.Globals.Get<int>("cold_complications"));
			Assert.False(g.Buffs.IsActive("cold_complications_debuff_1"));

			// While offline no event starts; the stay ends 7 days later.
			g.Globals.Set("ban_points", 2);
			steps.Clear();
			var offlineFrom = g.GameTimer.DaysFromStart;
			// Each offline day must start no step; the loop counts the days until StreamOffline
			// clears.
			while (g.Channel.StreamOffline)
			{
				Assert.Empty(steps);
				game.RunDays(1);
			}
			Assert.Equal(offlineFrom + 7, g.GameTimer.DaysFromStart);
			// tutorial_1 (must-trigger, day 8) waited in the queue; violate_ban comes after it.
			Assert.Equal("tutorial_1", Assert.Single(steps).GameEvent.Id);
			g.GameEvents.MakeChoice(0);
			Assert.Equal("violate_ban", steps.Last().GameEvent.Id);
		}

		[Fact]
		public void FinalBanEventEndsTheGame()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var steps = RecordSteps(g);
			RunDaysMakingChoice(game, 2, 0);
			var completed = new List<string>();
			g.GameEvents.GameEventComplete += () => completed.Add(steps.Last().GameEvent.Id);

			// violate_ban and violate_ban_2 are both eligible at 100 points, one optional event a
			// day; violate_ban lowers the points, so they are set again each day.
			for (var day = 0; day < 6 && !g.IsOver; day++)
			{
				g.Globals.Set("ban_points", 100);
				steps.Clear();
				game.RunDays(1);
				if (steps.Count > 0)
				{
					g.GameEvents.MakeChoice(0);
				}
			}

			Assert.True(g.IsOver);
			Assert.Equal("ban", g.GameOverId);
			Assert.DoesNotContain("violate_ban_2", completed);
		}

		[Fact]
		public void MarathonSetUpWithUnderFiveDollarsIsAnsweredWithItsFreePromise()
		{
			using var game = new TestGame();
			game.StartNewGame();
			game.RunDays(2);
			// Cash is set to 3 before the save is edited, so every paid promise is out of reach.
			game.Game.Streamer.Cash = 3;
			// LoadEdited receives a function over the save's JSON. Here it replaces the empty
			// EventQueue with one holding 24h_maraphon_pre, so that event is queued without
			// meeting its own conditions.
			var g = game.LoadEdited(json => json.Replace("\"EventQueue\":[]", "\"EventQueue\":[\"24h_maraphon_pre\"]"));
			var steps = RecordSteps(g);

			game.RunDays(2);

			// Every paid promise is disabled; the window's free one ends the event.
			var promise = steps.Single(step => step.GameEventStep.Id == "promise");
			var disable = CheckChoiceResult.Disable;
			// Three paid promises are disabled at 3 cash and the fourth, free one is allowed; cash
			// stays at 3.
			Assert.Equal(new[] { disable, disable, disable, CheckChoiceResult.Ok }, promise.CheckChoiceResults);
			Assert.True(g.Globals.IsSet("event_24h_maraphon_planned"));
			Assert.False(g.Globals.IsSet("event_24h_maraphon_trollton"));
			Assert.Equal(3, g.Streamer.Cash);
		}

		[Fact]
		public void MarkedChoiceStaysOpenAndLeadsOn()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var steps = RecordSteps(g);
			RunDaysMakingChoice(game, 2, 0);
			g.Globals.Set("event_milestones_state", 1);
			g.Globals.Set("event_milestones_milestone", 0);
			g.Globals.Set("event_milestones_action", "stream");
			steps.Clear();

			game.RunDays(1);

			// Under 100 cash the lie (choice 3) is marked, not disabled, and can be taken.
			var step = steps.Single();
			Assert.Equal("milestones_action", step.GameEvent.Id);
			var ok = CheckChoiceResult.Ok;
			Assert.Equal(new[] { ok, ok, ok, CheckChoiceResult.MarkedUi }, step.CheckChoiceResults);
			// Index 3 picks the marked choice, which still runs and leads to the
			// no_stream_alternative step.
			g.GameEvents.MakeChoice(3);
			Assert.Equal("no_stream_alternative", steps.Last().GameEventStep.Id);
			g.GameEvents.MakeChoice(0);
			Assert.Equal(2, g.Globals.Get<int>("event_milestones_giveaway"));
			Assert.False(g.Globals.IsSet("event_milestones_action"));
			Assert.Equal(5, g.Buffs.GetDuration("milestones_no_stream_alternative"));
		}

		[Fact]
		public void CowsPuzzleHidesUsedSymbolsAndPlaysToAWin()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var steps = RunToTourneyEvent(game, "participate_tourney_local", 7);
			Assert.Equal("cows:start", Describe(steps.Single()));
			g.GameEvents.MakeChoice(0);
			// The minigame object lives in the globals; its Goal is read below to enter the
			// winning symbols.
			var cows = g.Globals.Get<CowsMinigame>("event_cows_minigame");
			// A used symbol is hidden; the first full guess never wins and gives a summary.
			g.GameEvents.MakeChoice(4);
			Assert.Equal(CheckChoiceResult.Hide, steps.Last().CheckChoiceResults[4]);
			Assert.Equal(6, steps.Last().CheckChoiceResults.Count(r => r == CheckChoiceResult.Ok));
			g.GameEvents.MakeChoice(5);
			g.GameEvents.MakeChoice(6);
			Assert.Equal("cows:summary", Describe(steps.Last()));
			Assert.Equal(9, steps.Last().FormatParams[3]);
			g.GameEvents.MakeChoice(0);
			Assert.Equal("cows:input", Describe(steps.Last()));
			// Entering the Goal's symbols as choice indices wins on the second guess; the won
			// step's first format parameter is 2.
			foreach (var symbol in cows.Goal.ToArray())
			{
				g.GameEvents.MakeChoice(symbol);
			}
			Assert.Equal("cows:won", Describe(steps.Last()));
			Assert.Equal(2, steps.Last().FormatParams[0]);
			g.GameEvents.MakeChoice(0);

			Assert.Equal(10, g.Buffs.GetDuration("cows_win"));
			Assert.False(g.Globals.IsSet("event_cows_minigame"));
		}

		[Fact]
		public void MinigameChoiceRaisesMinigameStartedAndTheResultPicksTheNextStep()
		{
			using var game = new TestGame();
			var g = game.StartWithoutRoom();
			var minigames = new List<string>();
			g.GameEvents.MinigameStarted += (level, noModerators) => minigames.Add(level);
			// A regional tournament at level 6 leads to the minigame_7 event.
			var steps = RunToTourneyEvent(game, "participate_tourney_regional", 6);
			Assert.Equal("minigame_7:start", Describe(steps.Single()));
			g.GameEvents.MakeChoice(0);
			// MakeChoice raises MinigameStarted with level minigame_2, and no new step starts
			// until the minigame's result is reported.
			Assert.Equal(new[] { "minigame_2" }, minigames);
			Assert.Single(steps);
			Assert.False(g.GameEvents.MinigameWon);

			// A Victory result with both other arguments at 0 picks the victory_perfect step and
			// sets MinigameWon.
			g.GameEvents.OnMinigameFinished(new MinigameFinishInfo(MinigameResult.Victory, 0, 0));
			Assert.Equal("minigame_7:victory_perfect", Describe(steps.Last()));
			Assert.True(g.GameEvents.MinigameWon);
			g.GameEvents.MakeChoice(0);
			Assert.Equal(7, g.Buffs.GetDuration("minigame_7_victory_perfect"));
			Assert.Equal(1, g.Globals.Get<int>("minigame_7_trigger"));
		}

		[Fact]
		public void MinigameChoiceOpensTheMinigameWindowWhichPlaysOutAndReportsItsResult()
		{
			using var game = new TestGame();
			var g = game.StartNewGame();
			var steps = RunToTourneyEvent(game, "participate_tourney_regional", 6);
			Assert.Equal("minigame_7:start", Describe(steps.Single()));

			TestGame.Click(Assert.Single(((GameEventWindow) game.TopWindow).GetComponentsInChildren<ChoiceRow>()));
			var window = Assert.IsType<MinigameWindow>(game.TopWindow);
			// The weapons take clicks once it is started: a click picks TalkChat, one goes back to PlayGame.
			// Its PlayGame ray is held on the first unit, which it hurts as it heats up; left
			// alone then, it plays its waves out, and its result picks the event's next step.
			TestGame.Click(window.TalkChatToggle);
			// The click before the game is started is ignored, so the toggle stays off.
			Assert.False(window.TalkChatToggle.isOn);
			window.StartGameButton.onClick.Invoke();
			TestGame.Click(window.TalkChatToggle);
			TestGame.Click(window.PlayGameToggle);
			Assert.True(window.PlayGameToggle.isOn && !window.TalkChatToggle.isOn);
			while (!window.Units.Any())
			{
				game.Run(0.1f);
			}
			var unit = window.Units.First();
			var health = unit.Health;
			// Puts the mouse over the first unit: the units container's position plus the unit's
			// anchored position.
			Input.mousePosition = window.UnitsContainer.position + (Vector3) unit.RectTransform.anchoredPosition;
			Input.LeftButtonHeld = true;
			TestGame.PointerDown(window.MinigameField.GetComponent<MinigameField>());
			game.Run(3);
			Input.LeftButtonHeld = false;
			Assert.True(unit.Health < health);
			// Up to 300 one-second runs, stopping once Unity reports the window destroyed.
			for (var second = 0; second < 300 && window; second++)
			{
				game.Run(1);
			}

			Assert.True(window == null);
			Assert.True(g.GameEvents.MinigameWon);
			Assert.Equal("minigame_7:victory", Describe(steps.Last()));
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void ChallengeBonusEventIsOfferedNoMoreAfterItsMiddleChoice()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();
			// The event's script is driven directly, outside any day.
			var bonus = Rules.Get.GetGameEvent("challenge_1_extra").Script;
			g.Globals.Set("no_death_1", 1);
			((StreamerActionInstance) g.StreamerActions.GetAction("no_death_1")).Level = 3;
			Assert.True(bonus.CheckConditions());

			// Index 1 is step_1's middle choice.
			bonus.OnChoiceMade("step_1", 1);

			Assert.False(bonus.CheckConditions());
		}

		[Fact]
		public void EveryEventInTheRulesHasItsScriptAndItsInitialStep()
		{
			using var game = new TestGame();

			// An event counts as broken if it has no script, if its initial step is missing, or if
			// any of its steps has no choices.
			var broken = Rules.Get.Events
				.Where(e => e.Script == null || e.GetStep(e.InitialStep) == null || e.Steps.Any(s => s.Choices.Count == 0))
				.Select(e => e.Id)
				.ToList();

			Assert.NotEmpty(Rules.Get.Events);
			Assert.Empty(broken);
		}

		/// <summary>
		/// With the tournament action at the level given, runs eight days answering with the first
		/// choice, then the ninth, and returns the steps started on it.
		/// </summary>
		private static List<CurrentStepInfo> RunToTourneyEvent(TestGame game, string actionId, int level)
		{
			var steps = RecordSteps(game.Game);
			((StreamerActionInstance) game.Game.StreamerActions.GetAction(actionId)).Level = level;
			// The eight days are answered with the first choice, so no event is left open when the
			// ninth day starts.
			RunDaysMakingChoice(game, 8, 0);
			steps.Clear();
			game.RunDays(1);
			return steps;
		}

		/// <summary>
		/// The handler stays subscribed for the whole game, so tests Clear the list to look at a
		/// single day.
		/// </summary>
		private static List<CurrentStepInfo> RecordSteps(Game game)
		{
			var steps = new List<CurrentStepInfo>();
			game.GameEvents.GameEventStepStarted += steps.Add;
			return steps;
		}

		private static void RunDaysMakingChoice(TestGame game, int days, int choice)
		{
			CurrentStepInfo current = null;
			game.Game.GameEvents.GameEventStepStarted += info => current = info;
			// GameEventComplete clears current, which ends the inner loop. A choice that leads to
			// another step sets current again, so that step is answered too.
			game.Game.GameEvents.GameEventComplete += () => current = null;
			for (var day = 0; day < days; day++)
			{
				game.RunDays(1);
				while (current != null)
				{
					game.Game.GameEvents.MakeChoice(choice);
				}
			}
		}

		private static void Answer(Game game, CurrentStepInfo step)
		{
			// email_6_continue is answered with its third choice and every other event with its
			// first.
			game.GameEvents.MakeChoice(step.GameEvent.Id == "email_6_continue" ? 2 : 0);
		}

		private static string Describe(CurrentStepInfo step)
		{
			// Gives "event:step" so a whole step can be checked in one comparison.
			return step.GameEvent.Id + ":" + step.GameEventStep.Id;
		}
	}
}
