/*
 * A tab header that finds its TabControl in its parents at Start and opens the tab at its Index.
 * TabControl assigns the Index when the tab is added.
 */
using StreamGame.Localization;
using UnityEngine;
using UnityEngine.EventSystems;

namespace StreamGame.Gui.Util.Tabs
{
    [RequireComponent(typeof(Highlighter))]
    public class TabHeader : SimpleInteractable
    {
        private TabControl _tabControl;

        public LocalizedText Text;

        public int Index { get; set; }
        public TabControl TabControl { get; set; }

        protected override void Start()
        {
            base.Start();
            _tabControl = GetComponentInParent<TabControl>();
        }

        protected override void HandlePointerDown(PointerEventData eventData)
        {
            // Only the left button opens the tab. It reacts on press, not on a full click.
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                _tabControl.OpenTab(Index);
            }
        }
    }
}
