/*
 * Marks a sprite in the room with the StreamerRoomFeature it belongs to.
 */
using StreamGame.Base;
using UnityEngine;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class RoomFeature : MonoBehaviour
    {
        public StreamerRoomFeature Feature;
    }
}
