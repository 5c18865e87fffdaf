/*
 * Lets the player choose the streamer's gender and step through hairstyles. On creation it pushes
 * the toggle's current state to the streamer and fills the hairstyle label, then attaches the UI
 * listeners; the streamer's HairstyleChanged event keeps the label current, and OnDestroy removes
 * every listener.
 */
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Localization;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace StreamGame.Gui.StreamerCreation
{
    public class AppearanceSelector : MonoBehaviour
    {
        public GameObject AppearanceColorRowPrefab;
        public GameObject AppearanceTypeRowPrefab;
        public Toggle MaleToggle;
        public Image MaleToggleBackground;
        public Image FemaleToggleBackground;

        public Button NextHairstyleButton;
        public Button PreviousHairstyleButton;
        public LocalizedText HairstyleText;

        private Streamer _streamer;

        [PostInject]
        void OnCreate(Streamer streamer)
        {
            this._streamer = streamer;

            // Applies the toggle's starting value so that the streamer's gender matches the UI
            // before any click.
            this.OnMaleToggleValueChanged(this.MaleToggle.isOn);
            this.OnHairstyleChanged();
            this.MaleToggle.onValueChanged.AddListener(this.OnMaleToggleValueChanged);
            this.NextHairstyleButton.onClick.AddListener(this.OnNextHairstyleButtonClick);
            this.PreviousHairstyleButton.onClick.AddListener(this.OnPreviousHairstyleButtonClick);

            this._streamer.HairstyleChanged += this.OnHairstyleChanged;
        }

        void OnDestroy()
        {
            this.MaleToggle.onValueChanged.RemoveListener(this.OnMaleToggleValueChanged);
            this.NextHairstyleButton.onClick.RemoveListener(this.OnNextHairstyleButtonClick);
            this.PreviousHairstyleButton.onClick.RemoveListener(this.OnPreviousHairstyleButtonClick);
            this._streamer.HairstyleChanged -= this.OnHairstyleChanged;
        }

        private void OnMaleToggleValueChanged(bool value)
        {
            this._streamer.Gender = value ? Gender.Male : Gender.Female;
            // The selected side is drawn fully opaque and the other at half alpha.
            this.MaleToggleBackground.color = this.MaleToggleBackground.color.WithA(value ? 1f : 0.5f);
            this.FemaleToggleBackground.color = this.FemaleToggleBackground.color.WithA(!value ? 1f : 0.5f);
        }

        private void OnPreviousHairstyleButtonClick()
        {
            // Wraps below zero: with HairstyleMax 5 and hairstyle 0, the decrement gives -1, plus
            // 5 is 4, and 4 % 5 is 4. The prefix decrement already assigns Hairstyle once before
            // the wrapped value is assigned.
            this._streamer.Hairstyle = (--this._streamer.Hairstyle + Rules.Get.HairstyleMax) % Rules.Get.HairstyleMax;
        }

        private void OnNextHairstyleButtonClick()
        {
            // Wraps at the top: with HairstyleMax 5 and hairstyle 4, the increment gives 5 and 5 %
            // 5 is 0.
            this._streamer.Hairstyle = ++this._streamer.Hairstyle % Rules.Get.HairstyleMax;
        }

        private void OnHairstyleChanged()
        {
            // The stored index is zero-based, so it is shown plus one next to the maximum, for
            // example 1 of 5 for index 0.
            this.HairstyleText.SetTextId("gui_character_creation_hairstyle", this._streamer.Hairstyle + 1, Rules.Get.HairstyleMax);
        }
    }
}
