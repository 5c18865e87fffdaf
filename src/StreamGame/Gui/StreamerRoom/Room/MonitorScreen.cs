/*
 * Shows the monitor sprite for the streamer's current genre, loaded from Resources under
 * "Genres/Screen" plus the genre. It is set at injection and again on every CurrentGenreChanged
 * until the object is destroyed.
 */
using StreamGame.Base;
using UnityEngine;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class MonitorScreen : MonoBehaviour
    {
        private StreamerGenres _genres;
        private SpriteRenderer _spriteRenderer;

        [Zenject.PostInject]
        private void OnCreate(StreamerGenres genres)
        {
            _genres = genres;
            _spriteRenderer = GetComponent<SpriteRenderer>();
            
            OnCurrentGenreChanged();
            _genres.CurrentGenreChanged += OnCurrentGenreChanged;
        }

        private void OnDestroy()
        {
            _genres.CurrentGenreChanged -= OnCurrentGenreChanged;
        }

        private void OnCurrentGenreChanged()
        {
            _spriteRenderer.sprite = Resources.Load<Sprite>("Genres/Screen" + _genres.CurrentGenre);
        }
    }
}
