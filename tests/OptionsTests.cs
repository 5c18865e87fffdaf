/*
 * Checks that edits in the options window reach the audio player, the localization manager and the
 * screen mode at once, and that a second TestGame opened on the first one's data path reads them
 * back through GameOptions. The other test stores a language number outside the known languages
 * and expects the next start to use English.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Audio;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Options;
using StreamGame.Localization;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void OptionsWindowChangesAreKeptForTheNextRun()
		{
			// Declared outside the first using block so that the second TestGame can be opened on
			// the same data folder.
			string dataPath;
			using (var game = new TestGame())
			{
				dataPath = game.DataPath;
				// The first run sets full screen and writes the default options.
				Assert.True(Screen.fullScreen);
				Assert.Equal(Language.English, GameOptions.Language);
				Assert.Equal(0.5f, GameOptions.SoundVolume);
				Assert.Equal(0.5f, GameOptions.MusicVolume);

				var opened = new List<GuiWindow>();
				game.Controller.Windows.Opened += opened.Add;
				// Seven seconds take the startup past the disclaimer to the main menu, which is
				// then the last window opened.
				game.Run(7);
				((MainMenuScreen)opened.Last()).OptionsButton.onClick.Invoke();
				var window = Assert.IsType<OptionsWindow>(opened.Last());
				Assert.False(window.WindowedToggle.isOn);
				Assert.Equal(0.5f, window.SoundVolumeSlider.value);
				Assert.Equal(LocalizationManager.Get.Languages.Count, window.LanguageDropdown.options.Count);

				window.SoundVolumeSlider.value = 0.2f;
				window.MusicVolumeSlider.value = 0.9f;
				// The dropdown index is the enum's value, so the dropdown's options are expected
				// in the enum's order.
				window.LanguageDropdown.value = (int)Language.Russian;
				window.WindowedToggle.isOn = true;
				Assert.Equal(0.2f, AudioPlayer.Get.SoundVolume);
				Assert.Equal(0.9f, AudioPlayer.Get.MusicVolume);
				Assert.Equal(Language.Russian, LocalizationManager.Get.CurrentLanguage);
				Assert.False(Screen.fullScreen);
				window.CloseButton.onClick.Invoke();
			}

			using (var again = new TestGame(dataPath))
			{
				Assert.Equal(0.2f, GameOptions.SoundVolume);
				Assert.Equal(0.9f, GameOptions.MusicVolume);
				Assert.Equal(0.2f, AudioPlayer.Get.SoundVolume);
				Assert.Equal(0.9f, AudioPlayer.Get.MusicVolume);
				Assert.Equal(Language.Russian, LocalizationManager.Get.CurrentLanguage);
				// The screen mode is the player's, not the first run's.
				Assert.False(Screen.fullScreen);
				GameOptions.Language = Language.English;
			}
		}

		[Fact]
		public void UnknownStoredLanguageFallsBackToEnglish()
		{
			string dataPath;
			using (var game = new TestGame())
			{
				dataPath = game.DataPath;
				// 7 names no language, so the second run has to reject it rather than apply it.
				PlayerPrefs.SetInt("Language", 7);
				GameOptions.Save();
			}

			using (var again = new TestGame(dataPath))
			{
				Assert.Equal(Language.English, GameOptions.Language);
				Assert.Equal(Language.English, LocalizationManager.Get.CurrentLanguage);
				// The volumes are the first run's defaults, saved with it.
				Assert.Equal(0.5f, AudioPlayer.Get.MusicVolume);
			}
		}
	}
}
