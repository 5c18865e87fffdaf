/*
 * Main menu window that wires its five buttons to game actions once the dependency container has
 * injected a GameController. Continue is shown only while a game is running and simply closes the
 * menu. New Game starts at once when there is no current game, and otherwise asks for confirmation
 * first. Exit and the Escape key share one quit confirmation. When the window is destroyed,
 * listeners are removed from every child Button.
 */
using StreamGame;
using StreamGame.Gui.Options;
using StreamGame.Gui.Util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.MainMenu
{
	public class MainMenuScreen : GuiWindow
	{
		public Button ContinueButton;
		public Button NewGameButton;
		public Button SaveLoadButton;
		public Button OptionsButton;
		public Button ExitButton;

		[PostInject]
		private void OnCreate(GameController gameController)
		{
			Camera.main.backgroundColor = Color.black;

			// Continue has nothing to resume without a current game, so it is hidden rather than
			// disabled.
			ContinueButton.gameObject.SetActive(gameController.CurrentGame != null);
			ContinueButton.onClick.AddListener(Close);

			NewGameButton.onClick.AddListener(() =>
			{
				if (gameController.CurrentGame == null)
				{
					gameController.NewGame();
				}
				else
				{
					// A game is already running, so starting over needs confirmation. Yes passes
					// close=false, so the box stays open while NewGame runs; No closes it.
					MessageBox mbox = Windows.Open<MessageBox>(true);
					mbox.SetHeaderTextId("gui_mbox_new_game");
					mbox.AddButton("gui_button_yes", false, gameController.NewGame);
					mbox.AddButton("gui_button_no", true);
				}
			});

			SaveLoadButton.onClick.AddListener(() =>
			{
				Windows.Open<SaveLoadWindow>();
			});

			OptionsButton.onClick.AddListener(() =>
			{
				Windows.Open<OptionsWindow>();
			});

			ExitButton.onClick.AddListener(Exit);
		}

		private void OnDestroy()
		{
			// This collects every Button under the window, not only the five fields, and clears
			// all of their listeners.
			Button[] buttons = GetComponentsInChildren<Button>();

			foreach (Button btn in buttons)
			{
				btn.onClick.RemoveAllListeners();
			}
		}

		public override GuiWindowCanvasScaleMode ScaleMode { get { return GuiWindowCanvasScaleMode.MainMenu; } }

		public override void OnEscapePressed()
		{
			Exit();
		}

		private void Exit()
		{
			MessageBox mbox = Windows.Open<MessageBox>(true);
			mbox.SetHeaderTextId("gui_mbox_quit");
			mbox.AddButton("gui_button_yes", false, Application.Quit);
			mbox.AddButton("gui_button_no", true);
		}
	}
}
