/*
 * Draws the streamer in the room from the injected Streamer: injection picks the body sprite by
 * gender, loads the hairstyle sprite, tints skin, body, legs and hair, and sets the rage flag on
 * the Animator, after which rage and hairstyle changes arrive through events that OnDestroy
 * unsubscribes.
 */
using StreamGame.Base;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerRoom.Room
{
    public class RoomStreamer : MonoBehaviour
    {
        [PostInject]
        private void OnCreate(Streamer streamer)
        {
            _streamer = streamer;
            // The Animator must be found before OnRageTypeChanged runs below, since that handler
            // uses it.
            _animator = GetComponent<Animator>();
            Body.sprite = _streamer.Gender == Gender.Male ? MaleBody : FemaleBody;
            OnHairstyleChanged();
            // Only OnCreate sets the hair tint; OnHairstyleChanged swaps the sprite and leaves the
            // color as it is.
            ColoredHairstyle.color = _streamer.GetAppearanceColor(AppearanceColorType.Hairstyle);
            SetColors(ColoredSkin, _streamer.GetAppearanceColor(AppearanceColorType.Skin));
            SetColors(ColoredBody, _streamer.GetAppearanceColor(AppearanceColorType.Body));
            SetColors(ColoredLegs, _streamer.GetAppearanceColor(AppearanceColorType.Legs));
            OnRageTypeChanged();

            _streamer.RageTypeChanged += OnRageTypeChanged;
            _streamer.HairstyleChanged += OnHairstyleChanged;
        }
        private void OnDestroy()
        {
            _streamer.RageTypeChanged -= OnRageTypeChanged;
            _streamer.HairstyleChanged -= OnHairstyleChanged;
        }

        private void OnRageTypeChanged()
        {
            _animator.SetBool("Rage", _streamer.RageType == RageType.Enraged);
        }

        private void OnHairstyleChanged()
        {
            string hairstylePath;
            // A special hairstyle wins over the regular one; with none, a male streamer loads
            // Streamer/hairstyle_Male_<Hairstyle>_room.
            if (_streamer.SpecialHairstyle != null)
            {
                hairstylePath = "Streamer/hairstyle_" + _streamer.Gender + "_" + _streamer.SpecialHairstyle.Value + "_room_special";
            }
            else
            {
                hairstylePath = "Streamer/hairstyle_" + _streamer.Gender + "_" + _streamer.Hairstyle + "_room";
            }
            // Resources.Load returns null if no sprite sits at that path, leaving the renderer
            // with no sprite.
            ColoredHairstyle.sprite = Resources.Load<Sprite>(hairstylePath);
        }

        private static void SetColors(SpriteRenderer[] srs, Color color)
        {
            foreach (var spriteRenderer in srs)
            {
                spriteRenderer.color = color;
            }
        }

        private Streamer _streamer;

        private Animator _animator;
        
        public SpriteRenderer Body;
        public SpriteRenderer[] ColoredSkin;
        public SpriteRenderer[] ColoredBody;
        public SpriteRenderer[] ColoredLegs;
        public SpriteRenderer ColoredHairstyle;
        public Sprite MaleBody;
        public Sprite FemaleBody;
    }
}
