using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Items;
using Xunit;

namespace StreamGame.Tests
{
	public class BuffTests
	{
		[Fact]
		public void ScheduledBuffStartsOnItsStartDateAppliesItsModifierAndEndsOnItsEndDate()
		{
			using var game = new TestGame();
			game.Run(7);
			// Every shipped entry names a genre buff and falls within the game's years.
			Assert.NotEmpty(Rules.Get.ScheduledBuffs);
			Assert.All(Rules.Get.ScheduledBuffs, scheduled =>
			{
				Assert.NotNull(Rules.Get.GetBuff(scheduled.Id).Genre);
				Assert.InRange(scheduled.StartDate.Year, 2012, 2014);
			});

			var g = game.StartNewGame();
			// The first week's calendar (02.01 to 08.01) notes the buff on its start day and shows
			// its genre's icon on each of its days.
			var slots = ((StreamScheduleWindow) game.TopWindow).Calendar.ScheduleSlotsContainer.GetComponentsInChildren<ScheduleSlot>();
			Assert.Equal(new[] { false, false, false, false, false, true, false }, slots.Select(slot => slot.BuffText.gameObject.activeSelf));
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1 }, slots.Select(slot => slot.GenreIconsContainer.childCount));
			// hype_survival_2012: Survival online +0.03 from 07.01.2012 for 7 days, so its EndDate
			// is 14.01.2012.
			var buff = Rules.Get.GetBuff("hype_survival_2012");
			Assert.Equal(Genre.Survival, buff.Genre);
			var survival = g.Channel.GetGenreOnlineMultiplier(Genre.Survival);
			var durations = new Dictionary<string, int>();
			int[] secondWeekIcons = null;
			game.Controller.Windows.Opened += window => secondWeekIcons ??= (window as StreamScheduleWindow)?.Calendar.ScheduleSlotsContainer
				.GetComponentsInChildren<ScheduleSlot>().Select(slot => slot.GenreIconsContainer.childCount).ToArray();

			while (g.GameTimer.Date < "15.01.2012")
			{
				game.RunDays(1);
				durations[g.GameTimer.Date.ToSaveString()] = g.Buffs.GetDuration(buff.Id);
				Assert.Equal(g.Buffs.IsActive(buff.Id) ? 0.03f : 0f, survival.Modifier, 4);
			}

			Assert.Equal(-1, durations["06.01.2012"]);
			Assert.Equal(7, durations["07.01.2012"]);
			Assert.Equal(1, durations["13.01.2012"]);
			Assert.Equal(-1, durations["14.01.2012"]);
			// The second week's calendar (09.01 to 15.01) shows the icon until 13.01, its last day.
			Assert.Equal(new[] { 1, 1, 1, 1, 1, 0, 0 }, secondWeekIcons);
		}

		[Fact]
		public void BuffAddRemoveCountdownAndModifiersFollowTheirRules()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();
			var voice = g.Streamer.GetStat(Stat.Voice);
			var commentary = g.Streamer.GetSkill(Skill.Commentary);
			var commentaryTotal = commentary.Total;
			var added = new List<string>();
			var removed = new List<string>();
			g.Buffs.BuffAdded += b => added.Add(b.Buff.Id);
			g.Buffs.BuffRemoved += b => removed.Add(b.Buff.Id);

			// An unknown id only warns; null ids and inactive buffs are refused.
			Assert.False(g.Buffs.Add("no_such_buff", 3));
			Assert.Contains("Buff with id no_such_buff wasn't found!", game.Warnings);
			Assert.False(g.Buffs.Add(null));
			Assert.False(g.Buffs.Remove("voice_gone_debuff"));
			Assert.Equal(-1, g.Buffs.GetDuration("voice_gone_debuff"));

			// Adding an active buff again sets its duration and applies its modifier only once.
			Assert.True(g.Buffs.Add("voice_gone_debuff", 5));
			Assert.True(g.Buffs.Add("voice_gone_debuff", 2));
			Assert.Equal(2, g.Buffs.GetDuration("voice_gone_debuff"));
			Assert.Equal(-3, voice.Modifier);
			// Commentary follows half the voice, so it takes half the debuff, and only once.
			Assert.Equal(-1, commentary.Modifier);
			Assert.Equal(commentaryTotal - 1, commentary.Total);
			Assert.Equal(new[] { "voice_gone_debuff" }, added);
			g.Buffs.Add("discount_black_friday", 0);

			game.RunDays(1);
			Assert.Equal(1, g.Buffs.GetDuration("voice_gone_debuff"));
			game.RunDays(1);
			Assert.False(g.Buffs.IsActive("voice_gone_debuff"));
			Assert.Equal(0, voice.Modifier);
			Assert.Equal(new[] { "voice_gone_debuff" }, removed);
			// Duration 0 never runs out; Remove takes it off at once.
			Assert.Equal(0, g.Buffs.GetDuration("discount_black_friday"));
			Assert.True(g.Buffs.Remove("discount_black_friday"));
			Assert.False(g.Buffs.IsActive("discount_black_friday"));
		}

		[Fact]
		public void WelcomeEventBuffScriptsRunDailyMonthlyAndOnAdd()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();
			game.SetSpeed(GameSpeed.Fast);
			CurrentStepInfo step = null;
			g.GameEvents.GameEventStepStarted += info => step = info;
			game.RunDays(1);
			Assert.Equal("welcome_player", step.GameEvent.Id);
			g.GameEvents.MakeChoice(0);
			Assert.Equal(430, g.Buffs.GetDuration("good_parents"));

			// no_micro_check adds its debuff each day without a microphone and takes it off once one
			// is equipped; money_check counts the days in debt.
			g.Streamer.Cash = -100;
			game.RunDays(3);
			Assert.True(g.Buffs.IsActive("no_micro_debuff"));
			Assert.Equal(3, g.Globals.Get<int>("money_check"));
			Assert.Equal(427, g.Buffs.GetDuration("good_parents"));
			g.Inventory.EquipItem(Rules.Get.Items.First(item => item.Slot == EquipmentSlotType.Microphone).Id, true);
			game.RunDays(1);
			Assert.False(g.Buffs.IsActive("no_micro_debuff"));

			// On the 1st of the month the parents pay 1050 and the rent takes 1000.
			g.Streamer.Cash = 0;
			while (g.GameTimer.Date < "01.02.2012")
			{
				game.RunDays(1);
			}
			Assert.Equal(50, g.Streamer.Cash);

			// trollgasm moves a twentieth of every other follower group to the trolls when added.
			g.Channel.SetFollowersByPsychotype(Psychotype.Gamer, 1000);
			var trolls = g.Channel.GetFollowersByPsychotype(Psychotype.Troll);
			var total = g.Channel.FollowersCount;
			g.Buffs.Add("trollgasm", 3);
			Assert.Equal(950, g.Channel.GetFollowersByPsychotype(Psychotype.Gamer), 3);
			Assert.True(g.Channel.GetFollowersByPsychotype(Psychotype.Troll) >= trolls + 50 - 0.01f);
			Assert.Equal(total, g.Channel.FollowersCount, 2);
		}
	}
}
