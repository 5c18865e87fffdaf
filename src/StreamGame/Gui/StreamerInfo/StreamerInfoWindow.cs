/*
 * A window with two tabs, info and actions, built at creation and opened on the first. The close
 * button and Escape both close it.
 */
using StreamGame.Gui.Util.Tabs;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class StreamerInfoWindow : GuiWindow
    {
        public Button CloseButton;
        public TabControl TabControl;
        public GameObject StreamerInfoTabPrefab;
        public GameObject StreamerActionsTabPrefab;

        [PostInject]
        private void OnCreate(IInstantiator instantiator)
        {
            var canvasGroup = GetComponent<CanvasGroup>();
            
            // The window's own CanvasGroup is passed to the info tab so that tab can lock the
            // whole window while its perk selector is open.
            var streamerInfoTab = instantiator.InstantiatePrefab(true, StreamerInfoTabPrefab, new object[] { canvasGroup });
            TabControl.AddTab("gui_streamer_info_tab_info_header", streamerInfoTab);
            
            var streamerActionsTab = instantiator.InstantiatePrefab(true, StreamerActionsTabPrefab);
            TabControl.AddTab("gui_streamer_info_tab_actions_header", streamerActionsTab);

            // Index 0 is the info tab, because it was added first.
            TabControl.OpenTab(0);
            CloseButton.onClick.AddListener(Close);
        }

        private void OnDestroy()
        {
            CloseButton.onClick.RemoveListener(Close);
        }
        
        public override void OnEscapePressed()
        {
            Close();
        }
    }
}
