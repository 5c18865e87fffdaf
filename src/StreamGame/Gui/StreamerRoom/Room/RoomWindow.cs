/*
 * Keeps the room window's sprite on the current season and holds a winter music override over the
 * winter stretch of the game calendar. The sprite is set on injection and refreshed when a season
 * starts; each date change checks the winter range and adds or removes the override, and OnDestroy
 * releases any override still held.
 */
using StreamGame.Audio;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class RoomWindow : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(GameTimer gameTimer)
        {
            _gameTimer = gameTimer;

            _spriteRenderer = GetComponent<SpriteRenderer>();
            UpdateImage();
            _gameTimer.DateChanged += OnDateChanged;
        }
        private void OnDestroy()
        {
            if (_winterMusic != null)
            {
                AudioPlayer.Get.RemoveOverridenMusic(_winterMusic);
            }
            _gameTimer.DateChanged -= OnDateChanged;
        }

        private void OnDateChanged()
        {
            // Day 1 of a month divisible by 3 matches March, June, September and December, the
            // season bounds used in UpdateImage.
            if (_gameTimer.Date.Day == 1)
            {
                if (_gameTimer.Date.Month % 3 == 0)
                {
                    UpdateImage();
                }
            }
            
            // && binds tighter than ||, so winter covers December 15 to 31, all of January and
            // February 1 to 15; February 16 gives false and removes the override.
            bool playWinter = _gameTimer.Date.Month == 12 && _gameTimer.Date.Day >= 15 || 
                              _gameTimer.Date.Month == 1 || 
                              _gameTimer.Date.Month == 2 && _gameTimer.Date.Day <= 15;
            // _winterMusic being set is what marks an override as held, so it is added or removed
            // once per change of range rather than on every date.
            if (_winterMusic != null && !playWinter)
            {
                AudioPlayer.Get.RemoveOverridenMusic(_winterMusic);
                _winterMusic = null;
            }
            else if (_winterMusic == null && playWinter)
            {
                _winterMusic = AudioPlayer.Get.AddOverridenMusic("Winter");
            }
        }

        private void UpdateImage()
        {
            // Month 12, 1 or 2 is winter, 3 to 5 spring, 6 to 8 summer and 9 to 11 autumn; month 8
            // fails the first two tests and lands on summer.
            if (_gameTimer.Date.Month == 12 || _gameTimer.Date.Month < 3)
            {
                _spriteRenderer.sprite = WinterSprite;
            }
            else if (_gameTimer.Date.Month < 6)
            {
                _spriteRenderer.sprite = SpringSprite;
            }
            else if (_gameTimer.Date.Month < 9)
            {
                _spriteRenderer.sprite = SummerSprite;
            }
            else
            {
                _spriteRenderer.sprite = AutumnSprite;
            }
        }

        private SpriteRenderer _spriteRenderer;
        private GameTimer _gameTimer;
        private AudioPlayer.OverridenMusic _winterMusic;

        public Sprite AutumnSprite;
        public Sprite WinterSprite;
        public Sprite SummerSprite;
        public Sprite SpringSprite;
    }
}
