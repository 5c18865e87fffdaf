/*
 * Shows the banned-offline panel: the channel's StreamOfflineDays count goes into a localized text
 * on injection and again whenever OnNextDay is called.
 */
using StreamGame.Localization;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineBanned : MonoBehaviour, IStreamOffline
    {
        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            // Fills the text at once instead of waiting for the first day change.
            OnNextDay();
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Banned; } }

        public void OnNextDay()
        {
            StreamOfflineDaysText.SetTextId("gui_stream_offline_banned", _channel.StreamOfflineDays);
        }

        private Base.Channel _channel;

        public LocalizedText StreamOfflineDaysText;
    }
}
