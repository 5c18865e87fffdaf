/*
 * Shows one action placed on the weekly schedule, with its localized name and a remove button that
 * asks the calendar to remove it by its start-slot index.
 */
using StreamGame.Gui.StreamSchedule;
using StreamGame.Localization;
using StreamGame.StreamerActions;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamSchedul
{
    public class ScheduledStreamerAction : MonoBehaviour
    {
        public int Index { get; private set; }
        public IStreamerActionInstance StreamerAction { get; private set; }
        
        public Button RemoveButton;
        public LocalizedText StreamerActionText;
        
        [PostInject]
        void OnCreate(int index, IStreamerActionInstance action, ScheduleCalendar calendar)
        {
            // This is the slot the action starts in, and the calendar keys its array of scheduled
            // actions by this value.
            Index = index;
            StreamerAction = action;
            
            StreamerActionText.SetRawTextFormat("{0:id}", "action_"+action.StreamerAction.Id);

            RemoveButton.onClick.AddListener(() =>
            {
                calendar.OnRemoveStreamerActionButtonClick(this);
            });
        }

        
        private void OnDestroy()
        {
            // Drops the click listener, which holds the calendar reference, when the object is
            // destroyed.
            RemoveButton.onClick.RemoveAllListeners();
        }
    }
}
