/*
 * Checks achievements through the log and PlayerPrefs. The first test collects each id logged
 * after "Achievement unlocked: " and plays a new game day by day while setting the streamer's
 * cash. It then starts a second TestGame on the same data path to see that the earlier unlock is
 * kept and not logged again. The second test ends a game with a reason and checks which ending
 * flag is set. It then finishes the game and checks that updating achievements unlocks nothing
 * more.
 */
using System;
using System.Collections.Generic;
using StreamGame.Achievements;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class AchievementTests
	{
		[Fact]
		public void AchievementWhoseConditionHoldsUnlocksOnceAtDayEndAndStaysUnlockedInTheNextRun()
		{
			var unlocked = new List<string>();
			// The handler cuts off the prefix, so the list holds bare ids such as
			// ACHIEVEMENT_CASH_10000 in the order they were unlocked.
			Action<string, string> onLogged = (level, message) =>
			{
				if (message.StartsWith("Achievement unlocked: "))
				{
					unlocked.Add(message.Substring("Achievement unlocked: ".Length));
				}
			};
			Debug.MessageLogged += onLogged;
			// The finally block takes the handler off the static event, so later tests do not keep
			// feeding this list.
			try
			{
				string dataPath;
				using (var game = new TestGame())
				{
					dataPath = game.DataPath;
					game.Run(7);
					var g = game.StartNewGame();
					game.SetSpeed(GameSpeed.Fast);
					game.RunDays(1);
					Assert.Empty(unlocked);

					g.Streamer.Cash = 12000;
					// Setting the cash alone unlocks nothing; the check happens while the next day
					// is run.
					Assert.Equal(0, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_CASH_10000"));
					game.RunDays(1);
					// Spending the money does not lock it again, and later days do not unlock it twice.
					g.Streamer.Cash = 0;
					game.RunDays(2);

					Assert.Equal(new[] { "ACHIEVEMENT_CASH_10000" }, unlocked);
					Assert.Equal(1, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_CASH_10000"));
					Assert.Equal(0, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_CASH_50000"));
					Assert.DoesNotContain(game.Warnings, warning => !warning.StartsWith("Missing string"));
				}

				using (var next = new TestGame(dataPath))
				{
					next.Run(7);
					var g = next.StartNewGame();
					next.SetSpeed(GameSpeed.Fast);
					g.Streamer.Cash = 60000;
					next.RunDays(1);

					// The first id appears only once: the second run finds it already set and logs
					// just the 50000 one.
					Assert.Equal(new[] { "ACHIEVEMENT_CASH_10000", "ACHIEVEMENT_CASH_50000" }, unlocked);
					Assert.Equal(1, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_CASH_10000"));
				}
			}
			finally
			{
				Debug.MessageLogged -= onLogged;
			}
		}

		[Fact]
		public void GameOverUnlocksTheEndingAchievementOfItsReasonAndNoGameUnlocksNothing()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();

			g.GameOver("ban", GameOverReasonType.Negative);

			Assert.Equal(1, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_ENDING_BAN"));
			Assert.Equal(0, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_ENDING_TIME"));
			Assert.Equal(0, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_ENDING_BANKRUPT"));

			game.Controller.FinishGame();
			g.Streamer.Cash = 60000;
			AchievementsManager.Get.UpdateAchievements();
			Assert.Equal(0, PlayerPrefs.GetInt("achievement_ACHIEVEMENT_CASH_50000"));
			Assert.DoesNotContain(game.Warnings, warning => !warning.StartsWith("Missing string"));
		}
	}
}
