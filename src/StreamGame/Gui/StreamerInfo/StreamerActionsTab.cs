/*
 * Fills the actions tab once at creation: one item for each streamer action whose definition is
 * not Hidden, and each item receives its action instance through injection.
 */
using System.Linq;
using StreamGame.StreamerActions;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerInfo
{
    public class StreamerActionsTab : MonoBehaviour
    {
        public GameObject StreamerActionsTabItemPrefab;
        public RectTransform StreamerActionsContainer;
        
        [PostInject]
        private void OnCreate(IInstantiator instantiator, StreamerActionManager streamerActionManager)
        {
            // The Hidden filter is evaluated only here, so the item list is fixed after creation.
            foreach (var action in streamerActionManager.AllActions.Where(a => !a.StreamerAction.Hidden))
            {
                var behaviour = instantiator.InstantiatePrefab(true, StreamerActionsTabItemPrefab, new object[] { action });
                // SetParent is called with worldPositionStays=false, so the item keeps its
                // local position and scale when reparented.
                behaviour.transform.SetParent(StreamerActionsContainer, false);
            }
        }
    }
}
