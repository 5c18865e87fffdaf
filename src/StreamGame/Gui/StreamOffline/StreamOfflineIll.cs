/*
 * Draws the illness-offline panel as a thermometer whose temperature text and fill image Update
 * sets each frame from the offline duration ratio; OnNextDay is left empty.
 */
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineIll : MonoBehaviour, IStreamOffline
    {
        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            Update();
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Ill; } }

        public void OnNextDay()
        {
        }
        private void Update()
        {
            // The ratio is used as it is, not inverted: 0.5 gives 36.6 + 0.5 * 3.4 = 38.3 degrees
            // and a fill of 0.4 + 0.5 * 0.31 = 0.555.
            float complete = _channel.StreamOfflineDuration / _channel.StreamOfflineTotalDuration;
            _t = 36.6f + complete * (40.0f - 36.6f);
            TemperatureImage.fillAmount = 0.4f + complete * (0.71f - 0.4f);
            TemperatureText.SetTextId("gui_stream_offline_ill", _t);
        }

        private Base.Channel _channel;

        public LocalizedText TemperatureText;
        public Image TemperatureImage;

        private float _t;
    }
}
