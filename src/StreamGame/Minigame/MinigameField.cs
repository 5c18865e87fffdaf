/*
 * Input surface of the minigame that forwards pointer enter, exit and down events to the
 * MinigameWindow found among its parents. It keeps no state of its own, so what each event means
 * is decided by the window.
 */
using StreamGame.Gui.Util;
using StreamGame.Minigame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StreamGame.Minigame
{
    public class MinigameField : SimpleInteractable
    {
        private MinigameWindow _minigameWindow;

        #region Unity events

        private void Awake()
        {
            // Looked up once, so the field must sit under a MinigameWindow in the hierarchy before
            // Awake runs.
            _minigameWindow = GetComponentInParent<MinigameWindow>();
        }

        #endregion

        #region Processing input

        protected override void HandlePointerEnter(PointerEventData eventData)
        {
            _minigameWindow.OnMinigameFieldPointerEnter();
        }

        protected override void HandlePointerExit(PointerEventData eventData)
        {
            _minigameWindow.OnMinigameFieldPointerExit();
        }

        protected override void HandlePointerDown(PointerEventData eventData)
        {
            _minigameWindow.OnMinigameFieldPointerDown();
        }

        #endregion
    }
}
