/*
 * Modal dialog whose header, text and buttons are filled in by the caller after Windows.Open. Each
 * AddButton clones the template into the container with its own click handler. Every path that
 * closes the box through ClosenIternal runs the optional OnClose callback once.
 */
using StreamGame.Localization;
using StreamGame.Gui.Util;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui
{
	public class MessageBox : GuiWindow
	{
		public GameObject ButtonTemplate;
		public LocalizedText HeaderText;
		public LocalizedText Text;
		public RectTransform ButtonsContainer;

		public Action OnClose;

		private void OnDestroy()
		{
			Button[] buttons = ButtonsContainer.GetComponentsInChildren<Button>();

			foreach (Button btn in buttons)
			{
				btn.onClick.RemoveAllListeners();
			}
		}

		public void SetHeaderTextId(string textId, params object[] args)
		{
			HeaderText.gameObject.SetActive(true);
			HeaderText.SetTextId(textId, args);
		}

		public void SetTextId(string textId, params object[] args)
		{
			Text.gameObject.SetActive(true);
			Text.SetTextId(textId, args);
		}

		/// <summary>
		/// The close flag is applied before onClick, so a closing button has already shut the box
		/// when its action runs. With close=false the box stays open; for example, the menus' Yes
		/// buttons run NewGame or Application.Quit without closing it.
		/// </summary>
		public void AddButton(string textId, bool close, Action onClick = null)
		{
			GameObject newButton = Instantiate(ButtonTemplate);
			// Passing false keeps the template's local layout instead of preserving world position
			// under the container.
			newButton.transform.SetParent(ButtonsContainer, false);
			newButton.gameObject.SetActive(true);

			Button button = newButton.GetComponent<Button>();
			button.onClick.AddListener(() =>
			{
				if (close)
				{
					ClosenIternal();
				}

				if (onClick != null)
				{
					onClick();
				}
			});

			LocalizedText text = newButton.GetComponentInChildren<LocalizedText>();
			text.SetTextId(textId);
		}

		public override void OnEscapePressed()
		{
			ClosenIternal();
		}

		/// <summary>
		/// OnClose is cleared after it runs, so a second close from a button or Escape cannot fire
		/// it twice.
		/// </summary>
		private void ClosenIternal()
		{
			if (OnClose != null)
			{
				OnClose();
				OnClose = null;
			}

			Close();
		}
	}
}
