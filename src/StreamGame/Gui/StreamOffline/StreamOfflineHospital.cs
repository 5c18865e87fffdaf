/*
 * Shows the hospital-offline panel: a day count set on injection and by OnNextDay, and three line
 * images that Update reveals one by one as the offline duration ratio falls.
 */
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineHospital : MonoBehaviour, IStreamOffline
    {
        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            OnNextDay();
        }
        private void Update()
        {
            // complete is one minus that ratio; a ratio of 0.3 gives 0.7, passing 0.27 and 0.54
            // but not 0.81, so two lines show.
            float complete = 1f - (_channel.StreamOfflineDuration / _channel.StreamOfflineTotalDuration);
            Lines[0].enabled = complete >= 0.27f;
            Lines[1].enabled = complete >= 0.54f;
            Lines[2].enabled = complete >= 0.81f;
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Hospital; } }

        public void OnNextDay()
        {
            StreamOfflineDaysText.SetTextId("gui_stream_offline_hospital", _channel.StreamOfflineDays);
        }

        private Base.Channel _channel;

        public LocalizedText StreamOfflineDaysText;
        public Image[] Lines;
    }
}
