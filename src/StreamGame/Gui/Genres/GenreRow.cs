/*
 * Shows one genre as a row: its icon, its localized name, a strip of star images filled from the
 * genre's star total, a selected marker and background when it is the current genre, a crown while
 * any active buff targets the genre, and a hover highlight. OnCreate builds the stars and draws
 * every part once from current state, then subscribes to star, current-genre and buff events, and
 * OnDestroy removes the same handlers. The highlight background depends on whether the selected
 * background is on, so any change to selection re-runs the highlight update.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using TMPro;
using StreamGame.Gui.Util;
using StreamGame.Gui.Util.Tooltips;
using StreamGame.GameRules;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.Localization;

namespace StreamGame.Gui.Genres
{
    public class GenreRow : SimpleInteractable
    {
        private Base.StreamerGenres _genres;
        /// <summary>
        /// One image per possible star, created at runtime under StarsContainer; its length is
        /// fixed at StarMax when the row is created.
        /// </summary>
        private Image[] _starImages;
        private StreamerBuffs _buffs;
        private bool _highlighted;

        public Image GenreIcon;
        public LocalizedText GenreText;
        public RectTransform StarsContainer;
        public Sprite ActiveStar;
        public Sprite InactiveStar;
        public TMP_Text SelectedText;
        public Image GenreOnlineBuffCrown;
        public Image SelectedBackground;
        public Image HighlightedBackground;

        public Genre Genre { get; private set; }
        /// <summary>
        /// The setter skips the redraw when the value does not change.
        /// </summary>
        public bool Highlighted
        {
            get { return _highlighted; }
            set
            {
                if (_highlighted == value) return;
                _highlighted = value;
                UpdateHighlighted();
            }
        }

        #region Lifetime methods

        [PostInject]
        private void OnCreate(
            Genre genre,
            Base.StreamerGenres genres,
            StreamerBuffs buffs)
        {
            Genre = genre;
            _genres = genres;
            _buffs = buffs;

            // The sprite path and text id use the enum value's name, so each genre needs a
            // matching resource and localization entry.
            GenreIcon.sprite = Resources.Load<Sprite>("Genres/" + genre);
            GenreText.SetTextId("genre_" + genre);

            _starImages = new Image[GameRules.Rules.Get.StarMax];
            for (int i = 0; i < GameRules.Rules.Get.StarMax; ++i)
            {
                GameObject star = new GameObject("Star");

                RectTransform t = star.AddComponent<RectTransform>();
                t.SetParent(StarsContainer, false);

                _starImages[i] = star.AddComponent<Image>();
            }

            // Draws everything once from current state before subscribing, so the row is correct
            // even if no event ever fires.
            OnStarChanged();
            OnCurrentGenreChanged();
            UpdateGenreOnlineBuffs();
            UpdateHighlighted();

            _genres.GetStar(Genre).TotalChanged += OnStarChanged;
            _genres.CurrentGenreChanged += OnCurrentGenreChanged;
            _buffs.BuffAdded += OnBuffAddedOrRemoved;
            _buffs.BuffRemoved += OnBuffAddedOrRemoved;
        }

        private void OnDestroy()
        {
            _genres.GetStar(Genre).TotalChanged -= OnStarChanged;
            _genres.CurrentGenreChanged -= OnCurrentGenreChanged;
            _buffs.BuffAdded -= OnBuffAddedOrRemoved;
            _buffs.BuffRemoved -= OnBuffAddedOrRemoved;
        }

        #endregion

        #region Update methods
        private void OnStarChanged()
        {
            int total = _genres.GetStar(Genre).Total;
            for (int i = 0; i < _starImages.Length; ++i)
                _starImages[i].sprite = i < total ? ActiveStar : InactiveStar;
        }

        private void OnCurrentGenreChanged()
        {
            bool isCurrentGenre = _genres.CurrentGenre == Genre;
            SelectedText.enabled = isCurrentGenre;
            SelectedBackground.enabled = isCurrentGenre;
            // Selection just changed SelectedBackground.enabled, which UpdateHighlighted reads, so
            // it has to run after it.
            UpdateHighlighted();
        }

        private void OnBuffAddedOrRemoved(IBuffInstance buffInstance)
        {
            Genre? genre = buffInstance.Buff.Genre;
            // Buffs with no genre, or for another genre, leave the crown as it is.
            if (!genre.HasValue || genre.Value != Genre) return;
            UpdateGenreOnlineBuffs();
        }

        private void UpdateGenreOnlineBuffs()
        {
            var onlineBuffs = _buffs.ActiveBuffs.Where((instance) =>
            {
                Genre? g = instance.Buff.Genre;
                return g.HasValue && g.Value == Genre;
            });
            GenreOnlineBuffCrown.enabled = onlineBuffs.Any();
        }

        private void UpdateHighlighted()
        {
            // A selected row never shows the highlight background, even while Highlighted is true.
            HighlightedBackground.enabled = !SelectedBackground.enabled && _highlighted;
        }

        #endregion
    }
}
