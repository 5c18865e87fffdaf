using System;
using StreamGame.GameRules;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class GameTimeTests
	{
		[Fact]
		public void GameTimeAdvancesBySpeedPausesAndRollsDaysOver()
		{
			using var game = new TestGame();
			game.Run(7);
			var timer = game.StartNewGame().GameTimer;
			// The first week is started in the schedule window, which pauses time until then.
			Assert.True(timer.ForcePaused);
			game.Answer();
			Assert.False(timer.ForcePaused);

			// Each frame adds its length times the speed's multiplier.
			foreach (var speed in new[] { GameSpeed.Normal, GameSpeed.Fast, GameSpeed.VeryFast })
			{
				game.SetSpeed(speed);
				var before = timer.DayDuration;
				EngineLoop.RunFrame(0.25f);
				Assert.Equal(0.25f * Rules.Get.GameSpeedMultiplier[(int)speed - 1], timer.DayDuration - before, 3);
			}

			// Space's TogglePause stops time and resumes at the speed it stopped.
			timer.TogglePause();
			Assert.Equal(GameSpeed.Paused, timer.GameSpeed);
			var paused = timer.DayDuration;
			game.Run(1);
			Assert.Equal(paused, timer.DayDuration);
			timer.TogglePause();
			Assert.Equal(GameSpeed.VeryFast, timer.GameSpeed);

			// A window on top force-pauses the room's time.
			timer.ForcePaused = true;
			game.Run(1);
			Assert.Equal(paused, timer.DayDuration);
			timer.ForcePaused = false;

			// Three days roll over: the date and the count move on together, each once a day.
			var dateChanges = 0;
			timer.DateChanged += () => dateChanges++;
			var date = timer.Date;
			var days = timer.DaysFromStart;
			game.RunDays(3);
			Assert.Equal(days + 3, timer.DaysFromStart);
			Assert.Equal(3, dateChanges);
			Assert.True(timer.Date == date.AddDays(3));
			Assert.True(timer.DayDuration < Rules.Get.DayDuration);
		}

		[Fact]
		public void DayRollOverRunsThePartsAndALongFrameRollsOneDay()
		{
			using var game = new TestGame();
			var rescheduling = 0;
			var eventsStarted = 0;
			var played = game.StartNewGame(watched =>
			{
				watched.StreamSchedule.StreamNeedsRescheduling += () => rescheduling++;
				watched.GameEvents.GameEventStarted += () => eventsStarted++;
			});
			game.Answer();
			var timer = played.GameTimer;
			played.Buffs.Add("acting_fail", 5);
			played.Streamer.AddCash(100);

			// A stalled frame is cut to one day before the speed scales it.
			game.SetSpeed(GameSpeed.Normal);
			var days = timer.DaysFromStart;
			EngineLoop.RunFrame(100);
			Assert.Equal(days + 1, timer.DaysFromStart);

			// The parts' NextDay ran for each day: buffs count down, the schedule asks for its first
			// stream on its day, the events start theirs.
			game.SetSpeed(GameSpeed.VeryFast);
			game.RunDays(Rules.Get.StartingStreamScheduleDay);
			Assert.Equal(5 - (timer.DaysFromStart - days), played.Buffs.GetDuration("acting_fail"));
			Assert.Equal(1, rescheduling);
			Assert.True(eventsStarted > 0);

			// Crossing into February resets the streamer's revenue of the month.
			Assert.True(played.Streamer.RevenueThisMonth > 0);
			while (timer.Date.Month == 1)
			{
				game.Answer();
				EngineLoop.RunFrame(0.25f);
			}
			Assert.Equal(1, timer.Date.Day);
			Assert.Equal(0, played.Streamer.RevenueThisMonth);
		}
	}
}
