using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.StreamerCreation;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamSchedule;
using TMPro;
using StreamGame.Items;
using Xunit;

namespace StreamGame.Tests
{
	public class NewGameTests
	{
		[Fact]
		public void NewGameCreatesStreamerSpendsPointsAndStartsTime()
		{
			using var game = new TestGame();

			// New Game makes the game and opens StreamerCreationScreen on it, with time stopped.
			var creation = game.OpenCreationScreen();
			var created = game.Game;
			Assert.NotNull(created);
			Assert.Equal(Rules.Get.StartDate, new System.DateTime(created.GameTimer.Date.Year, created.GameTimer.Date.Month, created.GameTimer.Date.Day));
			Assert.True(created.GameTimer.ForcePaused);

			// Appearance step: the gender toggle and the hairstyle buttons.
			var streamer = created.Streamer;
			var changes = new List<string>();
			streamer.GenderChanged += () => changes.Add("gender");
			streamer.HairstyleChanged += () => changes.Add("hairstyle");
			var appearance = creation.GetComponentsInChildren<AppearanceSelector>(true).Single();
			appearance.MaleToggle.isOn = !appearance.MaleToggle.isOn;
			appearance.NextHairstyleButton.onClick.Invoke();
			var hairstyle = streamer.Hairstyle;
			appearance.PreviousHairstyleButton.onClick.Invoke();
			appearance.NextHairstyleButton.onClick.Invoke();
			Assert.Equal(new[] { "gender", "hairstyle", "hairstyle", "hairstyle" }, changes);
			var gender = streamer.Gender;

			// Stats step: entering it resets the streamer to the starting values. Its stat, skill
			// and perk rows are prefab content, so their calls on the helper are made here.
			var helper = streamer.LevelUpHelper;
			helper.IncreaseStatLevel(Stat.Luck);
			creation.NextButton.onClick.Invoke();
			Assert.Equal(Rules.Get.StartingStatPoints, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingSkillPoints, streamer.SkillPoints);
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			var luck = streamer.GetStat(Stat.Luck).Total;
			var voice = streamer.GetStat(Stat.Voice).Total;
			var intelligence = streamer.GetStat(Stat.Intelligence).Total;
			var acting = streamer.GetSkill(Skill.Acting).Total;
			helper.IncreaseStatLevel(Stat.Luck);
			helper.IncreaseStatLevel(Stat.Luck);
			helper.DecreaseStatLevel(Stat.Voice);
			helper.IncreaseSkillLevel(Skill.Acting);
			var perk = Rules.Get.Perks.First(p => p.AvailableFromStart && p.Id == "bookworm");
			helper.AddTemporaryPerk(perk);
			Assert.Equal(Rules.Get.StartingStatPoints - 1, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingSkillPoints - 1, streamer.SkillPoints);
			Assert.Equal(0, streamer.PerkPoints);
			Assert.True(helper.CanApplyLevelUp);

			// Name step: Finish waits for a name typed into the field.
			creation.NextButton.onClick.Invoke();
			Assert.False(creation.NextButton.interactable);
			creation.NextButton.onClick.Invoke();
			Assert.True(created.GameTimer.ForcePaused);
			creation.NameSelector.GetComponentInChildren<TMP_InputField>(true).text = "Ann";
			Assert.True(creation.NextButton.interactable);
			creation.NextButton.onClick.Invoke();
			game.Run(1.5f);

			// The room opens and time runs until the schedule window asks for the first week.
			Assert.IsType<StreamScheduleWindow>(game.TopWindow);
			Assert.Contains(game.OpenWindows, window => window is StreamerRoomScreen);
			Assert.Same(created, game.Game);
			Assert.True(created.GameTimer.DaysFromStart > 0);
			Assert.False(helper.CanApplyLevelUp);
			Assert.Empty(helper.TemporaryPerks);
			Assert.Equal(luck + 2, streamer.GetStat(Stat.Luck).Base);
			Assert.Equal(voice - 1, streamer.GetStat(Stat.Voice).Base);
			Assert.Equal(intelligence + 2, streamer.GetStat(Stat.Intelligence).Total);
			Assert.True(streamer.GetSkill(Skill.Acting).Total >= acting + 1);
			Assert.Equal(new[] { "bookworm" }, created.Perks.AddedPerks.Select(p => p.Id));
			Assert.Equal(Rules.Get.StartingStatPoints - 1, streamer.StatPoints);
			Assert.Equal(gender, streamer.Gender);
			Assert.Equal(hairstyle, streamer.Hairstyle);
			Assert.Equal("Ann", streamer.Name);
			foreach (var slot in new[] { EquipmentSlotType.PC, EquipmentSlotType.Keyboard, EquipmentSlotType.Mouse })
			{
				var item = created.Inventory.GetItemInSlot(slot);
				Assert.Equal(Rules.Get.GetDefaultItem(slot).Id, item.Item.Id);
				Assert.True(item.IsDefault);
			}
		}

		[Fact]
		public void LevelUpHelperKeepsItsLimitsAndRefunds()
		{
			using var game = new TestGame();
			game.Run(7);
			game.Controller.CurrentGame = new Game();
			var streamer = game.Game.Streamer;
			var helper = streamer.LevelUpHelper;
			helper.DiscardLevelUp(true);

			// Stats: the pre-spent starting points are refundable down to the stat's base, no
			// further; with points to spare a stat stops at its maximum.
			var start = Rules.Get.GetStartingStat(streamer.Gender, Stat.Voice);
			for (var i = 0; i < start.PointsSpent + 3; i++)
			{
				helper.DecreaseStatLevel(Stat.Voice);
			}
			Assert.Equal(start.Base, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(Rules.Get.StartingStatPoints + start.PointsSpent, streamer.StatPoints);
			Assert.False(helper.GetStat(Stat.Voice).CanDecrease);

			streamer.StatPoints = 40;
			for (var i = 0; i < 40; i++)
			{
				helper.IncreaseStatLevel(Stat.Luck);
			}
			Assert.Equal(Rules.Get.StatMax, streamer.GetStat(Stat.Luck).Total);
			Assert.True(helper.GetStat(Stat.Luck).IsMaxed);
			Assert.False(helper.GetStat(Stat.Luck).CanIncrease);
			Assert.True(streamer.StatPoints > 0);

			// Without points nothing is bought.
			streamer.StatPoints = 0;
			var intelligence = streamer.GetStat(Stat.Intelligence).Total;
			helper.IncreaseStatLevel(Stat.Intelligence);
			Assert.Equal(intelligence, streamer.GetStat(Stat.Intelligence).Total);
			Assert.False(helper.GetStat(Stat.Intelligence).CanIncrease);

			// Skills: stress resistance's pre-spent points only lift it to its floor and stay.
			var skillPoints = streamer.SkillPoints;
			helper.DecreaseSkillLevel(Skill.StressResist);
			Assert.Equal(skillPoints, streamer.SkillPoints);
			Assert.Equal(Rules.Get.StressResistMin, streamer.GetSkill(Skill.StressResist).Total);
			helper.IncreaseSkillLevel(Skill.Commentary);
			helper.DecreaseSkillLevel(Skill.Commentary);
			Assert.Equal(skillPoints, streamer.SkillPoints);

			// Perks: one per perk point, not twice, and a removed perk gives its point back.
			var perks = Rules.Get.Perks.Where(p => p.AvailableFromStart).Take(2).ToArray();
			helper.AddTemporaryPerk(perks[0]);
			helper.AddTemporaryPerk(perks[0]);
			helper.AddTemporaryPerk(perks[1]);
			Assert.Equal(new[] { perks[0] }, helper.TemporaryPerks);
			helper.RemoveTemporaryPerk(perks[0]);
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			helper.AddTemporaryPerk(perks[1]);

			// Going back to the stats step starts over from the starting values.
			var discarded = 0;
			helper.LevelUpDiscarded += () => discarded++;
			helper.DiscardLevelUp(true);
			Assert.Equal(1, discarded);
			Assert.Empty(helper.TemporaryPerks);
			Assert.Equal(Rules.Get.StartingStatPoints, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			Assert.Equal(start.Base + start.PointsSpent, streamer.GetStat(Stat.Luck).Total);

			// A later level-up (the info tab) refunds what its discard drops.
			game.Controller.StartNewGame();
			streamer.SkillPoints = 3;
			streamer.PerkPoints = 1;
			var commentary = streamer.GetSkill(Skill.Commentary).Total;
			helper.IncreaseSkillLevel(Skill.Commentary);
			helper.IncreaseSkillLevel(Skill.Commentary);
			helper.AddTemporaryPerk(perks[1]);
			helper.DiscardLevelUp(false);
			Assert.Equal(3, streamer.SkillPoints);
			Assert.Equal(1, streamer.PerkPoints);
			Assert.Equal(commentary, streamer.GetSkill(Skill.Commentary).Total);
			Assert.False(helper.CanApplyLevelUp);
		}
	}
}
