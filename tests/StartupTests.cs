using System.Collections.Generic;
using System.Linq;
using StreamGame.Achievements;
using StreamGame.Audio;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class StartupTests
	{
		[Fact]
		public void StartOpensDisclaimerThenMainMenuAfterSixSeconds()
		{
			using var game = new TestGame();
			var opened = new List<string>();
			game.Controller.Windows.Opened += window => opened.Add(window.GetType().Name);

			game.Run(5.5f);
			Assert.Empty(opened);
			game.Run(1.5f);

			Assert.Equal(new[] { nameof(MainMenuScreen) }, opened);
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void StartLoadsLanguagesPlaylistOptionsRulesAndAchievements()
		{
			using var game = new TestGame();

			Assert.NotNull(Rules.Get);
			Assert.NotEmpty(Rules.Get.Events);
			Assert.NotNull(AchievementsManager.Get);

			// Both languages are loaded: the same id has a text of its own in each.
			var localization = LocalizationManager.Get;
			Assert.Equal(new[] { Language.English, Language.Russian }, localization.Languages.Select(info => info.Language));
			var english = localization.GetString("gui_button_yes");
			localization.CurrentLanguage = Language.Russian;
			var russian = localization.GetString("gui_button_yes");
			localization.CurrentLanguage = Language.English;
			Assert.False(string.IsNullOrEmpty(english));
			Assert.False(string.IsNullOrEmpty(russian));
			Assert.NotEqual(english, russian);

			// The first run's options are applied: English over the manager's own default, and the
			// default volumes on the audio player.
			Assert.Equal(Language.English, GameOptions.Language);
			Assert.Equal(0.5f, AudioPlayer.Get.MusicVolume);
			Assert.Equal(0.5f, AudioPlayer.Get.SoundVolume);

			// The music plays the rules' playlist from its first track.
			var music = AudioPlayer.Get.GetComponentsInChildren<AudioSource>().Single(source => source.gameObject.name == "MusicAudioSource");
			Assert.True(music.isPlaying);
			Assert.Equal("Sounds/Music/" + Rules.Get.Playlist[0], music.clip.name);
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void MainMenuContinueShowsOnlyWithAGameRunning()
		{
			using var game = new TestGame();
			var opened = new List<GuiWindow>();
			var closed = new List<GuiWindow>();
			game.Controller.Windows.Opened += opened.Add;
			game.Controller.Windows.Closed += closed.Add;
			game.Run(7);
			var firstMenu = (MainMenuScreen)opened.Last();
			Assert.False(firstMenu.ContinueButton.gameObject.activeSelf);

			game.StartNewGame();
			game.Run(1);
			// The room's menu button opens the menu over the room.
			var menu = game.Controller.Windows.Open<MainMenuScreen>();
			Assert.True(menu.ContinueButton.gameObject.activeSelf);

			menu.ContinueButton.onClick.Invoke();
			Assert.Contains(menu, closed);
			Assert.NotNull(game.Game);
		}

		[Fact]
		public void MainMenuChatDropsItsOldestMessagesUntilTheRestFit()
		{
			using var game = new TestGame();
			// The menu's chat, 90 high, and its message prefab, 40 high, as the scene holds them.
			var menuPrefab = game.Controller.Windows.WindowPrefabs.Single(prefab => prefab.name == nameof(MainMenuScreen));
			var chatObject = new GameObject("Chat");
			chatObject.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 90);
			chatObject.transform.SetParent(menuPrefab.transform, false);
			var template = new GameObject("Message");
			template.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 40);
			template.AddComponent<TextMeshProUGUI>();
			template.AddComponent<LocalizedText>();
			template.transform.SetParent(menuPrefab.transform.parent, false);
			chatObject.AddComponent<Chat>().MessageTemplate = template;

			game.Run(30);
			// Three messages are 120 high, so the oldest goes and two stay.
			var chat = game.TopWindow.GetComponentInChildren<Chat>();
			Assert.Equal(2, chat.GetComponentsInChildren<TextMeshProUGUI>().Length);
		}
	}
}
