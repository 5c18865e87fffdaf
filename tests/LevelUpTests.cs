using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.StreamerInfo;
using StreamGame.Items;
using UnityEngine.UI;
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

			// Staged in the info window the room's button opens: a perk in its selector and OK, the
			// rows' buttons, then Apply.
			var tab = OpenInfoTab(game);
			PerkToggle(tab, "trait_3_10tech").isOn = true;
			tab.GetComponentInChildren<PerkSelector>().OkButton.onClick.Invoke();
			TestGame.Row(tab, "stat_Luck").IncreaseButton.onClick.Invoke();
			TestGame.Row(tab, "stat_Luck").IncreaseButton.onClick.Invoke();
			TestGame.Row(tab, "skill_Technology").IncreaseButton.onClick.Invoke();
			Assert.True(tab.ApplyLevelUpButton.interactable);
			Assert.Equal(8, streamer.GetStat(Stat.Luck).Total);
			Assert.Equal(6, streamer.GetStat(Stat.Luck).Base);
			tab.ApplyLevelUpButton.onClick.Invoke();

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

			// In the info window, nothing staged: no decrease to refund, no apply.
			var tab = OpenInfoTab(game);
			Assert.False(TestGame.Row(tab, "stat_Voice").DecreaseButton.gameObject.activeSelf);
			Assert.False(tab.ApplyLevelUpButton.interactable);

			// A perk taken back returns its point and its modifier.
			PerkToggle(tab, "chorus").isOn = true;
			Assert.Equal(8, streamer.GetStat(Stat.Voice).Total);
			PerkToggle(tab, "chorus").isOn = false;
			Assert.Equal(6, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(1, streamer.PerkPoints);

			// One perk point buys one perk; six stat points buy six steps.
			PerkToggle(tab, "handsome").isOn = true;
			Assert.False(PerkToggle(tab, "chorus").interactable);
			tab.GetComponentInChildren<PerkSelector>().OkButton.onClick.Invoke();
			for (var i = 0; i < 6; i++)
			{
				TestGame.Row(tab, "stat_Reflexes").IncreaseButton.onClick.Invoke();
			}
			Assert.Equal(new[] { "handsome" }, helper.TemporaryPerks.Select(perk => perk.Id));
			Assert.Equal(6, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(8, streamer.GetStat(Stat.Appearance).Total);
			Assert.Equal(12, streamer.GetStat(Stat.Reflexes).Total);
			Assert.Equal(0, streamer.StatPoints);
			Assert.False(TestGame.Row(tab, "stat_Reflexes").IncreaseButton.gameObject.activeSelf);
			Assert.False(TestGame.Row(tab, "stat_Luck").IncreaseButton.gameObject.activeSelf);

			// Closing the window discards the staged level-up.
			((StreamerInfoWindow) game.TopWindow).CloseButton.onClick.Invoke();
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
			var tab = OpenInfoTab(game);
			PerkToggle(tab, "rich").isOn = true;
			tab.GetComponentInChildren<PerkSelector>().OkButton.onClick.Invoke();
			Assert.Equal(0f, started.Streamer.Cash);
			tab.ApplyLevelUpButton.onClick.Invoke();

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

		/// <summary>Opens the streamer info window with the room's button, on its info tab.</summary>
		private static StreamerInfoTab OpenInfoTab(TestGame game)
		{
			game.RoomPanel.StreamerInfoButton.onClick.Invoke();
			return game.TopWindow.GetComponentInChildren<StreamerInfoTab>();
		}

		/// <summary>The toggle of the perk's row in the info tab's perk selector.</summary>
		private static Toggle PerkToggle(StreamerInfoTab tab, string perkId)
		{
			return tab.GetComponentInChildren<PerkSelector>().PerksContainer.GetComponentsInChildren<PerkRow>()
				.Single(row => row.PerkNameText.TextId == "perk_" + perkId).SelectPerkToggle;
		}
	}
}
