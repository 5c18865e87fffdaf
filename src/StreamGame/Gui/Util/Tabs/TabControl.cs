/*
 * Builds a tab strip. AddTab creates a header from the prefab, gives it the next index, parents
 * the header and its content, hides the content and lays the headers out in a row. OpenTab hides
 * the previous tab and shows the requested one. It highlights that tab's header, disables the
 * header's click handling and moves the header to the end of the sibling order. Header prefabs
 * must carry Highlighter and TabHeader components.
 */
using System.Collections.Generic;
using StreamGame.Localization;
using UnityEngine;

namespace StreamGame.Gui.Util.Tabs
{
    public class TabControl : MonoBehaviour
    {
        private List<GameObject> _headers;
        private List<GameObject> _tabs;
        private GameObject _currentTab;
        private GameObject _currentHeader;

        public RectTransform HeadersContainer;
        public RectTransform TabContainer;
        public GameObject HeaderPrefab;
        public float TabHeadersOverlap;

        private void Awake()
        {
            _headers = new List<GameObject>();
            _tabs = new List<GameObject>();
        }

        public int TabsCount => _tabs.Count;

        public void OpenTab(int index)
        {
            // Nothing is open before the first call, so the first call skips the hide step.
            if (_currentTab != null)
            {
                _currentTab.gameObject.SetActive(false);

                _currentHeader.GetComponent<Highlighter>().Highlighted = false;
                _currentHeader.GetComponent<TabHeader>().enabled = true;
            }

            // Restores the headers to their add order, so the earlier raised header returns to its
            // place before the new one goes last.
            for (var i = 0; i < _tabs.Count; ++i)
            {
                _headers[i].transform.SetSiblingIndex(i);
            }

            _currentTab = _tabs[index];
            _currentTab.gameObject.SetActive(true);

            _currentHeader = _headers[index];
            _currentHeader.GetComponent<Highlighter>().Highlighted = true;
            _currentHeader.GetComponent<TabHeader>().enabled = false;
            // In Unity UI, later siblings draw over earlier ones, so the open header sits on top
            // of the overlapping headers beside it.
            _currentHeader.transform.SetAsLastSibling();
        }

        public void AddTab(string headerTextId, GameObject tab)
        {
            var header = Instantiate(HeaderPrefab);
            var tabHeader = header.GetComponent<TabHeader>();
            tabHeader.Text.SetTextId(headerTextId);
            tabHeader.Index = _tabs.Count;
            header.transform.SetParent(HeadersContainer, false);
            _headers.Add(header);

            tab.transform.SetParent(TabContainer, false);
            tab.gameObject.SetActive(false);
            _tabs.Add(tab);

            ArrangeHeaders();
        }

        private void ArrangeHeaders()
        {
            for (var i = 0; i < _tabs.Count; i++)
            {
                var header = _headers[i];
                var rt = (RectTransform) header.transform;

                var pos = rt.anchoredPosition;
                // Each header is shifted by its own width minus the overlap per position. With
                // width 120 and overlap 20, headers sit at x 0, 100 and 200.
                pos.x = (rt.rect.width - TabHeadersOverlap) * i;
                rt.anchoredPosition = pos;
            }
        }
    }
}
