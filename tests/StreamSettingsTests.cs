using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.Genres;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Items;
using UnityEngine.EventSystems;
using Xunit;

namespace StreamGame.Tests
{
	public class StreamSettingsTests
	{
		[Fact]
		public void SettingsWindowsChangeTheSettingsAndTheDaysTurnGivesTheYearsOptimalBuffs()
		{
			using var game = new TestGame();
			game.Run(7);
			var settings = game.StartNewGame().StreamSettings;
			var raised = new List<string>();
			settings.BitrateChanged += () => raised.Add("bitrate");
			settings.ResolutionChanged += () => raised.Add("resolution");
			settings.VisualSettingValuesChanged += () => raised.Add("visual");
			settings.AttentionSettingsValuesChanged += () => raised.Add("attention");

			// The schedule window's first page: its toggles, where one click goes back to the first
			// option of a set, and its sliders.
			var page = ((StreamScheduleWindow) game.TopWindow).StreamSettings.GetComponent<ScheduleStreamSettings>();
			foreach (var (first, other) in new[] { (page.StandardReactionToggle, page.EmotionalReactionToggle),
				(page.NeutralViewersCommunicationToggle, page.SeriousViewersCommunicationToggle), (page.DisabledAddsToggle, page.RareAddsToggle) })
			{
				TestGame.Click(other);
				TestGame.Click(first);
				Assert.True(first.isOn && !other.isOn);
				TestGame.Click(other);
			}
			page.GameAttentionSlider.value = 0f;
			Assert.Equal(new[] { 0f, 50f, 50f }, AttentionValues(settings));
			game.Answer();
			// The genres window's sliders and toggles: a chat of 15 beside the game's 100.
			game.RoomPanel.GenresButton.onClick.Invoke();
			var window = (GenresWindow) game.TopWindow;
			window.ChatVisualSlider.value = 15f;
			Assert.Equal(87f, settings.GetVisualSettingValue(VisualSettingsType.Game));
			Assert.Equal(13f, settings.GetVisualSettingValue(VisualSettingsType.Chat));
			window.BitrateSlider.value = 1200.7f;
			window.ResolutionTogglesContainer.GetComponentsInChildren<ResolutionToggle>()[1].Toggle.isOn = true;
			window.CloseButton.onClick.Invoke();
			Assert.Equal(new[] { "attention", "visual", "bitrate", "resolution" }, raised);

			// A slider pushed past what the PC can send snaps back to its limit.
			settings.Bitrate = 5000;
			Assert.Equal(2000, settings.Bitrate);
			Assert.Equal("bitrate", raised.Last());
			settings.Bitrate = 1200;

			game.RunDays(1);
			var buffs = game.Game.Buffs;
			Assert.True(buffs.IsActive("optimal_settings_2012"));
			Assert.True(buffs.IsActive(Rules.Get.OptimalVisualSettingsBuff));
			Assert.False(buffs.IsActive(Rules.Get.BadVisualSettingsDebuff));
			Assert.False(buffs.IsActive("bad_bitrate_2012"));
			Assert.False(buffs.IsActive("bad_resolution_2012"));
			Assert.Equal(ReactionSettings.Emotional, settings.ReactionSettings);
			Assert.Equal(ViewersCommunicationSettings.Serious, settings.ViewersCommunicationSettings);
			Assert.Equal(AddsSettings.Rare, settings.AddsSettings);
		}

		[Fact]
		public void BadQualityAndLayoutDebuffsFollowTheSettingsAndTheWebcamIsJudgedByGender()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var settings = started.StreamSettings;
			var buffs = started.Buffs;

			// A new stream shows the game alone: no chat is a bad layout.
			game.RunDays(1);
			Assert.True(buffs.IsActive("bad_visual_settings"));
			Assert.False(buffs.IsActive("optimal_visual_settings"));

			// 1080p is a bad resolution in 2012 and wants more bitrate than the first PC sends.
			settings.Resolution = 3;
			settings.Bitrate = 1500;
			settings.SetVisualSettingWeight(VisualSettingsType.Chat, 15f);
			game.RunDays(1);
			Assert.True(buffs.IsActive("bad_resolution_2012"));
			Assert.True(buffs.IsActive("bad_bitrate_2012"));
			Assert.False(buffs.IsActive("optimal_settings_2012"));
			Assert.True(buffs.IsActive("optimal_visual_settings"));
			Assert.False(buffs.IsActive("bad_visual_settings"));

			// 720p with a bitrate in its range: neither bad nor the year's best.
			settings.Resolution = 2;
			settings.Bitrate = 1800;
			game.RunDays(1);
			Assert.False(buffs.IsActive("bad_resolution_2012"));
			Assert.False(buffs.IsActive("bad_bitrate_2012"));
			Assert.False(buffs.IsActive("optimal_settings_2012"));

			// A resolution past the list is taken as the last one; a better PC lifts the cap.
			settings.Resolution = 9;
			Assert.Equal(Rules.Get.Resolutions.Count - 1, settings.Resolution);
			settings.Bitrate = 4000;
			Assert.Equal(2000, settings.Bitrate);
			started.Inventory.EquipItem("pc_2", true);
			settings.Bitrate = 4000;
			Assert.Equal(3500, settings.Bitrate);
			// Taking it off puts the first PC back, and the bitrate under its cap.
			started.Inventory.UnequipItem(EquipmentSlotType.PC);
			Assert.Equal(2000, settings.Bitrate);

			// With a webcam its share counts: 10% suits a man, a woman needs 15%.
			started.Inventory.EquipItem("webcam_1", true);
			settings.SetVisualSettingWeight(VisualSettingsType.Game, 75f);
			settings.SetVisualSettingWeight(VisualSettingsType.Chat, 15f);
			settings.SetVisualSettingWeight(VisualSettingsType.Webcam, 10f);
			Assert.Equal(new[] { 75f, 10f, 15f }, VisualValues(settings));
			started.Streamer.Gender = Gender.Male;
			game.RunDays(1);
			Assert.True(buffs.IsActive("optimal_visual_settings"));
			started.Streamer.Gender = Gender.Female;
			game.RunDays(1);
			Assert.True(buffs.IsActive("bad_visual_settings"));
			Assert.False(buffs.IsActive("optimal_visual_settings"));
		}

		[Fact]
		public void WeightsBecomeWholePercentsThatSumToAHundred()
		{
			using var game = new TestGame();
			game.Run(7);
			var settings = game.StartNewGame().StreamSettings;
			var visualChanges = 0;
			settings.VisualSettingValuesChanged += () => visualChanges++;

			Assert.Equal(new[] { 34f, 33f, 33f }, AttentionValues(settings));
			settings.SetVisualSettingWeight(VisualSettingsType.Webcam, 100f);
			settings.SetVisualSettingWeight(VisualSettingsType.Chat, 100f);
			Assert.Equal(new[] { 34f, 33f, 33f }, VisualValues(settings));
			Assert.Equal(2, visualChanges);
			// A weight that changes no percent raises no event.
			settings.SetVisualSettingWeight(VisualSettingsType.Game, 101f);
			Assert.Equal(2, visualChanges);

			// Negative weights count as none, and all at none split evenly.
			settings.SetAttentionSettingWeight(AttentionSettingsType.ReadChat, -20f);
			Assert.Equal(0f, settings.GetAttentionSettingWeight(AttentionSettingsType.ReadChat));
			Assert.Equal(new[] { 50f, 0f, 50f }, AttentionValues(settings));
			settings.SetAttentionSettingWeight(AttentionSettingsType.Game, 0f);
			settings.SetAttentionSettingWeight(AttentionSettingsType.Commentary, 0f);
			Assert.Equal(new[] { 34f, 33f, 33f }, AttentionValues(settings));
		}

		[Fact]
		public void PickedGenreCountsItsDaysAndItsDistributionShapesTheNewFollowers()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var genres = started.Genres;
			var channel = started.Channel;
			var changes = 0;
			genres.CurrentGenreChanged += () => changes++;

			// The schedule window's genre button opens the picker, whose row click picks it.
			((StreamScheduleWindow) game.TopWindow).StreamSettings.GetComponent<ScheduleStreamSettings>().ChangeGenreButton.onClick.Invoke();
			var picker = (GenrePickerWindow) game.TopWindow;
			var horrorRow = picker.GenreRowsContainer.GetComponentsInChildren<GenreRow>().Single(row => row.Genre == Genre.Horror);
			horrorRow.GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(EventSystem.current));
			Assert.Equal(Genre.Horror, genres.CurrentGenre);
			Assert.IsType<StreamScheduleWindow>(game.TopWindow);
			var horror = FollowersGained(game, 4);
			Assert.Equal(4, genres.DaysContinuouslyStreamedGenre);
			Assert.Equal(4, genres.GetDaysStreamedGenre(Genre.Horror));
			// Picking the current genre again keeps its streak.
			genres.CurrentGenre = Genre.Horror;
			Assert.Equal(1, changes);
			Assert.Equal(4, genres.DaysContinuouslyStreamedGenre);

			genres.CurrentGenre = Genre.MOBA;
			Assert.Equal(0, genres.DaysContinuouslyStreamedGenre);
			var moba = FollowersGained(game, 4);
			Assert.Equal(2, changes);
			Assert.Equal(4, genres.GetDaysStreamedGenre(Genre.Horror));
			Assert.Equal(4, genres.GetDaysStreamedGenre(Genre.MOBA));

			// Horror draws show lovers, MOBA trolls: the same streamer converts each psychotype
			// alike, so the split follows the genre's row.
			var table = channel.CurrentOnlineDistributionTable;
			Assert.True(horror[(int) Psychotype.ShowLover] > horror[(int) Psychotype.Troll]);
			Assert.True(moba[(int) Psychotype.Troll] > moba[(int) Psychotype.ShowLover]);
			var expected = Share(table.GetRowByGenre(Genre.MOBA)) / Share(table.GetRowByGenre(Genre.Horror));
			var actual = moba[(int) Psychotype.Troll] / moba[(int) Psychotype.ShowLover] /
			             (horror[(int) Psychotype.Troll] / horror[(int) Psychotype.ShowLover]);
			Assert.InRange(actual, expected * 0.99f, expected * 1.01f);

			// A star more (as a passed exam gives) raises the genre's progress.
			var progress = genres.CurrentGenreStarProgress;
			genres.GetStar(Genre.MOBA).Base++;
			Assert.Equal(2, genres.CurrentGenreStar.Total);
			Assert.True(genres.CurrentGenreStarProgress > progress);
		}

		private static float Share(OnlineDistributionRow row)
		{
			return row.GetDistributionByPsychotype(Psychotype.Troll) / row.GetDistributionByPsychotype(Psychotype.ShowLover);
		}

		private static float[] FollowersGained(TestGame game, int days)
		{
			var channel = game.Game.Channel;
			var before = Enumerable.Range(0, 5).Select(p => channel.GetFollowersByPsychotype((Psychotype) p)).ToArray();
			game.RunDays(days);
			return Enumerable.Range(0, 5).Select(p => channel.GetFollowersByPsychotype((Psychotype) p) - before[p]).ToArray();
		}

		private static float[] AttentionValues(StreamSettings settings)
		{
			return new[] { AttentionSettingsType.Game, AttentionSettingsType.ReadChat, AttentionSettingsType.Commentary }
				.Select(settings.GetAttentionSettingValue).ToArray();
		}

		private static float[] VisualValues(StreamSettings settings)
		{
			return new[] { VisualSettingsType.Game, VisualSettingsType.Webcam, VisualSettingsType.Chat }
				.Select(settings.GetVisualSettingValue).ToArray();
		}
	}
}
