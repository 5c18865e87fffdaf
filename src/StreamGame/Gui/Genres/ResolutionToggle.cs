/*
 * One resolution choice in the genres window: the toggle starts on when its injected index matches
 * the current resolution, and turning it on writes that index to StreamSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using StreamGame.Base;

namespace StreamGame.Gui.Genres
{
    public class ResolutionToggle : MonoBehaviour
    {
        private int _resolution;
        private StreamSettings _streamSettings;

        public Toggle Toggle;

        [PostInject]
        private void OnCreate(
            int resolution,
            StreamSettings streamSettings)
        {
            _resolution = resolution;
            _streamSettings = streamSettings;

            Toggle.isOn = streamSettings.Resolution == resolution;
            Toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }

        private void OnDestroy()
        {
            Toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }

        private void OnToggleValueChanged(bool value)
        {
            // Only the toggle turned on writes; the group switching the others off leaves the
            // setting alone.
            if (value) _streamSettings.Resolution = _resolution;
        }
    }
}
