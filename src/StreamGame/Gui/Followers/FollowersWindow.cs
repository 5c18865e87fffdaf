/*
 * Window with two tabs, followers and the streamer top. The tabs are built from prefabs through
 * the injector so their PostInject methods run. The first tab opens on creation, and both the
 * close button and Escape close the window.
 */
using StreamGame.Gui.Util.Tabs;
using UnityEngine.UI;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Followers
{
    public class FollowersWindow : GuiWindow
    {
        [Zenject.PostInject]
        private void OnCreate(IInstantiator instantiator)
        {
            TabControl.AddTab("gui_followers_header", instantiator.InstantiatePrefab(true, FollowersTabPrefab));
            TabControl.AddTab("gui_streamer_top_header", instantiator.InstantiatePrefab(true, StreamerTopTabPrefab));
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

        public Button CloseButton;
        public GameObject FollowersTabPrefab;
        public GameObject StreamerTopTabPrefab;

        public TabControl TabControl;
    }
}
