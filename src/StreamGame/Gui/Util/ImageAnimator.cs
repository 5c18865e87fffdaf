/*
 * Plays a looping frame animation made from every sprite under a Resources path, on an Image for
 * UI objects or on a SpriteRenderer otherwise. Frames are sorted by name and advanced at Fps.
 * Changing SpritesPath reloads the frames and restarts from the first one.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui.Util
{
    public class ImageAnimator : MonoBehaviour
    {
        [Range(1, 120)]
        public int Fps;
        [SerializeField]
        private string _spritesPath;

        private float _delay;
        private int _spriteIndex;
        private Sprite[] _sprites;
        private float _secondsTillNextFrame;
        private Action<Sprite> _setSprite;

        private void Awake()
        {
            // Fps is read only here, so later changes to it do not affect the frame delay.
            _delay = 1f / Fps;

            // A RectTransform marks a UI object, which then needs an Image; any other object needs
            // a SpriteRenderer.
            if (transform is RectTransform)
            {
                var img = GetComponent<Image>();
                _setSprite = sprite => img.sprite = sprite;
            }
            else
            {
                var sr = GetComponent<SpriteRenderer>();
                _setSprite = sprite => sr.sprite = sprite;
            }

            UpdateSprites();
        }

        public string SpritesPath
        {
            get { return _spritesPath; }
            set
            {
                if (_spritesPath == value)
                {
                    return;
                }

                _spritesPath = value;
                UpdateSprites();
            }
        }

        private void UpdateSprites()
        {
            _spriteIndex = 0;
            _secondsTillNextFrame = _delay;

            // An empty path clears the shown sprite, and Update then stops animating.
            if (string.IsNullOrEmpty(_spritesPath))
            {
                _sprites = null;
                _setSprite(null);
                return;
            }

            // Names sort as text, so numbered frames need numbers of equal width: "frame10" sorts
            // before "frame2".
            _sprites = Resources.LoadAll<Sprite>(_spritesPath).OrderBy(x => x.name).ToArray();
            _setSprite(_sprites.Length == 0 ? null : _sprites[0]);
        }

        private void Update()
        {
            if (_sprites == null || _sprites.Length == 0)
            {
                return;
            }

            if (_secondsTillNextFrame > 0)
            {
                _secondsTillNextFrame -= Time.deltaTime;
                return;
            }

            // The delay is reset instead of carried over, so leftover time from a slow frame is
            // lost.
            _secondsTillNextFrame = _delay;
            ++_spriteIndex;
            if (_spriteIndex >= _sprites.Length)
            {
                _spriteIndex = 0;
            }

            _setSprite(_sprites[_spriteIndex]);
        }
    }
}
