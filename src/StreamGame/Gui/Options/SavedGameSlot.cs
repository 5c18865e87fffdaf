/*
 * A single row in the save/load window. It shows either an empty placeholder or a summary of a
 * saved game, and reports pointer presses to the owning window as a selection. The owning window
 * is injected along with the portrait setup, which instantiates a StreamerAppearance under the
 * portrait container. Assigning SavedGameFile then switches between the two layouts and fills
 * every field from the file's content. Because of this, injection must run before the file is
 * assigned.
 */
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.ProgressBars;
using StreamGame.Localization;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Options
{
	public class SavedGameSlot : SimpleInteractable
	{
		private SavedGameFile _savedGameFile;
		private SaveLoadWindow _saveLoadWindow;
		private StreamerAppearance _streamerAppearance;

		public Image GameSelection;
		public Image EmptySelection;
		public GameObject SavedGameContainer;
		public GameObject EmptyBg;
		public TMP_Text NameText;
		public TMP_Text DescriptionText;
		public LocalizedText LevelText;
		public TMP_Text DateText;
		public ProgressBar ExperienceProgressBar;
		public ProgressBar RageProgressBar;
		public Toggle PauseToggle;
		public Toggle NormalSpeedToggle;
		public Toggle FastSpeedToggle;
		public Toggle VeryFastSpeedToggle;
		public Image BombIcon;
		public RectTransform StreamerPortraitContainer;
		public GameObject StreamerAppearancePrefab;
		public Image StreamerPortraitBg;
		public TMP_Text CashValueText;
		public TMP_Text OnlineValueText;
		public TMP_Text FollowersValueText;
		public TMP_Text SubscribersValueText;
		public LocalizedText GenreValueText;

		[PostInject]
		private void OnCreate(SaveLoadWindow saveLoadWindow)
		{
			_saveLoadWindow = saveLoadWindow;

			var appearance = GameObject.Instantiate(StreamerAppearancePrefab);
			appearance.transform.SetParent(StreamerPortraitContainer, false);
			_streamerAppearance = appearance.GetComponent<StreamerAppearance>();
		}

		private void OnDestroy()
		{
		}

		public bool Selected
		{
			// Both highlight images are switched together, because only one of the two containers
			// is visible at a time.
			set
			{
				GameSelection.enabled = value;
				EmptySelection.enabled = value;
			}
		}

		public SavedGameFile SavedGameFile
		{
			get { return _savedGameFile; }
			set
			{
				_savedGameFile = value;

				// A null file is the new-save slot, which shows only the empty background.
				if (_savedGameFile == null)
				{
					SavedGameContainer.SetActive(false);
					EmptyBg.SetActive(true);
				}
				else
				{
					SavedGameContainer.SetActive(true);
					EmptyBg.SetActive(false);

					SavedGameFileContent content = _savedGameFile.Content;

					NameText.text = _savedGameFile.DisplayedName;
					// The streamer name and the file's creation time are combined; "g" is the
					// general short date plus short time pattern of the current culture.
					DescriptionText.text = content.StreamerName + " " + _savedGameFile.CreationTime.ToString("g", CultureInfo.CurrentCulture);
					LevelText.SetTextId("gui_room_level", content.Level);
					DateText.text = content.Date.ToString("d", CultureInfo.CurrentCulture);
					ExperienceProgressBar.Value = content.Experience;
					ExperienceProgressBar.ValueMax = content.ExperienceMax;
					RageProgressBar.Value = content.Rage;
					RageProgressBar.ValueMax = content.RageMax;

					_streamerAppearance.Initialize(content);

					// The background sprite is chosen by rage type from Resources, so a sprite
					// must exist under this name for every rage type.
					StreamerPortraitBg.sprite = Resources.Load<Sprite>("Streamer/portrait_bg_" + content.RageType);

					// The bomb icon appears once rage reaches its maximum; for example, Rage 100
					// with RageMax 100 shows it, and 99 does not.
					BombIcon.enabled = RageProgressBar.Value >= RageProgressBar.ValueMax;

					// Only the toggle for the saved speed is switched on. Any other speed value
					// leaves the toggles unchanged.
					switch (content.GameSpeed)
					{
						case GameSpeed.Paused: PauseToggle.isOn = true; break;
						case GameSpeed.Normal: NormalSpeedToggle.isOn = true; break;
						case GameSpeed.Fast: FastSpeedToggle.isOn = true; break;
						case GameSpeed.VeryFast: VeryFastSpeedToggle.isOn = true; break;
					}

					// In a custom format string "$" is a literal, so 12.5 becomes "$12.50". The
					// decimal separator comes from the current culture.
					CashValueText.text = content.Cash.ToString("$0.00");
					OnlineValueText.text = content.Online.ToString();
					FollowersValueText.text = content.FollowersCount.ToString();
					SubscribersValueText.text = content.SubscribersCount.ToString();
					// The genre is passed as a text id through the "{0:id}" format, so it is
					// localized rather than shown raw.
					GenreValueText.SetRawTextFormat("{0:id}", "genre_" + content.CurrentGenre);
				}
			}
		}

		protected override void HandlePointerDown(PointerEventData eventData)
		{
			_saveLoadWindow.SelectedSlot = this;
		}
	}
}
