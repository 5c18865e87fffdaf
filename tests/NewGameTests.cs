/*
 * Drives the creation of a new game through the creation screen's own controls: the appearance
 * step, the stats step and the name step, then checks what the started game holds. Points spent on
 * the stats step are staged in the streamer's LevelUpHelper and applied only when Finish is
 * pressed. So the first test compares values taken before and after finishing, and the second
 * tests the helper's limits and refunds while still staged. TestGame.Row finds a stat or skill row
 * by its text id; a hidden increase or decrease button is how these tests see that a step is
 * refused.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.StreamerCreation;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.Util;
using TMPro;
using StreamGame.Items;
using UnityEngine.EventSystems;
using UnityEngine.UI;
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
			// The timer's date is rebuilt as a DateTime from its parts so only the calendar day is
			// compared with the rules' start date.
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
			// Read after the first Next; Previous and then Next come back to it, and the finished
			// streamer must keep it.
			var hairstyle = streamer.Hairstyle;
			appearance.PreviousHairstyleButton.onClick.Invoke();
			appearance.NextHairstyleButton.onClick.Invoke();
			// The toggle flip raises one gender change, and Next, Previous, Next raise one
			// hairstyle change each.
			Assert.Equal(new[] { "gender", "hairstyle", "hairstyle", "hairstyle" }, changes);
			var gender = streamer.Gender;

			// A colour picked in each picker, which the figure follows.
			var figure = creation.StreamerAppearanceContainer.GetComponentInChildren<StreamerAppearance>();
			foreach (var picker in appearance.GetComponentsInChildren<AppearanceColorPicker>())
			{
				// The last toggle picks the last index of that picker's colour list; with five
				// colours the streamer stores 4, and the figure shown must report the same index.
				picker.ColorToggleContainer.GetComponentsInChildren<Toggle>().Last().isOn = true;
				Assert.Equal(Rules.Get.GetColors(picker.ColorType).Count - 1, streamer.GetColor(picker.ColorType));
				Assert.Equal(streamer.GetColor(picker.ColorType), figure.GetColor(picker.ColorType));
			}
			Assert.Equal(gender, figure.Gender);

			// Stats step: it starts from the starting values; its rows' buttons and a starting
			// perk's toggle spend the points.
			var helper = streamer.LevelUpHelper;
			// Entering the stats step starts the points from the rules' starting values.
			creation.NextButton.onClick.Invoke();
			Assert.Equal(Rules.Get.StartingStatPoints, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingSkillPoints, streamer.SkillPoints);
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			var luck = streamer.GetStat(Stat.Luck).Total;
			var voice = streamer.GetStat(Stat.Voice).Total;
			var intelligence = streamer.GetStat(Stat.Intelligence).Total;
			var acting = streamer.GetSkill(Skill.Acting).Total;
			// Two luck steps spent and one voice step refunded leave stat points one below the
			// start; one acting step and the bookworm perk use one skill point and the only perk
			// point, which makes the staged level-up applicable.
			TestGame.Row(creation, "stat_Luck").IncreaseButton.onClick.Invoke();
			TestGame.Row(creation, "stat_Luck").IncreaseButton.onClick.Invoke();
			TestGame.Row(creation, "stat_Voice").DecreaseButton.onClick.Invoke();
			TestGame.Row(creation, "skill_Acting").IncreaseButton.onClick.Invoke();
			var perkRow = creation.GetComponentsInChildren<StreamerCreationPerkRow>().Single(row => row.PerkNameText.TextId == "perk_bookworm");
			perkRow.SelectPerkToggle.isOn = true;
			// Hovering the row through its HintSource puts the perk's description id into the
			// screen's hint text.
			perkRow.GetComponent<HintSource>().OnPointerEnter(new PointerEventData(EventSystem.current));
			Assert.Equal("perk_text_bookworm", creation.HintText.TextId);
			Assert.Equal(Rules.Get.StartingStatPoints - 1, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingSkillPoints - 1, streamer.SkillPoints);
			Assert.Equal(0, streamer.PerkPoints);
			Assert.True(helper.CanApplyLevelUp);

			// Name step: Finish waits for a name typed into the field.
			creation.NextButton.onClick.Invoke();
			// With the name field empty the button is not interactable, and invoking its click
			// anyway must not start time.
			Assert.False(creation.NextButton.interactable);
			creation.NextButton.onClick.Invoke();
			Assert.True(created.GameTimer.ForcePaused);
			creation.NameSelector.GetComponentInChildren<TMP_InputField>(true).text = "Ann";
			Assert.True(creation.NextButton.interactable);
			creation.NextButton.onClick.Invoke();
			// Running 1.5 seconds of frames after Finish lets the room open and days pass before
			// the schedule window pauses time.
			game.Run(1.5f);

			// The room opens and time runs until the schedule window asks for the first week.
			Assert.IsType<StreamScheduleWindow>(game.TopWindow);
			Assert.Contains(game.OpenWindows, window => window is StreamerRoomScreen);
			Assert.Same(created, game.Game);
			Assert.True(created.GameTimer.DaysFromStart > 0);
			Assert.False(helper.CanApplyLevelUp);
			Assert.Empty(helper.TemporaryPerks);
			// Luck and voice are compared on Base, where applied points go; intelligence was not
			// stepped, so its two extra points are read on Total, and acting is only required to
			// have risen by at least one.
			Assert.Equal(luck + 2, streamer.GetStat(Stat.Luck).Base);
			Assert.Equal(voice - 1, streamer.GetStat(Stat.Voice).Base);
			Assert.Equal(intelligence + 2, streamer.GetStat(Stat.Intelligence).Total);
			Assert.True(streamer.GetSkill(Skill.Acting).Total >= acting + 1);
			Assert.Equal(new[] { "bookworm" }, created.Perks.AddedPerks.Select(p => p.Id));
			Assert.Equal(Rules.Get.StartingStatPoints - 1, streamer.StatPoints);
			Assert.Equal(gender, streamer.Gender);
			Assert.Equal(hairstyle, streamer.Hairstyle);
			Assert.Equal("Ann", streamer.Name);
			// Each of these slots starts with the rules' default item, flagged as default.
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
			var creation = game.OpenCreationScreen();
			creation.NextButton.onClick.Invoke();
			var streamer = game.Game.Streamer;
			var helper = streamer.LevelUpHelper;

			// Stats: the pre-spent starting points are refundable down to the stat's base, no
			// further; with points to spare a stat stops at its maximum.
			var start = Rules.Get.GetStartingStat(streamer.Gender, Stat.Voice);
			var voice = TestGame.Row(creation, "stat_Voice");
			for (var i = 0; i < start.PointsSpent; i++)
			{
				voice.DecreaseButton.onClick.Invoke();
			}
			Assert.Equal(start.Base, streamer.GetStat(Stat.Voice).Total);
			Assert.Equal(Rules.Get.StartingStatPoints + start.PointsSpent, streamer.StatPoints);
			Assert.False(voice.DecreaseButton.gameObject.activeSelf);

			// Forty points are more than Luck can take, so the loop ends when the increase button
			// hides at StatMax, with points left over.
			streamer.StatPoints = 40;
			var luck = TestGame.Row(creation, "stat_Luck");
			while (luck.IncreaseButton.gameObject.activeSelf)
			{
				luck.IncreaseButton.onClick.Invoke();
			}
			Assert.Equal(Rules.Get.StatMax, streamer.GetStat(Stat.Luck).Total);
			Assert.True(helper.GetStat(Stat.Luck).IsMaxed);
			Assert.True(streamer.StatPoints > 0);

			// Without points nothing is bought.
			streamer.StatPoints = 0;
			Assert.False(TestGame.Row(creation, "stat_Intelligence").IncreaseButton.gameObject.activeSelf);

			// Skills: stress resistance's pre-spent points only lift it to its floor and stay.
			var skillPoints = streamer.SkillPoints;
			// Stress resistance's pre-spent points cannot be refunded, and it sits at its floor.
			Assert.False(TestGame.Row(creation, "skill_StressResist").DecreaseButton.gameObject.activeSelf);
			Assert.Equal(Rules.Get.StressResistMin, streamer.GetSkill(Skill.StressResist).Total);
			// An increase followed by a decrease must leave the skill points as they were.
			TestGame.Row(creation, "skill_Commentary").IncreaseButton.onClick.Invoke();
			TestGame.Row(creation, "skill_Commentary").DecreaseButton.onClick.Invoke();
			Assert.Equal(skillPoints, streamer.SkillPoints);

			// Perks: one perk point, one perk; switching to another gives the first one's back.
			var perks = Rules.Get.Perks.Where(p => p.AvailableFromStart).Take(2).ToArray();
			var toggles = perks.Select(perk => creation.GetComponentsInChildren<StreamerCreationPerkRow>()
				.Single(row => row.PerkNameText.TextId == perk.Name).SelectPerkToggle).ToArray();
			toggles[0].isOn = true;
			toggles[1].isOn = true;
			Assert.False(toggles[0].isOn);
			Assert.Equal(new[] { perks[1] }, helper.TemporaryPerks);
			Assert.Equal(Rules.Get.StartingPerkPoints - 1, streamer.PerkPoints);
			toggles[1].isOn = false;
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			toggles[1].isOn = true;

			// Going back to the appearance step and on to the stats step starts over from the
			// starting values.
			var discarded = 0;
			// Going back to the appearance step and forward again must fire LevelUpDiscarded once
			// and clear the staged perk and its toggle.
			helper.LevelUpDiscarded += () => discarded++;
			creation.PreviousButton.onClick.Invoke();
			creation.NextButton.onClick.Invoke();
			Assert.Equal(1, discarded);
			Assert.Empty(helper.TemporaryPerks);
			Assert.False(toggles[1].isOn);
			Assert.Equal(Rules.Get.StartingStatPoints, streamer.StatPoints);
			Assert.Equal(Rules.Get.StartingPerkPoints, streamer.PerkPoints);
			Assert.Equal(start.Base + start.PointsSpent, streamer.GetStat(Stat.Luck).Total);
		}
	}
}
