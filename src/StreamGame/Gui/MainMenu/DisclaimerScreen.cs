/*
 * Shows the opening disclaimer and switches to the main menu after six seconds or when any key is
 * held. Update calls the transition every frame a key is down, so the Interactable guard only lets
 * it start while the window is interactable.
 */
using System.Collections;
using UnityEngine;

namespace StreamGame.Gui.MainMenu
{
    public class DisclaimerScreen : GuiWindow
    {
        private IEnumerator Start()
        {
            yield return new WaitForSeconds(6);
            TransitionToMainMenu();
        }

        private void Update()
        {
            if (Input.anyKey)
                TransitionToMainMenu();
        }

        private void TransitionToMainMenu()
        {
            if (!Interactable)
                return;
            Windows.StartCoroutine(Windows.TransitionToWindow<MainMenuScreen>());
        }
    }
}
