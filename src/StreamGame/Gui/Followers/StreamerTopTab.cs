/*
 * Creates a row for each position GetTop returns for the streamer top with argument 10, in that
 * order, injecting each position into its row prefab.
 */
using StreamGame.Base;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.Followers
{
    public class StreamerTopTab : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(StreamerTop top, IInstantiator instantiator)
        {
            var topStreamers = top.GetTop(10);
            foreach(var position in topStreamers)
            {
                var rowObj = instantiator.InstantiatePrefab(true, StreamerTopRowPrefab, position);
                rowObj.transform.SetParent(TopRowsContainer, false);
            }
        }

        public GameObject StreamerTopRowPrefab;
        public RectTransform TopRowsContainer;
    }
}
