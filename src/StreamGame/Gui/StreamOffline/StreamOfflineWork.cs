/*
 * Shows the work-offline panel, writing StreamOfflineDays into the localized text on injection and
 * whenever OnNextDay is called.
 */
using StreamGame.Localization;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineWork : MonoBehaviour, IStreamOffline
    {
        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            // Fills the text at once instead of waiting for a day change.
            OnNextDay();
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Work; } }

        public void OnNextDay()
        {
            StreamOfflineDaysText.SetTextId("gui_stream_offline_work", _channel.StreamOfflineDays);
        }

        private Base.Channel _channel;

        public LocalizedText StreamOfflineDaysText;
    }
}
