/*
 * Options window that copies the current settings into its controls and writes every change
 * straight into GameOptions. The settings are stored only when the window closes through the close
 * button or Escape, both of which call SaveAndClose. The language dropdown is rebuilt from
 * LocalizationManager's language list, so dropdown indices match that list. Each frame the
 * dropdown's popup canvas is moved onto the GUI sorting layer.
 */
using StreamGame.Gui.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using TMPro;
using StreamGame.Localization;

namespace StreamGame.Gui.Options
{
	public class OptionsWindow : GuiWindow
	{
		public Button CloseButton;
		public Button OkButton;
		public Toggle WindowedToggle;
		public Slider SoundVolumeSlider;
		public Slider MusicVolumeSlider;
		public TMP_Dropdown LanguageDropdown;

		[PostInject]
		private void OnCreate()
		{
			WindowedToggle.isOn = !Screen.fullScreen;

			// Options are rebuilt each time the window opens. The dropdown index i later maps back
			// to Languages[i], so this list must keep the same order as Languages.
			LanguageDropdown.options.Clear();

			for (int i = 0; i < LocalizationManager.Get.Languages.Count; i++)
			{
				LanguageInfo info = LocalizationManager.Get.Languages[i];
				LanguageDropdown.options.Add(new TMP_Dropdown.OptionData(info.Name));

				if (info.Language == LocalizationManager.Get.CurrentLanguage)
				{
					LanguageDropdown.value = i;
				}
			}

			// Setting value does not redraw the caption, so the current language's name is shown
			// explicitly.
			LanguageDropdown.RefreshShownValue();

			// Control values are set before any listener is attached, so loading them here does
			// not write back into GameOptions.
			WindowedToggle.isOn = !GameOptions.Fullscreen;
			SoundVolumeSlider.value = GameOptions.SoundVolume;
			MusicVolumeSlider.value = GameOptions.MusicVolume;

			WindowedToggle.onValueChanged.AddListener((value) =>
			{
				// The toggle means windowed mode, so its value is the inverse of fullscreen.
				GameOptions.Fullscreen = !value;
			});

			CloseButton.onClick.AddListener(SaveAndClose);

			LanguageDropdown.onValueChanged.AddListener((value) =>
			{
				GameOptions.Language = LocalizationManager.Get.Languages[value].Language;
			});

			SoundVolumeSlider.onValueChanged.AddListener((value) =>
			{
				GameOptions.SoundVolume = value;
			});

			MusicVolumeSlider.onValueChanged.AddListener((value) =>
			{
				GameOptions.MusicVolume = value;
			});
		}

		private void OnDestroy()
		{
			WindowedToggle.onValueChanged.RemoveAllListeners();
			CloseButton.onClick.RemoveListener(Close);
			LanguageDropdown.onValueChanged.RemoveAllListeners();
			SoundVolumeSlider.onValueChanged.RemoveAllListeners();
			MusicVolumeSlider.onValueChanged.RemoveAllListeners();
		}

		private void Update()
		{
			//Fix for the language dropdown's list
			Canvas dropDownCanvas = LanguageDropdown.GetComponentInChildren<Canvas>();

			// The list canvas exists only while the dropdown is open, so it can be null on most
			// frames.
			if (dropDownCanvas != null)
			{
				dropDownCanvas.sortingLayerName = "GUI";
			}
		}

		public override void OnEscapePressed()
		{
			SaveAndClose();
		}

		/// <summary>
		/// Every change is already in GameOptions, so Save only persists it before the window
		/// closes.
		/// </summary>
		private void SaveAndClose()
		{
			GameOptions.Save();
			Close();
		}
	}
}
