/*
 * Mirrors a Streamer's appearance onto the StreamerAppearance on the same object. After injection
 * it copies the full state through Initialize, then forwards the streamer's hairstyle, color and
 * gender change events to the matching setters, each of which redraws only its part; OnDestroy
 * removes these handlers.
 */
using StreamGame.Base;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui
{
    [RequireComponent(typeof(StreamerAppearance))]
    public class StreamerAppearanceUpdater : MonoBehaviour
    {
        private StreamerAppearance _streamerAppearance;
        private Streamer _streamer;

        [PostInject]
        void OnCreate(Streamer streamer)
        {
            this._streamerAppearance = this.GetComponent<StreamerAppearance>();

            this._streamer = streamer;
            // The full state is copied before subscribing, so the first frame already matches the
            // streamer.
            this._streamerAppearance.Initialize(streamer);
            this._streamer.HairstyleChanged += this.OnHairstyleChanged;
            this._streamer.AppearanceColorChanged += this.OnAppearanceColorChanged;
            this._streamer.GenderChanged += this.OnGenderChanged;
        }

        void OnDestroy()
        {
            this._streamer.HairstyleChanged -= this.OnHairstyleChanged;
            this._streamer.AppearanceColorChanged -= this.OnAppearanceColorChanged;
            this._streamer.GenderChanged -= this.OnGenderChanged;
        }

        private void OnGenderChanged()
        {
            this._streamerAppearance.Gender = this._streamer.Gender;
        }

        private void OnAppearanceColorChanged(AppearanceColorType colorType)
        {
            this._streamerAppearance.SetColor(colorType, this._streamer.GetColor(colorType));
        }

        private void OnHairstyleChanged()
        {
            // One event covers both values, so both are copied; each setter redraws the hair, so
            // the hair is drawn twice per change.
            this._streamerAppearance.Hairstyle = this._streamer.Hairstyle;
            this._streamerAppearance.SpecialHairstyle = this._streamer.SpecialHairstyle;
        }
    }
}
