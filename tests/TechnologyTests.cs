using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.Technologies;
using StreamGame.Technologies;
using UnityEngine;
using UnityEngine.UI;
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

			// Collected with the room's button, which hides: intelligence 6 gives 3 and technology 13
			// gives 1.3, truncated to 4 points.
			RunUntilOffered(game);
			var button = game.OpenWindows.OfType<StreamerRoomScreen>().Single().GetComponentInChildren<AddTechnologyPointsButton>();
			button.GetComponent<Button>().onClick.Invoke();
			Assert.False(button.gameObject.activeSelf);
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

			// Three starting points pay stream_base's first level (3); its second (50) and social's
			// first (10) are out of reach.
			technologies.IncreaseTechnologyLevel(streamBase);
			technologies.IncreaseTechnologyLevel(streamBase);
			technologies.IncreaseTechnologyLevel(social);
			Assert.Equal(0, streamer.TechnologyPoints);
			Assert.Equal(0, social.Level);
			Assert.Equal(1, streamBase.Level);
			Assert.Equal(0, technologies.GetLevel("stream_base"));
			Assert.True(technologies.CanApplyLevelUp);

			// Taking back a staged level refunds that level's cost.
			streamer.TechnologyPoints += 50;
			technologies.IncreaseTechnologyLevel(streamBase);
			Assert.Equal(2, streamBase.Level);
			Assert.Equal(0, streamer.TechnologyPoints);
			technologies.DecreaseTechnologyLevel(streamBase, false);
			technologies.ApplyLevelUp();
			Assert.Equal(50, streamer.TechnologyPoints);
			Assert.Equal(1, technologies.GetLevel("stream_base"));
			Assert.Equal(3, technologies.TechnologyPointsSpent);
			Assert.False(technologies.CanApplyLevelUp);
			// An applied level is not taken back.
			technologies.DecreaseTechnologyLevel(streamBase, true);
			Assert.Equal(1, streamBase.Level);

			// Social has three levels (10 + 60 + 160); a fourth is refused, and a discard refunds
			// all three.
			streamer.TechnologyPoints += 200;
			for (var i = 0; i < 4; i++)
			{
				technologies.IncreaseTechnologyLevel(social);
			}
			Assert.True(social.IsMaxed);
			Assert.False(social.CanIncreaseLevel);
			Assert.Equal(250 - 230, streamer.TechnologyPoints);
			Assert.Equal(CheckChoiceResult.Disable, couldNotStart.CheckChoice("step_1", 2));
			technologies.DiscardLevelUp();
			Assert.Equal(250, streamer.TechnologyPoints);
			Assert.Equal(0, social.Level);

			// Scripts see a level once it is applied.
			technologies.IncreaseTechnologyLevel(social);
			technologies.ApplyLevelUp();
			Assert.Equal(CheckChoiceResult.Ok, couldNotStart.CheckChoice("step_1", 2));
			Assert.Equal(3 + 10, technologies.TechnologyPointsSpent);
		}

		[Fact]
		public void PointsTheGameGivesResearchTheWholeTreeAndUnlockTheTechSpentAchievementOnce()
		{
			var unlocked = new List<string>();
			Action<string, string> onLogged = (level, message) =>
			{
				if (message == "Achievement unlocked: ACHIEVEMENT_TECH_SPENT")
				{
					unlocked.Add(message);
				}
			};
			Debug.MessageLogged += onLogged;
			try
			{
				using var game = new TestGame();
				var started = StartGame(game);
				var technologies = started.Technologies;
				var streamer = started.Streamer;

				// The starting points buy stream_base's first level, tutorial_3's 10 the first level
				// of stream_description that tutorial_4 waits for.
				Research(game);
				Assert.Equal(1, technologies.GetLevel("stream_base"));
				streamer.TechnologyPoints += 10;
				Research(game);
				Assert.Equal(1, technologies.GetLevel("stream_description"));

				// The one-off grants of anonym2, bots_advertisement, perk18 and
				// big_donation_chargeback_2 are not enough on their own.
				foreach (var points in new[] { 200, 200, 200, 300 })
				{
					streamer.TechnologyPoints += points;
					Research(game);
				}
				game.RunDays(1);
				Assert.True(technologies.TechnologyPointsSpent < 1000);
				Assert.Empty(unlocked);

				// The collected growth (intelligence / 2 + technology / 10) makes up the rest.
				while (Rules.Get.Technologies.Any(t => !technologies.GetTechnology(t.Id).IsMaxed))
				{
					var before = streamer.TechnologyPoints;
					streamer.AddTechnologyPoints();
					Assert.True(streamer.TechnologyPoints > before);
					Research(game);
				}
				Assert.Equal(Rules.Get.Technologies.Sum(t => t.CostPerLevel.Sum()), technologies.TechnologyPointsSpent);
				Assert.True(technologies.TechnologyPointsSpent > 1000);
				game.RunDays(2);
				Assert.Single(unlocked);
			}
			finally
			{
				Debug.MessageLogged -= onLogged;
			}
		}

		/// <summary>
		/// Through the technologies window, opened by the room's button: a click on every item
		/// that can go up, while any can, then the apply button, then the close button.
		/// </summary>
		private static void Research(TestGame game)
		{
			game.RoomPanel.TechnologiesButton.onClick.Invoke();
			var window = (TechnologiesWindow) game.TopWindow;
			var items = window.GetComponentsInChildren<TechnologyItem>();
			Assert.Equal(Rules.Get.Technologies.Count(), items.Length);
			while (items.Any(item => item.TechnologyInstance.CanIncreaseLevel))
			{
				foreach (var item in items.Where(item => item.TechnologyInstance.CanIncreaseLevel))
				{
					TestGame.PointerDown(item);
				}
			}
			if (window.ApplyLevelUpButton.interactable)
			{
				window.ApplyLevelUpButton.onClick.Invoke();
			}
			window.CloseButton.onClick.Invoke();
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
