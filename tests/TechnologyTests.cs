using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using Xunit;

namespace StreamGame.Tests
{
	public class TechnologyTests
	{
		[Fact]
		public void TechnologyPointsComeOnCooldownExpireAndAreCollected()
		{
			using var game = new TestGame();
			var started = StartGame(game);
			var technologies = started.Technologies;
			var offers = 0;
			technologies.CanAddTechnologyPointsChanged += () => offers += technologies.CanAddTechnologyPoints ? 1 : 0;

			// Without the growth mechanic nothing is offered, even past the longest cooldown.
			game.RunDays(12);
			Assert.Equal(0, offers);
			technologies.AddTechnologyPoints();
			Assert.Equal(3, started.Streamer.TechnologyPoints);

			// An offer comes within 5 to 10 days and is gone 3 days later.
			started.Streamer.SetMechanic(EnabledMechanic.TechnologyPointsGrowth, true);
			var days = RunUntilOffered(game);
			Assert.InRange(days, 5, 10);
			game.RunDays(3);
			Assert.False(technologies.CanAddTechnologyPoints);

			// Collected: intelligence 6 gives 3 and technology 13 gives 1.3, truncated to 4 points.
			RunUntilOffered(game);
			technologies.AddTechnologyPoints();
			technologies.AddTechnologyPoints();
			Assert.False(technologies.CanAddTechnologyPoints);
			Assert.Equal(3 + 4, started.Streamer.TechnologyPoints);
			Assert.Equal(2, offers);
		}

		[Fact]
		public void ResearchIsStagedPaidAppliedOrDiscardedWithinPointsAndMaxima()
		{
			using var game = new TestGame();
			var started = StartGame(game);
			var technologies = started.Technologies;
			var streamer = started.Streamer;
			var streamBase = technologies.GetTechnology("stream_base");
			var social = technologies.GetTechnology("social");
			var couldNotStart = Rules.Get.GetGameEvent("could_not_start").Script;

			// Three starting points pay levels 1 and 2 (1 + 2); nothing is left for social.
			technologies.IncreaseTechnologyLevel(streamBase);
			technologies.IncreaseTechnologyLevel(streamBase);
			technologies.IncreaseTechnologyLevel(social);
			Assert.Equal(0, streamer.TechnologyPoints);
			Assert.Equal(0, social.Level);
			Assert.Equal(2, streamBase.Level);
			Assert.Equal(0, technologies.GetLevel("stream_base"));
			Assert.True(technologies.CanApplyLevelUp);

			technologies.DecreaseTechnologyLevel(streamBase, false);
			technologies.ApplyLevelUp();
			Assert.Equal(2, streamer.TechnologyPoints);
			Assert.Equal(1, technologies.GetLevel("stream_base"));
			Assert.Equal(1, technologies.TechnologyPointsSpent);
			Assert.False(technologies.CanApplyLevelUp);
			// An applied level is not taken back.
			technologies.DecreaseTechnologyLevel(streamBase, true);
			Assert.Equal(1, streamBase.Level);

			// Social has three levels; a fourth is refused, and a discard refunds all three.
			streamer.TechnologyPoints += 20;
			for (var i = 0; i < 4; i++)
			{
				technologies.IncreaseTechnologyLevel(social);
			}
			Assert.True(social.IsMaxed);
			Assert.False(social.CanIncreaseLevel);
			Assert.Equal(22 - 6, streamer.TechnologyPoints);
			Assert.Equal(CheckChoiceResult.Disable, couldNotStart.CheckChoice("step_1", 2));
			technologies.DiscardLevelUp();
			Assert.Equal(22, streamer.TechnologyPoints);
			Assert.Equal(0, social.Level);

			// Scripts see a level once it is applied.
			technologies.IncreaseTechnologyLevel(social);
			technologies.ApplyLevelUp();
			Assert.Equal(CheckChoiceResult.Ok, couldNotStart.CheckChoice("step_1", 2));
			Assert.Equal(2, technologies.TechnologyPointsSpent);
		}

		private static int RunUntilOffered(TestGame game)
		{
			var days = 0;
			while (!game.Game.Technologies.CanAddTechnologyPoints && days < 20)
			{
				game.RunDays(1);
				days++;
			}
			return days;
		}

		private static Game StartGame(TestGame game)
		{
			game.Run(7);
			return game.StartNewGame();
		}
	}
}
