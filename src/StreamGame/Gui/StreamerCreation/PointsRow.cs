/*
 * Shows the points left for one kind, stat, skill or perk, and redraws when the streamer raises
 * the matching change event. The kind comes from the inspector field unless an optional injected
 * value replaces it. OnCreate and OnDestroy switch on the same PointsType to subscribe and
 * unsubscribe, so it must not change between them.
 */
using StreamGame.Base;
using StreamGame.Localization;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamerCreation
{
    public class PointsRow : MonoBehaviour
    {
        public PointsType PointsType;
        public LocalizedText PointsText;

        private Streamer _streamer;

        [PostInject]
        void OnCreate(Streamer streamer, [InjectOptional] PointsType? pointsType)
        {
            this._streamer = streamer;

            // Without a bound value, the injected argument is null and the inspector value stays.
            if (pointsType != null)
            {
                this.PointsType = pointsType.Value;
            }

            // Draws the current count once before subscribing, because the events fire only on
            // later changes.
            this.OnPointsChanged();

            // Only the event for this row's kind is subscribed; any other PointsType value
            // subscribes to nothing.
            switch (this.PointsType)
            {
                case PointsType.Stat:
                    this._streamer.StatPointsChanged += this.OnPointsChanged;
                    break;
                case PointsType.Skill:
                    this._streamer.SkillPointsChanged += this.OnPointsChanged;
                    break;
                case PointsType.Perk:
                    this._streamer.PerkPointsChanged += this.OnPointsChanged;
                    break;
            }
        }

        void OnDestroy()
        {
            switch (this.PointsType)
            {
                case PointsType.Stat:
                    this._streamer.StatPointsChanged -= this.OnPointsChanged;
                    break;
                case PointsType.Skill:
                    this._streamer.SkillPointsChanged -= this.OnPointsChanged;
                    break;
                case PointsType.Perk:
                    this._streamer.PerkPointsChanged -= this.OnPointsChanged;
                    break;
            }
        }

        /// <summary>
        /// A PointsType outside these three cases leaves the text unchanged.
        /// </summary>
        private void OnPointsChanged()
        {
            switch (this.PointsType)
            {
                case PointsType.Stat:
                    this.PointsText.SetTextId("gui_stat_points", this._streamer.StatPoints);
                    break;
                case PointsType.Skill:
                    this.PointsText.SetTextId("gui_skill_points", this._streamer.SkillPoints);
                    break;
                case PointsType.Perk:
                    this.PointsText.SetTextId("gui_perk_points", this._streamer.PerkPoints);
                    break;
            }
        }
    }
}
