using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Items;
using Xunit;

namespace StreamGame.Tests
{
	public class LevelUpTests
	{
		[Fact]
		public void ExperienceGivesLevelsAndPointsThatTheInfoTabStagesAndApplies()
		{
			using var game = new TestGame();
			var streamer = StartGame(game).Streamer;
			var helper = streamer.LevelUpHelper;

			// 60 + 90 experience pass levels 1 and 2; level 3 brings the second perk point.
			streamer.AddExperience(160);
			Assert.Equal(3, streamer.Level);
			Assert.Equal(10, streamer.Experience);
			Assert.Equal(20 + 2 * 10, streamer.SkillPoints);
			Assert.Equal(2, streamer.PerkPoints);
			Assert.Contains(game.Game.Perks.AvailablePerks, perk => perk.Id == "trait_3_10tech");
			Assert.DoesNotContain(game.Game.Perks.AvailablePerks, perk => perk.Id == "bookworm");

			helper.IncreaseStatLevel(Stat.Luck);
			helper.IncreaseStatLevel(Stat.Luck);
			helper.IncreaseSkillLevel(Skill.Technology);
			helper.AddTemporaryPerk(Rules.Get.GetPerk("trait_3_10tech"));
			Assert.True(helper.CanApplyLevelUp);
			Assert.Equal(8, streamer.GetStat(Stat.Luck).Total);
			Assert.Equal(6, streamer.GetStat(Stat.Luck).Base);
			helper.ApplyLevelUp(false);

			Assert.False(helper.CanApplyLevelUp);
			Assert.Empty(helper.TemporaryPerks);
			Assert.Equal(8, streamer.GetStat(Stat.Luck).Base);
			Assert.Equal(10 + 1 + 10, streamer.GetSkill(Skill.Technology).Base);
			Assert.Equal(4, streamer.StatPoints);
			Assert.Equal(39, streamer.SkillPoints);
			Assert.Equal(1, streamer.PerkPoints);
			Assert.True(game.Game.Perks.Has("trait_3_10tech"));
			Assert.DoesNotContain(game.Game.Perks.AvailablePerks, perk => perk.Id == "trait_3_10tech");
		}

		[Fact]
		public void LevelUpRefusesWhatPointsDoNotCoverAndDiscardRefundsEverything()
		{
			using var game = new TestGame();
			var streamer = StartGame(game).Streamer;
			var helper = streamer.LevelUpHelper;
			Assert.Equal(6, streamer.StatPoints);
			Assert.Equal(1, streamer.PerkPoints);

			// Nothing staged: a decrease refunds nothing, an apply changes nothing.
			helper.DecreaseStatLevel(Stat.Voice);
			helper.ApplyLevelUp(false);
			Assert.Equal(6, streamer.StatPoints);
			Assert.Equal(6, streamer.GetStat(Stat.Voice).Base);

			// A perk taken back returns its point and its modifier.
			helper.AddTemporaryPerk(Rules.Get.GetPerk("chorus"));
			Assert.Equal(8, streamer.GetStat(Stat.Voice).Total);
			helper.RemoveTemporaryPerk(Rules.Get.GetPerk("chorus"));
			Assert.Equal(6, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(1, streamer.PerkPoints);

			// One perk point buys one perk; six stat points buy six steps.
			helper.AddTemporaryPerk(Rules.Get.GetPerk("handsome"));
			helper.AddTemporaryPerk(Rules.Get.GetPerk("chorus"));
			for (var i = 0; i < 7; i++)
			{
				helper.IncreaseStatLevel(Stat.Reflexes);
			}
			Assert.Equal(new[] { "handsome" }, helper.TemporaryPerks.Select(perk => perk.Id));
			Assert.Equal(6, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(8, streamer.GetStat(Stat.Appearance).Total);
			Assert.Equal(12, streamer.GetStat(Stat.Reflexes).Total);
			Assert.Equal(0, streamer.StatPoints);
			Assert.False(helper.GetStat(Stat.Luck).CanIncrease);

			// Leaving the info tab discards the staged level-up.
			helper.DiscardLevelUp(false);
			Assert.False(helper.CanApplyLevelUp);
			Assert.Empty(helper.TemporaryPerks);
			Assert.Equal(6, streamer.StatPoints);
			Assert.Equal(1, streamer.PerkPoints);
			Assert.Equal(6, streamer.GetStat(Stat.Reflexes).Total);
			Assert.Equal(6, streamer.GetStat(Stat.Appearance).Total);
			Assert.False(game.Game.Perks.Has("handsome"));
		}

		[Fact]
		public void AppliedPerkRunsItsScript()
		{
			using var game = new TestGame();
			var started = StartGame(game);
			var helper = started.Streamer.LevelUpHelper;

			helper.AddTemporaryPerk(Rules.Get.GetPerk("rich"));
			Assert.Equal(0f, started.Streamer.Cash);
			helper.ApplyLevelUp(false);

			Assert.Equal(250f, started.Streamer.Cash);
			Assert.Equal("pc_2", started.Inventory.GetItemInSlot(EquipmentSlotType.PC).Item.Id);
			Assert.Equal("webcam_2", started.Inventory.GetItemInSlot(EquipmentSlotType.Webcam).Item.Id);
			Assert.Equal(0, started.Inventory.InventoryCount);
			Assert.Equal(0, started.Streamer.PerkPoints);
			Assert.DoesNotContain(started.Perks.AvailablePerks, perk => perk.Id == "rich");
		}

		/// <summary>
		/// Waits for the main menu, then starts a new game as the creation screen's last step does.
		/// </summary>
		private static Game StartGame(TestGame game)
		{
			game.Run(7);
			return game.StartNewGame();
		}
	}
}
