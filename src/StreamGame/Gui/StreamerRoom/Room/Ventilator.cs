/*
 * Makes the room fan clickable: each mouse press flips StreamerRoom.Ventillated and the
 * ImageAnimator runs only while that flag is set, starting from the stored value on injection.
 */
using StreamGame.Base;
using StreamGame.Gui.Util;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(ImageAnimator))]
    public class Ventilator : RoomInteractable
    {
        [PostInject]
        private void OnCreate(StreamGame.Base.StreamerRoom streamerRoom)
        {
            _streamerRoom = streamerRoom;
            _animation = GetComponent<ImageAnimator>();
            _animation.enabled = _streamerRoom.Ventillated;
        }

        protected override void HandleMouseDown()
        {
            _streamerRoom.Ventillated = !_streamerRoom.Ventillated;
            // The animator follows the stored flag, not its own previous state.
            _animation.enabled = _streamerRoom.Ventillated;
        }

        private StreamGame.Base.StreamerRoom _streamerRoom;

        private ImageAnimator _animation;
    }
}
