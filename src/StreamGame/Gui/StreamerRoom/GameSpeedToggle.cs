/*
 * Binds a UI Toggle to one GameSpeed value. Turning it on sets the game timer to that speed, and
 * every speed change turns it on exactly when the timer matches. The first call syncs the toggle
 * before its listeners are attached.
 */
using StreamGame.Base;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerRoom
{
    [RequireComponent(typeof(Toggle))]
    public class GameSpeedToggle : MonoBehaviour
    {
        private GameTimer _gameTimer;
        private Toggle _toggle;

        public GameSpeed GameSpeed;

        [PostInject]
        private void OnCreate(GameTimer gameTimer)
        {
            _gameTimer = gameTimer;
            _toggle = GetComponent<Toggle>();

            OnGameSpeedChanged();

            _toggle.onValueChanged.AddListener(OnToggleValueChanged);
            _gameTimer.GameSpeedChanged += OnGameSpeedChanged;
        }

        private void OnDestroy()
        {
            _toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
            _gameTimer.GameSpeedChanged -= OnGameSpeedChanged;
        }

        private void OnToggleValueChanged(bool value)
        {
            if (value) _gameTimer.GameSpeed = GameSpeed;
        }

        private void OnGameSpeedChanged()
        {
            _toggle.isOn = _gameTimer.GameSpeed == GameSpeed;
            // Disabling the toggle while it is on stops a click from switching it off; the player
            // must choose another speed instead.
            _toggle.enabled = !_toggle.isOn;
        }
    }
}
