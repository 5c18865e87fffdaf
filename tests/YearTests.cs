using System.Linq;
using StreamGame.GameEvents;
using StreamGame.Minigame;
using StreamGame.StreamerActions;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class YearTests
	{
		/// <summary>
		/// Plays a new game for a year as a player would: every event step is answered with its
		/// first open choice, minigames are won, each week is scheduled and its stats closed, through
		/// the model with no room screen, so that a year runs in seconds.
		/// </summary>
		[Fact]
		public void NewGamePlaysAYearWithoutErrorsOrMissingIds()
		{
			using var test = new TestGame();
			var game = new Game();
			test.Controller.CurrentGame = game;
			game.Start();
			game.GameTimer.ForcePaused = false;
			game.GameTimer.GameSpeed = GameSpeed.Fast;

			CurrentStepInfo step = null;
			string minigame = null;
			bool scheduleNeeded = false, weekOver = false;
			var weeks = 0;
			game.GameEvents.GameEventStepStarted += info => step = info;
			game.GameEvents.MinigameStarted += (level, _) => minigame = level;
			game.StreamSchedule.StreamNeedsRescheduling += () => scheduleNeeded = true;
			game.StreamerActions.ScheduleComplete += () => weekOver = true;

			while (game.GameTimer.DaysFromStart < 365 && !game.IsOver)
			{
				EngineLoop.RunFrame(1f);
				if (step != null)
				{
					var choice = step.CheckChoiceResults.ToList().FindIndex(r => r != CheckChoiceResult.Hide && r != CheckChoiceResult.Disable);
					step = null;
					game.GameEvents.MakeChoice(choice);
				}

				if (minigame != null)
				{
					minigame = null;
					game.GameEvents.OnMinigameFinished(new MinigameFinishInfo(MinigameResult.Victory, 0, 0));
				}

				if (scheduleNeeded)
				{
					scheduleNeeded = false;
					game.StreamSchedule.StartStream(Week(game.StreamerActions));
					weeks++;
				}

				if (weekOver)
				{
					weekOver = false;
					game.StreamSchedule.OnStreamStatsClosed();
				}
			}

			Assert.Empty(test.Errors);
			Assert.DoesNotContain(test.Warnings, warning => !warning.StartsWith("Missing string"));
			Assert.True(weeks >= 40, "weeks streamed: " + weeks);
			Assert.True(game.Channel.FollowersCount > 0);
		}

		/// <summary>Fills the week's days in turn with the offered actions the action points allow.</summary>
		private static IStreamerActionInstance[] Week(StreamerActionManager actions)
		{
			var week = new IStreamerActionInstance[7];
			var offered = actions.AvailableActions.Where(a => a.StreamerAction.Category != null).ToList();
			var points = actions.ActionPoints.Total;
			for (var day = 0; day < 7 && offered.Count > 0; day++)
			{
				var action = offered[day % offered.Count];
				if (action.Cost <= points)
				{
					week[day] = action;
					points -= action.Cost;
				}
			}

			return week;
		}
	}
}
