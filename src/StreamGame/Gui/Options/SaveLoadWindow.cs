/*
 * Save/load browser that lists one SavedGameSlot per saved file, plus an empty slot at the top
 * while a game is running. Clicking a slot sets SelectedSlot, which moves the highlight and
 * recomputes which of Save, Load and Delete are enabled. Saving to a filled slot asks to
 * overwrite. Saving to the empty slot opens a name prompt. Load and Delete act on the selected
 * slot's file. Failures are reported in a message box.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Options
{
	public class SaveLoadWindow : GuiWindow
	{
		private GameController _gameController;
		/// <summary>
		/// Exactly one slot is highlighted at a time, and only through the SelectedSlot setter.
		/// </summary>
		private SavedGameSlot _selectedSlot;
		private IInstantiator _instantiator;

		public Button SaveButton;
		public Button LoadButton;
		public Button CloseButton;
		public Button DeleteButton;
		public RectTransform SavedGameSlotsContainer;
		public GameObject SavedGameSlotPrefab;

		[PostInject]
		private void OnCreate(GameController gameController, IInstantiator instantiator)
		{
			_gameController = gameController;
			_instantiator = instantiator;

			// Without a current game there is nothing to save, so no empty target slot is added.
			if (gameController.CurrentGame != null)
			{
				AddEmptySlot();
			}

			IEnumerable<SavedGameFile> savedGames = gameController.GetSavedGames();

			foreach (SavedGameFile gameFile in savedGames)
			{
				AddSlot(gameFile);
			}

			UpdateButtons();

			SaveButton.onClick.AddListener(OnSaveButtonClick);
			LoadButton.onClick.AddListener(OnLoadButtonClick);
			CloseButton.onClick.AddListener(Close);
			DeleteButton.onClick.AddListener(OnDeleteButtonClick);
		}

		private void OnDestroy()
		{
			SaveButton.onClick.RemoveListener(OnSaveButtonClick);
			LoadButton.onClick.RemoveListener(OnLoadButtonClick);
			CloseButton.onClick.RemoveListener(Close);
			DeleteButton.onClick.RemoveListener(OnDeleteButtonClick);
		}

		public override void OnEscapePressed()
		{
			Close();
		}

		public SavedGameSlot SelectedSlot
		{
			get { return _selectedSlot; }
			// The old slot is unhighlighted before the new one is stored. null clears the
			// selection. Every change then refreshes the button states.
			set
			{
				if (_selectedSlot != null)
				{
					_selectedSlot.Selected = false;
				}

				_selectedSlot = value;

				if (_selectedSlot != null)
				{
					_selectedSlot.Selected = true;
				}

				UpdateButtons();
			}
		}

		private void OnSaveButtonClick()
		{
			// SelectedSlot is non-null here because Save is only interactable when a slot is
			// selected. A null file means the empty slot was chosen, so a new name is needed.
			if (SelectedSlot.SavedGameFile != null)
			{
				MessageBox mbox = Windows.Open<MessageBox>(true);
				mbox.SetHeaderTextId("gui_save_load_window_mbox_overwrite", SelectedSlot.SavedGameFile.DisplayedName);
				mbox.AddButton("gui_save_load_window_save", true, () =>
				{
					SavedGameFile result = _gameController.SaveGame(SelectedSlot.SavedGameFile);
					HandleSaveGameResult(result);
				});
				mbox.AddButton("gui_button_cancel", true);
			}
			else
			{
				SaveNameInputMessageBox mbox = Windows.Open<SaveNameInputMessageBox>(true);
				// The listener is added to the prompt's own SaveButton. The prompt removes all
				// SaveButton listeners when it is destroyed, so this closure does not outlive it.
				mbox.SaveButton.onClick.AddListener(() =>
				{
					mbox.Close();
					SavedGameFile result = _gameController.SaveGame(mbox.SaveNameInput.text);
					HandleSaveGameResult(result);
				});
			}
		}

		/// <summary>
		/// A null result means the save failed. The window then stays open behind the error box so
		/// the user can try again.
		/// </summary>
		private void HandleSaveGameResult(SavedGameFile result)
		{
			if (result != null)
			{
				Close();
			}
			else
			{
				MessageBox mbox = Windows.Open<MessageBox>(true);
				mbox.SetHeaderTextId("gui_save_load_window_mbox_save_failed");
				mbox.AddButton("gui_button_ok", true);
			}
		}

		private void OnLoadButtonClick()
		{
			// Load is only enabled for a slot with a file, so _selectedSlot and its file are set
			// here.
			if (!_gameController.LoadGame(_selectedSlot.SavedGameFile))
			{
				MessageBox mbox = Windows.Open<MessageBox>(false);
				mbox.SetHeaderTextId("gui_save_load_window_mbox_load_failed");
				mbox.AddButton("gui_button_ok", true);
			}
		}

		private void OnDeleteButtonClick()
		{
			MessageBox mbox = Windows.Open<MessageBox>(true);
			mbox.SetHeaderTextId("gui_save_load_window_mbox_delete", _selectedSlot.SavedGameFile.DisplayedName);
			mbox.AddButton("gui_save_load_window_delete", true, () =>
			{
				_gameController.DeleteGame(_selectedSlot.SavedGameFile);
				// The slot object is destroyed before the selection is cleared. Unity defers
				// destruction to the end of the frame, so the setter can still unhighlight it, and
				// then it disables Load and Delete.
				Destroy(SelectedSlot.gameObject);
				SelectedSlot = null;
			});
			mbox.AddButton("gui_button_cancel", true);
		}

		private void AddEmptySlot()
		{
			SavedGameSlot slot = AddSlot(null);
			// The slot is moved to the first position so the new-save slot is above every saved
			// file.
			slot.transform.SetAsFirstSibling();
		}

		private SavedGameSlot AddSlot(SavedGameFile savedGameFile)
		{
			// The window itself is passed as an extra injection argument. This is how each slot's
			// PostInject method receives the SaveLoadWindow it reports clicks to.
			GameObject go = _instantiator.InstantiatePrefab(true, SavedGameSlotPrefab, new object[] { this });
			SavedGameSlot slot = go.GetComponent<SavedGameSlot>();
			// The file is assigned after instantiation so the slot's injected setup, which creates
			// the portrait, has already run when the setter fills in the display.
			slot.SavedGameFile = savedGameFile;

			go.transform.SetParent(SavedGameSlotsContainer, false);

			return slot;
		}

		private void UpdateButtons()
		{
			// Saving needs a running game and any selected slot. Load and Delete also need that
			// slot to hold a file, so the empty slot only allows Save.
			SaveButton.interactable = _gameController.CurrentGame != null && SelectedSlot != null;
			LoadButton.interactable = SelectedSlot != null && SelectedSlot.SavedGameFile != null;
			DeleteButton.interactable = SelectedSlot != null && SelectedSlot.SavedGameFile != null;
		}
	}
}
