/*
 * Name prompt for a new save. The Save button is enabled only while the input holds text. The code
 * that opens the prompt supplies the Save action by adding its own listener to SaveButton, and all
 * such listeners are cleared on destroy.
 */
using StreamGame.Gui.Util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Options
{
	public class SaveNameInputMessageBox : GuiWindow
	{
		public TMP_InputField SaveNameInput;
		public Button SaveButton;
		public Button CloseButton;

		private void Awake()
		{
			// This sets the initial state from the current text, since onValueChanged does not
			// fire for text already present; for example, an empty field starts with Save
			// disabled.
			OnSaveNameInputValueChanged(SaveNameInput.text);

			SaveNameInput.onValueChanged.AddListener(OnSaveNameInputValueChanged);
			CloseButton.onClick.AddListener(Close);
		}

		private void Start()
		{
			// Focus is given in Start, after the window is set up, so the user can type at once.
			SaveNameInput.Select();
		}

		private void OnDestroy()
		{
			SaveNameInput.onValueChanged.RemoveListener(OnSaveNameInputValueChanged);
			CloseButton.onClick.RemoveListener(Close);
			SaveButton.onClick.RemoveAllListeners();
		}

		private void OnSaveNameInputValueChanged(string value)
		{
			SaveButton.interactable = value.Length > 0;
		}

		public override void OnEscapePressed()
		{
			Close();
		}
	}
}
