/*
 * Curtains the player clicks to switch the room between light and dark. The closed state is stored
 * on StreamerRoom and applied instantly at injection. A click flips it, swaps the sprite and
 * starts a fade that Update runs down over FadeDuration, blending the mask alphas and the main
 * camera's background color. Clicks during a fade are ignored. The Chromakey room feature decides
 * which of the two dark masks is active.
 */
using DG.Tweening;
using StreamGame.Audio;
using StreamGame.Base;
using StreamGame.GameRules;
using UnityEngine;

namespace StreamGame.Gui.StreamerRoom.Room
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class Curtains : RoomInteractable
    {
        private bool _closed;
        /// <summary>
        /// Seconds left in the current fade; zero or less means no fade is running.
        /// </summary>
        private float _duration;
        
        private SpriteRenderer _curtains;

        private Base.StreamerRoom _streamerRoom;

        /// <summary>
        /// Last background color applied, kept so OnEnable can apply it to the main camera again.
        /// </summary>
        private Color _mainCameraColor;
        
        public SpriteRenderer MaskDark;
        public SpriteRenderer MaskLight;
        public SpriteRenderer MaskDarkChromakey;
        public Color DarkBackgroundColor;
        public Color LightBackgroundColor;

        public float FadeDuration;

        public Sprite OpenSprite;
        public Sprite ClosedSprite;

        [Zenject.PostInject]
        private void OnCreate(Base.StreamerRoom streamerRoom)
        {
            _streamerRoom = streamerRoom;
            _curtains = GetComponent<SpriteRenderer>();
            _closed = _streamerRoom.CurtainsClosed;
            _duration = 0f;

            // All masks take MaskDark's RGB; only the alpha differs.
            Color transparent = MaskDark.color;
            transparent.a = 0f;
            Color visible = MaskDark.color;
            visible.a = 1f;

            _mainCameraColor = _closed ? DarkBackgroundColor : LightBackgroundColor;
            Camera.main.backgroundColor = _mainCameraColor;

            MaskDark.color = _closed ? visible : transparent;
            MaskDarkChromakey.color = _closed ? visible : transparent;
            MaskLight.color = _closed ? transparent : visible;
            _curtains.sprite = _closed ? ClosedSprite : OpenSprite;

            OnStreamerRoomFeatureEnabledChanged();
            _streamerRoom.FeatureEnabledChanged += OnStreamerRoomFeatureEnabledChanged;
        }

        private void OnDestroy()
        {
            _streamerRoom.FeatureEnabledChanged -= OnStreamerRoomFeatureEnabledChanged;
        }

        private void Update()
        {
            if (_duration <= 0f) return;
            
            _duration -= Time.deltaTime;

            // Falls from 1 to 0 as the fade runs; with FadeDuration 0.5 it is 0.5 after 0.25 s.
            // The clamp makes the last frame land exactly on the end state.
            float interpolation = Mathf.Clamp(_duration / FadeDuration, 0f, 1f);
            Color maskColor = MaskDark.color;
            maskColor.a = interpolation;
            Color maskInverted = MaskDark.color;
            maskInverted.a = 1f - interpolation;
            // After closing, the dark masks go from transparent to opaque and the light mask goes
            // the other way; opening reverses this.
            MaskDarkChromakey.color = _closed ? maskInverted : maskColor;
            MaskDark.color = _closed ? maskInverted : maskColor;
            MaskLight.color = _closed ? maskColor : maskInverted;

            // Lerp gives `to` at interpolation 1 and `from` at 0, so the color moves from the old
            // state's color to the new one; closing ends on DarkBackgroundColor.
            Color from = _closed ? DarkBackgroundColor : LightBackgroundColor;
            Color to = _closed ? LightBackgroundColor : DarkBackgroundColor;
            _mainCameraColor = Color.Lerp(from, to, interpolation);
            Camera.main.backgroundColor = _mainCameraColor;
        }

        protected override void HandleMouseDown()
        {
            if (_duration > 0f) return;

            _closed = !_closed;
            _streamerRoom.CurtainsClosed = _closed;
            _curtains.sprite = _closed ? ClosedSprite : OpenSprite;

            _duration = FadeDuration;
        }

        private void OnEnable()
        {
            Camera.main.backgroundColor = _mainCameraColor;
        }

        private void OnStreamerRoomFeatureEnabledChanged()
        {
            bool chromakey = _streamerRoom.GetFeature(StreamerRoomFeature.Chromakey);
            MaskDark.gameObject.SetActive(!chromakey);
            MaskDarkChromakey.gameObject.SetActive(chromakey);
        }
    }
}
