/*
 * In-game menu window that sends its buttons to other windows or to confirmation boxes using the
 * injected GameController. Options and Save/Load close this menu before opening their own window.
 * Unlike the main menu, New Game always asks for confirmation. Escape only closes the menu, and
 * destroying the window clears listeners from all child buttons.
 */
using StreamGame.Gui.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.Options
{
	public class GameMenuWindow : GuiWindow
	{
		public Button CloseButton;
		public Button NewGameButton;
		public Button SaveLoadButton;
		public Button OptionsButton;
		public Button ExitButton;

		[PostInject]
		private void OnCreate(GameController gameController)
		{
			CloseButton.onClick.AddListener(Close);

			OptionsButton.onClick.AddListener(() =>
			{
				Close();
				Windows.Open<OptionsWindow>();
			});

			SaveLoadButton.onClick.AddListener(() =>
			{
				Close();
				Windows.Open<SaveLoadWindow>();
			});

			NewGameButton.onClick.AddListener(() =>
			{
				// Yes keeps the box open while NewGame runs (close=false); No closes it.
				MessageBox mbox = Windows.Open<MessageBox>(true);
				mbox.SetHeaderTextId("gui_mbox_new_game");
				mbox.AddButton("gui_button_yes", false, gameController.NewGame);
				mbox.AddButton("gui_button_no", true);
			});

			ExitButton.onClick.AddListener(() =>
			{
				MessageBox mbox = Windows.Open<MessageBox>(true);
				mbox.SetHeaderTextId("gui_mbox_quit");
				mbox.AddButton("gui_button_yes", false, Application.Quit);
				mbox.AddButton("gui_button_no", true);
			});
		}

		private void OnDestroy()
		{
			Button[] buttons = GetComponentsInChildren<Button>();

			foreach (Button btn in buttons)
			{
				btn.onClick.RemoveAllListeners();
			}
		}

		public override void OnEscapePressed()
		{
			Close();
		}
	}
}
