/*
 * Shows the shame-offline panel, putting the channel's StreamOfflineDays count into a localized
 * text on injection and on each OnNextDay call.
 */
using StreamGame.Localization;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineShame : MonoBehaviour, IStreamOffline
    {
        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            // Sets the text now so it is filled before any day passes.
            OnNextDay();
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Shame; } }

        public void OnNextDay()
        {
            StreamOfflineDayText.SetTextId("gui_stream_offline_shame", _channel.StreamOfflineDays);
        }

        private Base.Channel _channel;

        public LocalizedText StreamOfflineDayText;
    }
}
