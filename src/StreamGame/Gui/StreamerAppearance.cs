/*
 * Draws a streamer's look by setting sprites and tints on one of two bindings, chosen by gender.
 * Each property setter redraws only the parts it affects, while Initialize copies every value from
 * an IAppearanceSource and redraws once. Sprites are loaded from Resources using paths built from
 * gender, rage type, hairstyle number and color indices, and the colors are stored as palette
 * indices that the rules turn into real colors. Awake allocates the color array, so SetColor and
 * Initialize depend on it having run.
 */
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;

namespace StreamGame.Gui
{
    public class StreamerAppearance : MonoBehaviour
    {
        public StreamerAppearanceBinding MaleAppearance;
        public StreamerAppearanceBinding FemaleAppearance;

        public bool Portrait;

        private Gender _gender;
        private RageType _rageType;

        private int _hairstyle;
        /// <summary>
        /// When null, the regular Hairstyle number picks the sprite; when set, it replaces that
        /// number.
        /// </summary>
        private int? _specialHairstyle;

        private StreamerAppearanceBinding _currentAppearance;
        /// <summary>
        /// Palette indices, one per AppearanceColorType and indexed by casting the enum, not Color
        /// values.
        /// </summary>
        private int[] _colors;

        private void Awake()
        {
            this._colors = new int[EnumHelper<AppearanceColorType>.Count];

            // Draws once with the default gender and every color index at 0, so one binding is
            // active before Initialize is called.
            this.UpdateAppearance();
        }

        public Gender Gender
        {
            get { return this._gender; }
            set
            {
                this._gender = value;
                this.UpdateAppearance();
            }
        }

        public RageType RageType
        {
            get { return this._rageType; }
            set
            {
                this._rageType = value;
                this.UpdateFace();
            }
        }

        public int Hairstyle
        {
            get { return this._hairstyle; }
            set
            {
                this._hairstyle = value;
                this.UpdateHairstyle();
            }
        }

        public int? SpecialHairstyle
        {
            get { return this._specialHairstyle; }
            set
            {
                this._specialHairstyle = value;
                this.UpdateHairstyle();
            }
        }

        public int GetColor(AppearanceColorType colorType)
        {
            return this._colors[(int)colorType];
        }

        public void SetColor(AppearanceColorType colorType, int color)
        {
            this._colors[(int)colorType] = color;
            // A skin change also redraws the face, because UpdateFace picks the dark face variant
            // from the skin index.
            if (colorType == AppearanceColorType.Skin)
            {
                this.UpdateFace();
            }
            this.UpdateColors();
        }

        public void Initialize(IAppearanceSource appearance)
        {
            // Backing fields are written directly so that the setters do not each trigger a
            // redraw; one UpdateAppearance at the end draws everything.
            this._gender = appearance.Gender;
            this._rageType = appearance.RageType;
            this._hairstyle = appearance.Hairstyle;
            this._specialHairstyle = appearance.SpecialHairstyle;

            foreach (AppearanceColorType colorType in EnumHelper<AppearanceColorType>.All)
            {
                this._colors[(int) colorType] = appearance.GetColor(colorType);
            }

            this.UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            // The previous binding is hidden so that only the binding for the current gender is
            // visible.
            if (_currentAppearance != null)
            {
                _currentAppearance.gameObject.SetActive(false);
            }

            this._currentAppearance = this.Gender == Gender.Male
                ? this.MaleAppearance
                : this.FemaleAppearance;
            this._currentAppearance.gameObject.SetActive(true);

            this.UpdateFace();
            this.UpdateColors();
            this.UpdateHairstyle();
        }

        private void UpdateColors()
        {
            this._currentAppearance.Skin.color =
                Rules.Get.GetColor(AppearanceColorType.Skin, this.GetColor(AppearanceColorType.Skin));
            this._currentAppearance.Hairstyle.color = Rules.Get.GetColor(AppearanceColorType.Hairstyle,
                this.GetColor(AppearanceColorType.Hairstyle));
            // Brows take the hairstyle palette color, so they always match the hair.
            this._currentAppearance.Brows.color = Rules.Get.GetColor(AppearanceColorType.Hairstyle,
                this.GetColor(AppearanceColorType.Hairstyle));
            // For example, Female with body color 2 in portrait mode loads
            // "Streamer/body_Female_2_portrait".
            this._currentAppearance.Body.sprite =
                Resources.Load<Sprite>("Streamer/body_" + this.Gender + "_" + this.GetColor(AppearanceColorType.Body) +
                                       (this.Portrait ? "_portrait" : string.Empty));
            // Portraits show no legs, so the Legs image is not changed there.
            if (!Portrait)
            {
                this._currentAppearance.Legs.sprite = Resources.Load<Sprite>("Streamer/legs_" + this.Gender + "_" +
                                                                             this.GetColor(AppearanceColorType.Legs));
            }
        }

        private void UpdateFace()
        {
            // The dark check is done on the skin palette index, not on the resolved color.
            bool darkSkin = Rules.Get.DarkSkinColors.Contains(this.GetColor(AppearanceColorType.Skin));
            this._currentAppearance.Face.sprite = Resources.Load<Sprite>("Streamer/face_" + this.Gender + "_" +
                                                                         this.RageType + (darkSkin ? "_dark" : string.Empty));
            this._currentAppearance.Brows.sprite = Resources.Load<Sprite>("Streamer/brows_" + this.Gender + "_" +
                                                                          this.RageType);
        }

        private void UpdateHairstyle()
        {
            string path;
            if (this.SpecialHairstyle != null)
            {
                // For example, Male with special hairstyle 3 gives
                // "Streamer/hairstyle_Male_3_special", whatever Hairstyle holds.
                path = "Streamer/hairstyle_" + this.Gender + "_" + this.SpecialHairstyle.Value + "_special";
            }
            else
            {
                path = "Streamer/hairstyle_" + this.Gender + "_" + this.Hairstyle;
            }
            // Portraits first try a "_portrait" variant; Resources.Load returns null when none
            // exists, and the plain sprite is then used.
            if (this.Portrait)
            {
                Sprite portraitSprite = Resources.Load<Sprite>(path + "_portrait");
                if (portraitSprite != null)
                {
                    this._currentAppearance.Hairstyle.sprite = portraitSprite;
                    return;
                }
            }

            this._currentAppearance.Hairstyle.sprite = Resources.Load<Sprite>(path);
        }
    }
}
