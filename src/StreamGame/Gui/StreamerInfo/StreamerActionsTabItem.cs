/*
 * Shows one action instance: a description looked up from the action's Id, and a header built from
 * the action's header text and its current level, refreshed whenever the instance raises
 * LevelChanged.
 */
using StreamGame.Localization;
using StreamGame.StreamerActions;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class StreamerActionsTabItem : MonoBehaviour
    {
        private IStreamerActionInstance _instance;
        
        public LocalizedText HeaderText;
        public LocalizedText DescriptionText;
        
        [PostInject]
        private void OnCreate(IStreamerActionInstance instance)
        {
            _instance = instance;
            // Text ids are built from the action's Id; for example, an action with Id foo reads
            // action_description_foo.
            DescriptionText.SetTextId("action_description_" + _instance.StreamerAction.Id);
            // Called once directly so the header is filled before the first LevelChanged event.
            OnLevelChanged();
            
            _instance.LevelChanged += OnLevelChanged;
        }

        private void OnDestroy()
        {
            _instance.LevelChanged -= OnLevelChanged;
        }

        private void OnLevelChanged()
        {
            // The header format id receives the action's own header id and the current level as
            // its two arguments.
            HeaderText.SetTextId("gui_streamer_info_tab_actions_item_header", "action_header_" + _instance.StreamerAction.Id, _instance.Level);
        }
    }
}
